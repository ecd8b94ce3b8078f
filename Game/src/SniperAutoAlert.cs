/*
 * Eight seconds after start, sets the Sniper Animator's CurrentAnimation to Alertness.
 */
using UnityEngine;

public class SniperAutoAlert : MonoBehaviour {

	public GameObject Sniper;
	
	void Start ()
	{
		Invoke("AlertMe",8.0f);	
	}

	void Update ()
	{
	
	}
	
	void AlertMe()
	{
		Sniper.GetComponent<Animator>().SetInteger("CurrentAnimation",(int)SkillListing.Alertness);
	}
}
