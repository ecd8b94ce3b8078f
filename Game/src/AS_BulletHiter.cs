using UnityEngine;

/// <summary>
/// Base of the hit zones: the bullet that reaches a zone calls its OnHit.
/// </summary>
public class AS_BulletHiter : MonoBehaviour {
	// The character the zone belongs to; the hierarchy root when nothing is set.
	public GameObject RootObject;
	public AudioClip HitSound;
	
	void Start () {
		if ( RootObject == null )
			RootObject = transform.root.gameObject;
	}
	
	public virtual void OnHit( RaycastHit hit, AS_Bullet bullet ) {
	}
	
	public void AddAudio( Vector3 point ) {
		if ( HitSound )
			AudioSource.PlayClipAtPoint( HitSound, point );
	}
}
