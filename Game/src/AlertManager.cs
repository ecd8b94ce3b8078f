/*
 * Triggers scripted reactions on four groups of characters assigned in the inspector.
 * AlertEveryOne and FirstShooted each set their own flag, then run the alert, run and
 * alert-and-run passes in that fixed order. KillSelected works on its own group, separately from
 * the others.
 */
using UnityEngine;

public class AlertManager : MonoBehaviour {


	public GameObject[] AlertChars;
	public GameObject[] RunChars;
	public GameObject[] AlertNRunChars;
	public GameObject[] KillChars;

	/// <summary>
	/// Start resets both flags to false, and the trigger methods only ever set them to true.
	/// </summary>
	public bool FirstShoot;
	public bool AlertAll;
	// Use this for initialization
	void Start () {
	AlertAll = false;
	FirstShoot = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void AlertEveryOne(){
	AlertAll = true;
	AlertSelected();
	RunSelected();
	AlertAndRun();
	}



	void FirstShooted(){
		Debug.Log("First Shoot");
	FirstShoot = true;
	AlertSelected();
	RunSelected();
	AlertAndRun();
		}


	void AlertSelected(){
	if(AlertChars.Length>0){
		for (int i=0; i<=AlertChars.Length-1; i++) {
					// Entries without an Enemy component are skipped, and every group loop here
					// uses the same check.
					if(AlertChars[i].GetComponent<Enemy>()){
					AlertChars[i].GetComponent<Enemy>().AlertMe();
					}
		}
			
		}
		
	}

	void RunSelected(){
		if(RunChars.Length>0){
			for (int i=0; i<=RunChars.Length-1; i++) {
				if(RunChars[i].GetComponent<Enemy>()){
					RunChars[i].GetComponent<Enemy>().RunMe();
					// The agent is switched on only after RunMe, and only when the Enemy has a
					// NavAgent assigned.
					if(RunChars[i].GetComponent<Enemy>().NavAgent){
						RunChars[i].GetComponent<Enemy>().NavAgent.enabled = true;
					}
				}
			}
			
		}
		
	}


		
		void AlertAndRun(){
		if(AlertNRunChars.Length>0){
			for (int i=0; i<=AlertNRunChars.Length-1; i++) {
				if(AlertNRunChars[i].GetComponent<Enemy>()){
					AlertNRunChars[i].GetComponent<Enemy>().AlerNRun();
				}
			}
			
		}
		
	}



		public void KillSelected(){
		if(KillChars.Length>0){
			for (int i=0; i<=KillChars.Length-1; i++) {
				if(KillChars[i].GetComponent<Enemy>()){
					KillChars[i].GetComponent<Enemy>().IamDead();
				}
			}
			
		}
		}
}
