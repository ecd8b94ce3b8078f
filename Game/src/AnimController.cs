using UnityEngine;

public class AnimController : MonoBehaviour
{
	public Animator MyAnimator;
	public int animIndex;

	// Use this for initialization
	void Start ()
	{
		animIndex = 0;
		// Replaces any Animator set in the Inspector with the one on this object.
		MyAnimator = transform.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
