/*
 * Removes its game object a fixed delay after Start, five seconds unless destroyTime is changed.
 */
using System;
using UnityEngine;

[Serializable]
public partial class MGE_destroyThisTimed : MonoBehaviour
{
	public MGE_destroyThisTimed()
	{
		this.destroyTime = 5.0F;
	}
	
	public virtual void Start()
	{
		Destroy(this.gameObject, this.destroyTime);
	}
	
	public virtual void Main()
	{
	}
}
