using UnityEngine;

/// <summary>
/// Flies along its forward in scaled time, casting a ray ahead, and tells the camera preset when a
/// hit zone first comes into its path, when the zone is close and when it is reached.
/// </summary>
public class AS_Bullet : MonoBehaviour {
	public float HitForce = 100;
	public float Speed = 200;
	public float Range = 1000;
	// A zone ahead nearer than this counts as close.
	public float CloseRange = 10;
	public AS_ActionPreset ActionPreset;
	float travelled;
	bool detected, close;
	
	void Update () {
		float step = Speed * Time.deltaTime;
		RaycastHit hit;
		AS_BulletHiter target = null;
		if ( Physics.Raycast( transform.position, transform.forward, out hit, Range - travelled ) )
			target = hit.collider.GetComponent<AS_BulletHiter>();
		if ( target && hit.distance <= step ) {
			transform.position = hit.point;
			target.OnHit( hit, this );
			ActionPreset.TargetHited( this, target, hit.point );
			Destroy( gameObject );
			return;
		}
		transform.position += transform.forward * step;
		travelled += step;
		// Reported after the move, so the preset places the camera by where the bullet now is.
		if ( target && !detected ) {
			detected = true;
			ActionPreset.FirstDetected( this, target, hit.point );
		}
		if ( target && !close && hit.distance - step <= CloseRange ) {
			close = true;
			ActionPreset.TargetDetected( this, target, hit.point );
		}
		if ( travelled >= Range )
			Destroy( gameObject );
	}
}
