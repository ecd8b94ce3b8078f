/*
 * Fades the material's _TintColor alpha each frame while keeping myColor's RGB.
 */
using System;
using UnityEngine;

[Serializable]
public partial class MGE_materialAlphaFader : MonoBehaviour
{
	public MGE_materialAlphaFader()
	{
		this.fadeSpeed = 1.0F;
		this.beginTintAlpha = 0.5F;
	}

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// Starting from 0.5 at fadeSpeed 1, alpha reaches zero after half a second.
		this.beginTintAlpha -= (Time.deltaTime) * (this.fadeSpeed);
		this.renderer.material.SetColor("_TintColor", new Color(this.myColor.r, this.myColor.g, this.myColor.b, this.beginTintAlpha));
	}
	
	public virtual void Main()
	{
	}
}
