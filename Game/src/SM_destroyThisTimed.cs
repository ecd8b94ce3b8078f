/*
 * Destroys its game object destroyTime seconds after Start, five by default; Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public partial class SM_destroyThisTimed : MonoBehaviour
{
	public SM_destroyThisTimed()
	{
		this.destroyTime = 5.0F;
	}
	
	public virtual void  Start()
	{
		Destroy(this.gameObject, this.destroyTime);
	}
	
	public virtual void  Update()
	{
	}
	
	public virtual void  Main()
	{
	}
}
