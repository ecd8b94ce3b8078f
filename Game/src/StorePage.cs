/*
 * Runs a store screen. Start scales the background and the purchase, video and download buttons
 * against an 800x1280 reference layout. Update handles only Back: it tints Back red on press and
 * grey on any release, and a release over it plays the Button clip at the main camera and loads
 * Menu.
 */
using UnityEngine;

public class StorePage : MonoBehaviour 
{
	public GUITexture comeback;
	public GUITexture Back;
	public GUITexture Packages;
	public GUITexture BuyNoAdds;
	public GUITexture Buypack1;
	public GUITexture Buypack2;
	public GUITexture BuyPack3;
	public GUITexture Buypack4;
	public GUITexture Buypack5;
	public GUITexture VideoAdd;
	public GUITexture GameDownload;
	
	private float buildTexPageWidth = 800f;
	private float buildTexPageHeight = 1280f;
	
	// Use this for initialization
	void Start () 
	{
		GuiTextureSizer(comeback, 549, 98);
		// The reference size itself, so the background fills the whole screen.
		GuiTextureSizer(Packages, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(BuyNoAdds, 145, 89);
		GuiTextureSizer(Buypack1, 145, 89);
		GuiTextureSizer(Buypack2, 145, 89);
		GuiTextureSizer(BuyPack3, 145, 89);
		GuiTextureSizer(Buypack4, 145, 89);
		GuiTextureSizer(Buypack5, 145, 89);
		GuiTextureSizer(VideoAdd, 348, 232);
		GuiTextureSizer(GameDownload, 348, 232);
		GuiTextureSizer(Back, 64, 64);	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Back.color = Color.red;
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			Back.color = Color.grey;
		}
		
		
		// The tint is reset first, so the release check sees Back already grey.
		if(Input.GetMouseButtonUp(0))
		{
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindGameObjectWithTag("MainCamera").transform.position);
				Application.LoadLevel("Menu");
			}
		}
	}
	
	private void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
	{
		// A 145x89 button keeps that size on an 800x1280 screen and halves to 72.5x44.5 on a
		// 400x640 screen.
		guiTexture.pixelInset = new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
}
