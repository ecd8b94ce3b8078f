/*
 * Plain hitbox handler that plays hit audio, runs the base hit, and spawns a BloodSpot effect
 * parented to this object.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter {
	
	public override void OnHit( RaycastHit hit, AS_Bullet bullet  )
	{	
		AddAudio(hit.point);
		base.OnHit( hit, bullet );

        GameObject Effect = (GameObject)Instantiate(Resources.Load("BloodSpot"), hit.point, Quaternion.identity);
        Effect.transform.parent = this.gameObject.transform;

	}
}
