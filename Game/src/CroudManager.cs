/*
 * Keeps a crowd wandering: each person gets a random target at start, and gets another, possibly
 * the same, whenever its enabled agent's remaining distance drops below 1.
 */
using UnityEngine;

public class CroudManager : MonoBehaviour {


public Enemy[] AllPeople;
	public GameObject[] AllTargets;
	// Use this for initialization
	void Start () {
	
	for (int i=0; i<AllPeople.Length; i++) {
			AllPeople[i].Target = AllTargets[Random.Range(0,AllTargets.Length)];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		for (int i=0; i<AllPeople.Length; i++) {
		if(AllPeople[i].GetComponent<NavMeshAgent>().enabled){
		if(AllPeople[i].GetComponent<NavMeshAgent>().remainingDistance<1){
			AllPeople[i].Target = AllTargets[Random.Range(0,AllTargets.Length)];
			}
			}
		}
	}
}
