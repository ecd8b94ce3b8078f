using UnityEngine;

// The other halves of the effect scripts: the fields their code reads, public where a scene sets
// them.

public partial class MGE_destroyThisTimed
{
	public float destroyTime;
}

public partial class SM_destroyThisTimed
{
	public float destroyTime;
}

public partial class MGE_materialAlphaFader
{
	public float fadeSpeed;
	public float beginTintAlpha;
	public Color myColor;
}

public partial class MGE_randomRotation
{
	public float rotationMaxX, rotationMaxY, rotationMaxZ;
}

public partial class SM_randomRotation
{
	public float rotationMaxX, rotationMaxY, rotationMaxZ;
}

public partial class ParticleSetting
{
	public float LightIntensityMult;
	public float LifeTime;
	private float startTime;
	public Vector3 PositionOffset;
	public bool RandomRotation;
	public GameObject SpawnEnd;
}

public partial class carmove
{
	public float xspeed, yspeed, zspeed;
}
