using UnityEngine;

/// <summary>
/// Script of the Loading scene: goes on to the scene named in leveltoLoad.
/// </summary>
public class Loading : MonoBehaviour {
	public static string leveltoLoad;
	
	void Start () {
		Application.LoadLevel(leveltoLoad);
	}
}
