using UnityEngine;

/// <summary>
/// Base of the camera presets: the gun hands each bullet to Shoot and the bullet reports to the
/// other three. The base keeps the camera state the presets read: InAction once a bullet is first
/// detected, following it, and HitTarget once it hits.
/// </summary>
public class AS_ActionPreset : MonoBehaviour {
	public AS_ActionCamera ActionCam;
	
	void Start () {
		if ( !ActionCam )
			ActionCam = (AS_ActionCamera)FindObjectOfType( typeof(AS_ActionCamera) );
	}
	
	public virtual void Shoot( GameObject bullet ) {
		ActionCam.HitTarget = false;
	}
	
	public virtual void FirstDetected( AS_Bullet bullet, AS_BulletHiter target, Vector3 point ) {
		if ( !ActionCam.InAction ) {
			ActionCam.ObjectFollowing = bullet.gameObject;
			ActionCam.ObjectLookAt = bullet.gameObject;
			ActionCam.InAction = true;
		}
	}
	
	public virtual void TargetDetected( AS_Bullet bullet, AS_BulletHiter target, Vector3 point ) {
	}
	
	public virtual void TargetHited( AS_Bullet bullet, AS_BulletHiter target, Vector3 point ) {
		ActionCam.HitTarget = true;
	}
}
