/*
 * Moves the object every frame at the constant speeds xspeed, yspeed and zspeed, in units per
 * second along its local axes.
 */
using System;
using UnityEngine;

[Serializable]
public partial class carmove : MonoBehaviour
{
	public carmove()
	{
	}
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{	transform.Translate((xspeed) * (Time.deltaTime), (yspeed) * (Time.deltaTime), (zspeed) * (Time.deltaTime));
	}
	
	public virtual void  Main()
	{
	}
}
