/*
 * Runs a settings screen. Start scales the background and buttons against an 800x1280 reference
 * layout. Update tints a button red while it is pressed, resets the tints on release and then acts
 * on the button under the pointer. Home and Back both play the Button clip at the main camera and
 * load the Menu scene, while Mgames opens a store search URL.
 */
using UnityEngine;

public class Settings : MonoBehaviour 
{
	public GUITexture BG;
	public GUITexture Home;
	public GUITexture Sound;
	public GUITexture Back;
	public GUITexture Mgames;
	private float buildTexPageWidth = 800f;
	private float buildTexPageHeight = 1280f;
	
	void Start()
	{
		GuiTextureSizer(BG, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(Home, 96, 96);
		GuiTextureSizer(Sound, 96,96);
		GuiTextureSizer(Mgames, 96,96);
		// The Sound texture is sized here but gets no press handling in this class.
		GuiTextureSizer(Back, 64, 64);
	}
	
	/// <summary>
	/// Runs before the release hit tests, so a button pressed and then dragged off still returns to
	/// grey.
	/// </summary>
	void RestoreColors()
	{
		Home.color = Color.grey;
		Back.color = Color.grey;
		Mgames.color = Color.grey;
	}
	
	void Update()
	{
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Home.GetScreenRect().Contains(Input.mousePosition))
			{
				Home.color = Color.red;
			}
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Back.color = Color.red;
			}
			if(Mgames.GetScreenRect().Contains(Input.mousePosition))
			{
				Mgames.color = Color.red;
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			RestoreColors();
			
			if(Home.GetScreenRect().Contains(Input.mousePosition))
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindGameObjectWithTag("MainCamera").transform.position);
				Application.LoadLevel("Menu");
			}
			
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindGameObjectWithTag("MainCamera").transform.position);
				Application.LoadLevel("Menu");
			}
			
			if(Mgames.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log("MG");
				Application.OpenURL("market://search?q=pub:Sample Studios");
			}
		}
	}
	
	private void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
	{
		// The inset keeps the origin at 0,0, so only the size changes. On a 1080x1920 screen a
		// 96x96 button becomes 1080*(96/800)=129.6 by 1920*(96/1280)=144.
		guiTexture.pixelInset = new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
}
