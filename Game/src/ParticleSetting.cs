/*
 * Drives a short-lived effect. Start records the spawn time, shifts the object by PositionOffset
 * and, if RandomRotation is set, copies random quaternion components into its rotation. Each
 * frame, once LifeTime seconds pass, it spawns SpawnEnd at its pose and destroys itself; meanwhile
 * any attached light changes intensity by LightIntensityMult per second.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ParticleSetting : MonoBehaviour
{
	public ParticleSetting()
	{
        LightIntensityMult = -0.5F;
        LifeTime = 1;
    }

	public virtual void  Start()
	{
		this.startTime = Time.time;
		gameObject.transform.position = gameObject.transform.position + PositionOffset;
		if (RandomRotation) {
			Quaternion rotationX = gameObject.transform.rotation;
			rotationX.x = UnityEngine.Random.rotation.x;
			gameObject.transform.rotation = rotationX;
			Quaternion rotationY = gameObject.transform.rotation;
			rotationY.y = UnityEngine.Random.rotation.y;
			gameObject.transform.rotation = rotationY;
			Quaternion rotationZ = gameObject.transform.rotation;
			rotationZ.z = UnityEngine.Random.rotation.z;
			gameObject.transform.rotation = rotationZ;
			}
		
	}
	
	public virtual void  Update()
	{
		if (Time.time > this.startTime + this.LifeTime) {
			if (SpawnEnd) {	// We create Spawn end partciles.
                Instantiate(SpawnEnd, this.gameObject.transform.position, this.gameObject.transform.rotation);
			}
			
			Destroy(this.gameObject);
		}
		
		// Light decrease
		if (this.gameObject.light) {
			// With the default -0.5, an intensity of 1 dims to 0 in two seconds.
			this.gameObject.light.intensity = this.gameObject.light.intensity + (LightIntensityMult * UnityEngine.Time.deltaTime);
		}
	}
	
	public virtual void  Main()
	{
	}
}
