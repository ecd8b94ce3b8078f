/*
 * Sends an Enemy to BombSpot. On arrival it stops and heads slowly toward RunAwayTarget. Three
 * seconds later, RunAway tells GameManager the bomb is planted and speeds the Enemy away.
 */
using UnityEngine;

public class BombPlanter : MonoBehaviour {

public GameObject BombSpot;
	public GameObject RunAwayTarget;
	Enemy EnemyComp;
	NavMeshAgent NavAgent;
	bool Planted;

	// Use this for initialization
	void Start () {
		EnemyComp = GetComponent<Enemy>();
	NavAgent = GetComponent<NavMeshAgent>();
		EnemyComp.Target = BombSpot;
	}
	
	// Update is called once per frame
	void Update () {

	// The Planted flag lets this block run once, so the Invoke is not queued again on every frame
	// spent near the spot.
	if(Vector3.Distance(transform.position,BombSpot.transform.position)<2&&!Planted){
			EnemyComp.MyAnimator.SetInteger("CurrentAnimation", 0);
			Debug.Log("Near");
			Invoke("RunAway",3);
				NavAgent.destination =RunAwayTarget.transform.position;
				EnemyComp.Speed=.2f;
			Planted = true;
		}

	}


	void RunAway(){
		EnemyComp.MyAnimator.SetInteger("CurrentAnimation", 1);
		GameObject.Find("GameManager").SendMessage("BombPlanted");
		EnemyComp.Target  = RunAwayTarget;
		EnemyComp.Speed = 3;
	}


}
