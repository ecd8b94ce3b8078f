/*
 * Tracks a character's health, plays hit feedback and handles death. ApplyDamage lowers Health
 * and, at zero or below, notifies the Enemy component and updates GameManager according to the
 * object's tag. FixedUpdate scales the blood mesh once SpreadBloodNow shows it, and raises
 * FinalHit near death. Dead swaps this body for a ragdoll copy in the same pose.
 */
using UnityEngine;

public class Status : MonoBehaviour {
	public GameObject[] deadbody;
	public int Health = 100;
	public AudioClip[] hitsound;
	public GameObject Myself; //내 몸 
	public GameObject BloodSpread;
	private Vector3 velositydamage;
	public bool FinalHit;
	public bool CanHit;
	private AS_ActionCamera actioncam;
	
	private AS_RagdollReplace ragdollReplace;

	private void Start()
	{
		CanHit = true;
		FinalHit = false;
	}
	void FixedUpdate()
	{
		if(BloodSpread  && BloodSpread.gameObject.activeInHierarchy   &&  BloodSpread.GetComponent<MeshRenderer>().enabled   ){			
			// Each step closes 0.6 × deltaTime of the remaining gap to 0.1; at deltaTime 0.02 that
			// is 1.2% per step.
			BloodSpread.transform.localScale  = Vector3.Lerp(BloodSpread.transform.localScale , new Vector3 (0.1f,0.1f,0.1f) , Time.deltaTime *0.6f);	
		}
		
		// With Health 30 and a stored GunDamage of 50, FinalHit becomes true. A missing key reads
		// as 0, so then it needs Health ≤ 0.
		if(Health <= PlayerPrefs.GetInt("GunDamage")  )
		{
			FinalHit = true;	
		}
		
		
	}
	public void ApplyDamage(int damage, Vector3 velosity ,int deadIndex) {  	            
		
		// add a component for playing a multiple sound 
    	gameObject.AddComponent<AudioSource>();   	
		AudioSource.PlayClipAtPoint(Resources.Load("BloodSound") as AudioClip,GameObject.FindGameObjectWithTag("MainCamera").transform.position);       		
		
		// This runs before the damage is subtracted, so only a hit that lands when Health is
		// already at or below zero shows blood.
		if(BloodSpread  && Health <= 0)
		{
			Invoke("SpreadBloodNow", 0.2f);  
		}
		
		Health -= damage;
		
	    if(Myself.transform.GetComponent<Enemy>()){
			Enemy enemy = Myself.transform.GetComponent<Enemy>();

			if(Health <= 0)
			{
				enemy.IamDead();				
					
				if(gameObject.tag == "Enemy")
				{
					GameManager.TargetFinished++;
					// Untagging stops later hits from counting this target again.
					gameObject.tag = "Untagged";	//TargetObject.
				}
				
				if(gameObject.tag == "CarEnemy")
				{					
					rigidbody.isKinematic = false;					
					Debug.Log("Car Enemy");					
					GameManager.TargetFinished++;	
					Debug.Log("CarLostHealth"); 
					gameObject.tag = "Untagged";	//TargetObject.
				}
				if(gameObject.tag == "CityZen")
				{					
					GameManager gamemanager  = GameObject.Find("GameManager").GetComponent<GameManager>();
					gamemanager.KilledInnocent();
					gameObject.tag = "Untagged";	//TargetObject.
				}
			}
			
	
		}
    }

	public void Dead(int index) {
		// Replace death model
		if (deadbody.Length > 0 && index >= 0 && index < deadbody.Length) {
			GameObject o = (GameObject)Instantiate(deadbody[index], transform.position, transform.rotation);        
			ragdollReplace = o.GetComponent<AS_RagdollReplace>();       
			actioncam = (AS_ActionCamera)FindObjectOfType(typeof(AS_ActionCamera));
			
			if (actioncam) {
				actioncam.ObjectLookAt = o.gameObject;   
			}
			// Posing the copy like the body keeps the swap from showing a jump.
			CopyTransformsRecurse(transform,o);

			Destroy(o, 5);
			Destroy(gameObject);
		}	
	}

	public void CopyTransformsRecurse(Transform src, GameObject  dst ) {     
		// Each child of the copy takes the pose of the same-named child of the source.
		foreach (Transform child in dst.transform) {
			// Children with no same-named match keep their own pose, and their subtrees are
			// skipped.
			Transform curSrc = src.FindChild(child.name);
			if (curSrc) {
				child.localPosition = curSrc.localPosition;
				child.localRotation = curSrc.localRotation;
				CopyTransformsRecurse(curSrc, child.gameObject);
			}
		}
	}	
	
	private void SpreadBloodNow()
	{
		// FixedUpdate grows it from here.
		BloodSpread.gameObject.SetActive(true);
		BloodSpread.GetComponent<MeshRenderer>().enabled = true;
	}
}
