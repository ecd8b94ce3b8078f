/*
 * Drives an enemy that walks toward a Target, either by steering its own transform or through a
 * NavMeshAgent when one is attached, and reports to the GameManager when it comes close. Outside
 * calls switch its state: AlertMe and AlerNRun freeze it in an alert pose, RunMe starts it
 * running, IamDead zeroes its health, and setting isOnShot stops it for two seconds. Animator
 * state 2 is the one IamDead sets, and the other state changes do nothing once it is set.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{

	public Transform Myself;
	public float Speed = 3f;
	public float BackupSpeed;
	public AudioClip[] footstepSound;
	/// <summary>
	/// targetPosition is copied from Target once in Start, so the steering path heads to where the
	/// target stood then, not where it moves later.
	/// </summary>
	public Vector3 targetPosition;
	public int timethink;
	public GameObject Target;
	public Animator MyAnimator;

	public int animIndex;
	public int firstAnim;
	public 	bool CanMove;
	public	bool isOnShot;
	public	NavMeshAgent NavAgent;
	public	int waitForRun=2;
	void Start ()
	{
		isOnShot=false;
		animIndex=0;
		MyAnimator=transform.GetComponent<Animator>();
		if (Target)
		{
			targetPosition=Target.transform.position;
		}
		if(MyAnimator)
		{
			MyAnimator.SetInteger("CurrentAnimation",firstAnim);
		}
		if(GetComponent<NavMeshAgent>())
		{
			NavAgent=GetComponent<NavMeshAgent>();
		}
	}

	void Update ()
	{
		if(isOnShot)
		{
			// Speed is saved before it is zeroed so RestoreSpeed can bring it back two seconds
			// later; a hit while already stopped keeps the speed saved before.
			if(Speed!=0)
			BackupSpeed=Speed;
			Invoke("RestoreSpeed",2);
			Speed=0;
			Debug.Log("onShot");
			isOnShot=false;
		}
		if (timethink <= 0)
		{
			// Random.Range with ints excludes the upper bound, so the countdown restarts between
			// 100 and 499 frames.
			timethink = Random.Range(100, 500);
		}
		else
		{
			timethink--;

		}
		if (CanMove&&Target && transform.position != Target.transform.position)
		{
			if(!NavAgent)
			{
				// Matching the enemy's own height keeps the look rotation level and the move
				// horizontal.
				targetPosition.y = transform.position.y;
				Quaternion rotation = Quaternion.LookRotation((targetPosition - transform.position).normalized); 
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 5.0f);
				// At Speed 3 and 60 frames per second this moves about 0.05 units per frame, and
				// never past targetPosition.
				transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * Speed);
			}
			else
			{
				if(NavAgent.enabled)
				{
					NavAgent.destination=Target.transform.position;
					NavAgent.speed=Speed;
				}
			}
		}
		else if(NavAgent)
		{
			// The agent is switched off whenever movement stops, and RunMe switches it on again.
			NavAgent.enabled=false;
		}
		// Coming within 2 units counts as reaching the target. BombSpot targets never trigger an
		// escape. In level 2 the enemy stays in view, but this script stops, so it reports once.
		if (Target && Vector3.Distance(transform.position, Target.transform.position) <= 2.0f && gameObject.tag == "Enemy" && Target.tag!="BombSpot")
		{
			GameObject.Find("GameManager").GetComponent<GameManager>().TargetRanAway();
			if (Application.loadedLevelName == "Level2") //in level 2
			{
				CanMove=false;
				MyAnimator.SetInteger("CurrentAnimation",8);
				GameObject.Find("GameManager").SendMessage("AlertEveryOne");
				enabled=false;
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}
	public void AlertMe()
	{
		if(MyAnimator.GetInteger("CurrentAnimation")!=2)
		{
			MyAnimator.SetInteger("CurrentAnimation",(int)SkillListing.Alertness);
			CanMove=false;
		}
	}
	void RestoreSpeed()
	{
		Speed=BackupSpeed;
		MyAnimator.speed=1;
		isOnShot=false;
	}
	public void RunMe()
	{
		if(MyAnimator && MyAnimator.GetInteger("CurrentAnimation")!=2)
		{
			MyAnimator.SetInteger("CurrentAnimation",1);
			CanMove=true;
			Speed=2.2f;
			if(GetComponent<NavMeshAgent>())
			{
				GetComponent<NavMeshAgent>().enabled=true;
			}
		}
	}
	public void AlerNRun()
	{
		if(MyAnimator && MyAnimator.GetInteger("CurrentAnimation")!=2)
		{
			MyAnimator.SetInteger("CurrentAnimation",(int)SkillListing.Alertness);
			CanMove=false;
			// The enemy holds the alert pose for waitForRun seconds, 2 by default, before RunMe
			// starts it running at speed 2.2.
			Invoke("RunMe",waitForRun);
		}
	}
	public void IamDead()
	{
		if(MyAnimator)
		{
			GetComponent<Status>().Health=0;
			CanMove=false;
			MyAnimator.SetInteger("CurrentAnimation",2);
			MyAnimator.speed=1;

		}
	}
}
