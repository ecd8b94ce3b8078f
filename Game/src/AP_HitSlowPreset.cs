/*
 * Preset that follows from beside the bullet on first detection. On target detection, the bullet
 * itself becomes both the follow object and the look-at object. On the hit, both targets are
 * cleared, Follow is set, and SlowmotionNow gets 0.1 and 3. The detection and hit handlers change
 * the camera only while HitTarget is unset. The first-detection handler changes it only while
 * InAction is unset.
 */
using UnityEngine;

public class AP_HitSlowPreset : AS_ActionPreset {
	public override void Shoot( GameObject bullet ) {
		if ( !ActionCam )
			return;
		
		ActionCam.InAction = false;
		ActionCam.Follow = false;
		base.Shoot(bullet);
	}
	
	public override void FirstDetected( AS_Bullet bullet, AS_BulletHiter target, Vector3 point ) {
		if ( !ActionCam )
			return;
		if ( !ActionCam.InAction ) {
			ActionCam.Follow = true;
			ActionCam.SetPosition( bullet.transform.position + bullet.transform.right - bullet.transform.forward*2, false );
			ActionCam.Slowmotion( 0.5f, 10 );
		}
		base.FirstDetected (bullet, target, point);
	}
	
	public override void TargetDetected( AS_Bullet bullet, AS_BulletHiter target, Vector3 point ) {
		if ( !ActionCam )
			return;
		
		if ( !ActionCam.HitTarget ) {
			ActionCam.ObjectFollowing = bullet.gameObject;
			ActionCam.ObjectLookAt = bullet.gameObject;
			// Gets 0.08 here and 0.1 at the hit, with 3 as the second argument both times.
			ActionCam.SlowmotionNow( 0.08f, 3 );
			ActionCam.SetPosition( bullet.transform.position + bullet.transform.right - bullet.transform.forward*2, false );
			ActionCam.ActionBullet( 10 );
		}
		base.TargetDetected (bullet, target, point);
	}
	
	public override void TargetHited( AS_Bullet bullet, AS_BulletHiter target, Vector3 point ) {
		if ( !ActionCam )
			return;
		
		if ( !ActionCam.HitTarget ) {
			ActionCam.Follow = true;
			ActionCam.ObjectFollowing = null;
			ActionCam.ObjectLookAt = null;
			ActionCam.ActionBullet(3);
			ActionCam.SlowmotionNow( 0.1f, 3 );
		}
		base.TargetHited (bullet, target, point);
	}
}
