/*
 * Holds a look-at object, which Start sets to the hierarchy root when none is assigned.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour {
	public GameObject LootAtObject;
	// Use this for initialization
	void Start () {
		if ( LootAtObject == null )
			LootAtObject = transform.root.gameObject;
	}
}
