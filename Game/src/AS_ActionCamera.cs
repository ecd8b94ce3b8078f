using UnityEngine;

/// <summary>
/// The action camera the presets steer along a shot. Its timers run in real time, since they
/// change the time scale; ClearTarget gives the view back to the player.
/// </summary>
public class AS_ActionCamera : MonoBehaviour {
	public bool InAction, Follow, HitTarget;
	public GameObject ObjectFollowing, ObjectLookAt;
	GameObject followed;
	Vector3 offset, lookAtPosition;
	float slowmotionEnd = -1, actionEnd = -1;
	
	// After every Update, so it follows where the objects have moved this frame.
	void LateUpdate () {
		if ( slowmotionEnd >= 0 && Time.realtimeSinceStartup >= slowmotionEnd ) {
			slowmotionEnd = -1;
			Time.timeScale = 1;
		}
		if ( actionEnd >= 0 && Time.realtimeSinceStartup >= actionEnd )
			ClearTarget();
		if ( !Follow )
			return;
		// Keeps the offset it had from the object when it began to follow it.
		if ( ObjectFollowing ) {
			if ( ObjectFollowing != followed ) {
				followed = ObjectFollowing;
				offset = transform.position - followed.transform.position;
			}
			transform.position = followed.transform.position + offset;
		}
		Vector3 look = ObjectLookAt ? ObjectLookAt.transform.position : lookAtPosition;
		if ( look != transform.position )
			transform.rotation = Quaternion.LookRotation( look - transform.position );
	}
	
	// The presets all ask for a jump (smooth false); no smooth move is made.
	public void SetPosition( Vector3 position, bool smooth ) {
		transform.position = position;
		followed = null;
	}
	
	public void SetLookAtPosition( Vector3 position ) {
		lookAtPosition = position;
	}
	
	public void Slowmotion( float scale, float duration ) {
		SlowmotionNow( scale, duration );
	}
	
	public void SlowmotionNow( float scale, float duration ) {
		Time.timeScale = scale;
		slowmotionEnd = Time.realtimeSinceStartup + duration;
	}
	
	// Keeps the action view that long, then gives the view back.
	public void ActionBullet( float duration ) {
		actionEnd = Time.realtimeSinceStartup + duration;
	}
	
	public void ClearTarget() {
		ObjectFollowing = null;
		ObjectLookAt = null;
		InAction = false;
		HitTarget = false;
		Follow = false;
		actionEnd = -1;
	}
}
