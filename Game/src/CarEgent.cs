using UnityEngine;

public class CarEgent : MonoBehaviour {

	public GameObject Target;
	public int Speed =2;
	// Use this for initialization
	void Start () {
	
	// Destination is set only at Start, so moving Target later won't redirect the car.
	GetComponent<NavMeshAgent>().destination = Target.transform.position;
	GetComponent<NavMeshAgent>().speed = Speed;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
