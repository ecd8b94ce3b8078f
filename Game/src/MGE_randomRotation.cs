/*
 * Gives the object one random rotation at Start, with each axis between minus and plus its
 * maximum.
 */
using System;
using UnityEngine;

[Serializable]
public partial class MGE_randomRotation : MonoBehaviour
{
	public MGE_randomRotation()
	{
		this.rotationMaxY = 360.0F;
	}
	
	public virtual void  Start()
	{
		var x = UnityEngine.Random.Range(-this.rotationMaxX,this.rotationMaxX);
		var y = UnityEngine.Random.Range(-this.rotationMaxY,this.rotationMaxY);
		var z = UnityEngine.Random.Range(-this.rotationMaxZ,this.rotationMaxZ);
		
		// Angles are in degrees and are applied relative to the object's own axes.
		transform.Rotate(x,y,z);
	}
	
	public virtual void  Main()
	{
	}
}
