/*
 * Toggles global audio with a GUITexture button and stores the choice in PlayerPrefs under
 * "Sound". Start writes "On" on first run and then applies the stored value to the AudioListener
 * volume and the button texture. A press flips all three together.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {
	
	public Texture onTexture;
	public Texture OffTexture;
	
	void Start () 
	{
		// Must come before CheckSound so that a fresh install starts unmuted.
		FirstTimeSoundOn();
		CheckSound();
	}
	
	void Update () 
	{
		if(transform.guiTexture.GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				Debug.Log("SoundClicked");
				SwitchSound();
			}
		}
	}

	
	void FirstTimeSoundOn()
	{
		// GetInt returns 0 for a missing key, so this runs only until the flag is written.
		if(PlayerPrefs.GetInt("OneTimeSoundCheck") == 0)
		{
			Debug.Log("SoundOn");
			PlayerPrefs.SetString("Sound", "On");
			PlayerPrefs.SetInt("OneTimeSoundCheck", 1);
			AudioListener.volume = 1;
		}
	}
	
	void CheckSound()
	{
		// Any value other than "On" mutes.
		if(PlayerPrefs.GetString("Sound") != "On")
		{
			AudioListener.volume = 0;
			transform.guiTexture.texture = OffTexture;
		}
		else	
		{
			AudioListener.volume = 1;
			transform.guiTexture.texture = onTexture;
		}
	}
	
	void SwitchSound()
	{
		if(PlayerPrefs.GetString("Sound") != "On")
		{
			transform.guiTexture.texture = onTexture;
			Debug.Log("On");
			PlayerPrefs.SetString("Sound", "On");
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
			transform.guiTexture.texture = OffTexture;
			PlayerPrefs.SetString("Sound", "Off");
			Debug.Log("Off");
		}
	}
}
