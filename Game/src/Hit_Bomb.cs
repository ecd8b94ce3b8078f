/*
 * Handles bullet hits on a bomb-carrying character. When the hit object's root has a Status, it
 * hides all of the root's renderers, sends failure messages to the GameManager object, shows the
 * explosion and destroys the root after 2 seconds. SelfExplode does the same for a detonation,
 * with a different failure message. Every hit also plays audio, spawns a blood effect parented to
 * this object and caches the root's BloodSpread child.
 */
using UnityEngine;

public class Hit_Bomb : AS_BulletHiter {
	public GameObject BloodSpread;
	GameObject hitObj;
	public int Damage=100;
	public GameObject[] MyDummySkin;
	public GameObject Explosion;
	
	public override void OnHit (RaycastHit hit, AS_Bullet bullet) {
		
		if(RootObject.GetComponent<Status>()){
			Renderer[] renderers = RootObject.GetComponentsInChildren<Renderer>(); 
			foreach(Renderer renderer in renderers){				
				renderer.enabled=false;
			}
			// SendMessage requires a receiver unless told otherwise; AlertSelected and RunSelected
			// are the AlertManager's, on the same object as the GameManager.
			GameObject.Find("GameManager").SendMessage("HitHeadOnly");
			GameObject.Find("GameManager").SendMessage("AlertSelected");
			GameObject.Find("GameManager").SendMessage("RunSelected");
			
			Explosion.gameObject.SetActive(true);
			Destroy(RootObject,2);
		}
		AddAudio(hit.point);
		base.OnHit(hit, bullet);
		GameObject BulletEffect;
		BulletEffect= (GameObject)Instantiate(Resources.Load("BloodEffectRam"),hit.point,Quaternion.identity);
		BulletEffect.transform.parent=gameObject.transform;
		// FindChild returns null when no child has that name, so BloodSpread then keeps its
		// previous value.
		if(RootObject.transform.FindChild("BloodSpread")){
			BloodSpread= RootObject.transform.FindChild("BloodSpread").gameObject;
			
		}
		hitObj = hit.collider.gameObject;
		
		

	}
	/// <summary>
	/// Only acts once Health is 0 or below. It moves the cached BloodSpread to this object's x and
	/// z while keeping its own height.
	/// </summary>
	void SpreadBloodNow(){
		Status status= RootObject.GetComponent<Status>();
		if(status.Health<=0){
			BloodSpread.gameObject.SetActive(true);
			BloodSpread.GetComponent<MeshRenderer>().enabled=true;
			BloodSpread.transform.localScale = new Vector3(0.03f,0.03f,0.03f);
			BloodSpread.transform.position=new Vector3(transform.position.x, BloodSpread.transform.position.y, transform.position.z);
		}
		
	}
	void SelfExplode(){
		Renderer[] renderers = RootObject.GetComponentsInChildren<Renderer>(); 
		foreach(Renderer renderer in renderers){				
			renderer.enabled=false;
		}
		GameObject.Find("GameManager").SendMessage("HitHimBefore");
		GameObject.Find("GameManager").SendMessage("KillSelected");
		Explosion.gameObject.SetActive(true);
		Destroy(RootObject,10);
	}
	
}
