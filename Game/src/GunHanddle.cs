using UnityEngine;

/// <summary>
/// The player's gun: a tap on the Shoot button fires a bullet from the view along its forward and
/// hands it to the camera preset. Each zoom step narrows the view and slows the mouse look.
/// </summary>
public class GunHanddle : MonoBehaviour {
	public GameObject Bullet;
	public AS_ActionPreset ActionPreset;
	// Field of view of each zoom step; step 0 is unzoomed.
	public float[] ZoomFOV = { 60, 30, 15 };
	public int ZoomStep;
	GUITexture ShootBtn;
	GameManager Manager;
	
	void Start () {
		Manager = GameObject.Find("GameManager").GetComponent<GameManager>();
		ShootBtn = GameObject.Find("Shoot").guiTexture;
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0) && ShootBtn.enabled && ShootBtn.GetScreenRect().Contains(Input.mousePosition)){
			GameObject bullet = (GameObject)Instantiate(Bullet, transform.position, transform.rotation);
			bullet.GetComponent<AS_Bullet>().ActionPreset = ActionPreset;
			ActionPreset.Shoot(bullet);
			// Only the mission's first shot alerts the characters AlertManager lists.
			if(!Manager.FirstShoot){
				Manager.FirstShoot = true;
				GameObject.Find("GameManager").SendMessage("FirstShooted");
			}
		}
	}
	
	public void configurableZoom(int step){
		ZoomStep = step;
		camera.fieldOfView = ZoomFOV[step];
	}
	
	public void ZoomAdjustNew(int step){
		SmoothMouseLook look = GetComponent<SmoothMouseLook>();
		look.sensitivityAmt = look.sensitivity * ZoomFOV[step] / ZoomFOV[0];
	}
}
