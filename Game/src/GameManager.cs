/*
 * Runs one level scene. Start finds the HUD, briefing, result and pause GUI elements by name,
 * sizes them against an 800x1280 reference page, freezes time and shows the mission briefing.
 * Update hit-tests mouse clicks against the screen rects of the active buttons, and compares the
 * static TargetFinished counter with LevelTarget to start completion. Failure comes in through
 * public handlers such as KilledInnocent. Each handler is guarded by the
 * LevelCompleted/LevelFailed pair, so only the first outcome counts. Both outcomes show their
 * result screen after an Invoke delay, and progress, money and energy persist in PlayerPrefs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public AudioClip lfail;
    public GameObject upfail;
	public int LevelTarget;
	/// <summary>
	/// Static, so the value outlives this instance; Start resets it to 0 for each level.
	/// </summary>
	public static int TargetFinished;
	/// <summary>
	/// These act as a one-way latch: once either is true, the completion check and every fail
	/// handler stop acting.
	/// </summary>
	public bool LevelCompleted,LevelFailed;
	public GameObject EnergyPopUp;
	public GUITexture EnergyPopBG, XEnergyPop, Refill;
	public GUIText TaskTitle,TaskText, MFMsg,Money,Bonus,TotalReward;
	public GUITexture Task,HelpFrame, Restart, ShootBtn,PauseBtn,ZoomBG,StartGame,TargetPic,DummyTarget,
		MCNext,MFRetry,LFPic,LevelCompledScreen,LevelFailedScreen,MGamesFinal,HomeFinal,UpgradeFinal;
	public GameObject Player,ZoomSlider,PauseScreen;
	/// <summary>
	/// FinalTarget becomes true in Update when exactly one target remains, that is when
	/// TargetFinished equals LevelTarget-1.
	/// </summary>
	public bool FirstShoot,FinalTarget;
	public AS_ActionCamera ActionCam;
	/// <summary>
	/// Parsed from the scene name in Start and used as a 1-based level number.
	/// </summary>
	int CurrentLevel;
	/// <summary>
	/// Indexed with CurrentLevel-1; Start replaces any inspector value with a 13-entry table.
	/// </summary>
	public int[] LevelReward;
	/// <summary>
	/// Added to the level reward in FinishLevel and reset to 0 in Start.
	/// </summary>
	public int HeadshotBonus;
	AudioSource BGSource;
	
	/// <summary>
	/// Reference page size: GuiTextureSizer scales every pixel size by the screen's ratio to this
	/// page.
	/// </summary>
	private float buildTexPageWidth = 800f;
	private float buildTexPageHeight = 1280f;
	
	void Awake(){
		print(Application.loadedLevelName);
	}
	
	void Start () {
		// These three are inspector references, so they can be sized before the Find calls below.
		GuiTextureSizer(EnergyPopBG,580 , 360);
		GuiTextureSizer(XEnergyPop, 76, 76);
		GuiTextureSizer(Refill, 140, 70);
		
		BGSource= GameObject.Find("Player").audio;
		AudioSource.PlayClipAtPoint(Resources.Load("B4PLAY") as AudioClip, GameObject.Find("Player").transform.position);
		LevelReward = new int[]{
            4000, 5000, 8000, 12000, 15000, 18000, 20000, 22000, 25000, 28000,250,250,250
        };
		// The scene name must be five characters followed by the number, so "Level12" gives 12;
		// any other name makes int.Parse throw.
		CurrentLevel=int.Parse(Application.loadedLevelName.Substring(5));
		FinalTarget=false;
		
		ActionCam= GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>();
		LevelFailed=false;
		LevelCompleted=false;
		TargetFinished=0;
		HeadshotBonus=0;
		FirstShoot=false;
		StartGame= GameObject.Find("StartGame").guiTexture;
		TargetPic= GameObject.Find("TargetPic").guiTexture;
		DummyTarget= GameObject.Find("DummyTarget").guiTexture;
		Task= GameObject.Find("TaskBG").guiTexture;
		// HelpFrame only exists in some scenes, so the sizing further down in Start tests it
		// before use.
		if(GameObject.Find("HelpFrame"))
		HelpFrame=GameObject.Find("HelpFrame").guiTexture;
		
		MGamesFinal= GameObject.Find("mGamesFinal").guiTexture;
		HomeFinal= GameObject.Find("HomeFinal").guiTexture;
		UpgradeFinal= GameObject.Find("UpgradeFinal").guiTexture;
		
		MCNext= GameObject.Find("MC-Next").guiTexture;
		MFRetry= GameObject.Find("MF-Retry").guiTexture;
		LFPic=GameObject.Find("LF-Pic").guiTexture;
		PauseScreen= GameObject.Find("PauseScreen").gameObject;
		
		ShootBtn= GameObject.Find("Shoot").guiTexture;
		PauseBtn= GameObject.Find("PauseBtn").guiTexture;
		ZoomBG=GameObject.Find("ZoomBG").guiTexture;
		ZoomSlider=GameObject.Find("VSlider");
		PauseScreen= GameObject.Find("PauseScreen").gameObject;
		
		TaskTitle= GameObject.Find("TaskTitle").guiText;
		TaskText= GameObject.Find("TaskText").guiText;
		MFMsg= GameObject.Find("MFMsg").guiText;
		Money= GameObject.Find("RewardMoney").guiText;
		Bonus= GameObject.Find("RewardBonus").guiText;
		TotalReward= GameObject.Find("TotalBonus").guiText;
		
		
		// Full-page screens pass the reference size itself, so they fill the whole screen.
		GuiTextureSizer(Task, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(StartGame, 96, 96);
		GuiTextureSizer(TargetPic, 348, 450);
		GuiTextureSizer(DummyTarget, 380, 246);
		GuiTextureSizer(PauseBtn, 50, 50);
		LevelCompledScreen= GameObject.Find("LevelComplete").guiTexture;
		GuiTextureSizer(LevelCompledScreen, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(MCNext, 318, 152);
		LevelFailedScreen= GameObject.Find("LevelFailed").guiTexture;
		GuiTextureSizer(LevelFailedScreen, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(MFRetry, 318, 152);
		GuiTextureSizer(LFPic, 416, 346);
		
		GuiTextureSizer(MGamesFinal, 139, 81);
		GuiTextureSizer(HomeFinal, 117, 102);
		GuiTextureSizer(UpgradeFinal, 224, 100);
		
		// Font sizes follow screen width: 5% of a 720-pixel-wide screen gives 36.
		TaskText.fontSize=Mathf.RoundToInt(Screen.width*.05f);
		TaskTitle.fontSize=Mathf.RoundToInt(Screen.width*.07f);
		MFMsg.fontSize=Mathf.RoundToInt(Screen.width*.06f);
		Money.fontSize=Mathf.RoundToInt(Screen.width*.06f);
		Bonus.fontSize=Mathf.RoundToInt(Screen.width*.06f);
		TotalReward.fontSize=Mathf.RoundToInt(Screen.width*.06f);
		MFMsg.gameObject.SetActive(false);
		Money.gameObject.SetActive(false);
		Bonus.gameObject.SetActive(false);
		TotalReward.gameObject.SetActive(false);
		MGamesFinal.gameObject.SetActive(false);
		HomeFinal.gameObject.SetActive(false);
		UpgradeFinal.gameObject.SetActive(false);
		// Time stays frozen during the briefing; ShowHud sets it back to 1 when StartGame is
		// pressed.
		Time.timeScale=0;
		HidePauseScreen();
		LevelCompledScreen.gameObject.SetActive(false);
		
		LevelFailedScreen.gameObject.SetActive(false);
		MFRetry.gameObject.SetActive(false);
		MCNext.gameObject.SetActive(false);
		if(HelpFrame)
		GuiTextureSizer(HelpFrame, buildTexPageWidth, buildTexPageHeight);
		// AssignTask writes the briefing, and HideHud keeps the HUD and the player's renderers off
		// until the level starts.
		AssignTask();
		HideHud();
		// Levels 1-10 show the dummy target image, while AssignTask shows TargetPic for levels
		// above 10.
		if(CurrentLevel<=10){
			DummyTarget.enabled=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The P key pauses just like the pause button, but skips the button's timeScale and
		// InAction checks.
		if(Input.GetKeyDown(KeyCode.P)){
			Time.timeScale=0;
			HideHud();
			ShowPauseScreen();
		}
		// While the upfail overlay is active, all click handling below is skipped, so the overlay
		// blocks every button.
		if(Input.GetMouseButtonDown(0) && !upfail.gameObject.active){
			// On level 1, any click while the help frame is shown closes it and resumes time.
			if(CurrentLevel==1 && HelpFrame.enabled){
				Invoke("RemoveHelp",0);
			}
			
			// Each hit test also requires the button's object to be active, so hidden buttons
			// don't respond.
			if(StartGame.GetScreenRect().Contains( Input.mousePosition) && StartGame.gameObject.activeInHierarchy){
				RemoveTask();
				ShowHud();
				// ShowHud has just set timeScale to 1, so this half-second Invoke, which runs on
				// scaled time, can elapse.
				if(CurrentLevel==1){
					Debug.Log("SHow Help");
					Invoke("ShowHelp",0.5f);
				}
			}
			
			// ClearTarget and SlowmotionNow(1,0) run before each scene change in this method to
			// reset the action camera.
			if(MCNext.GetScreenRect().Contains(Input.mousePosition) && MCNext.gameObject.activeInHierarchy){
				ActionCam.ClearTarget();
				ActionCam.SlowmotionNow(1,0);
				Loading.leveltoLoad="Missions";
				Application.LoadLevel("Loading");
				
			}
			
			if(XEnergyPop.GetScreenRect().Contains(Input.mousePosition) && EnergyPopUp.gameObject.active && !upfail.gameObject.active){
				
				EnergyPopUp.SetActive(false);
				Debug.Log("Close Pop");
			}
			if(Refill.GetScreenRect().Contains(Input.mousePosition) && EnergyPopUp.gameObject.active && !upfail.gameObject.active){
				print("refill");
				Application.LoadLevel("Store");
				
			}
			
			if(MGamesFinal.GetScreenRect().Contains(Input.mousePosition) && MGamesFinal.gameObject.active){
			print("mg");
				Application.OpenURL("market://search?q=pub:The Game Company");
			}
			// Retry cost: levels above 10 need Energy of at least 0 and charge nothing. Levels
			// 1-10 need at least 2 and deduct 2, otherwise the energy pop-up opens. For example,
			// Energy 3 on level 5 reloads the scene and leaves 1.
			if(MFRetry.GetScreenRect().Contains(Input.mousePosition) && MFRetry.gameObject.activeInHierarchy){
				if(CurrentLevel>10){
					if(PlayerPrefs.GetInt("Energy")>=0){
						ActionCam.ClearTarget();
						ActionCam.SlowmotionNow(1,0);
						Application.LoadLevel(Application.loadedLevelName);
					}
					
				}else if(PlayerPrefs.GetInt("Energy")>=2){
					ActionCam.ClearTarget();
					ActionCam.SlowmotionNow(1,0);
					Application.LoadLevel(Application.loadedLevelName);
					PlayerPrefs.SetInt("Energy",PlayerPrefs.GetInt("Energy")-2);
					
				}else{
					EnergyPopUp.gameObject.SetActive(true);
				}
			}
			
			// Home only responds while time runs at normal speed, and the scene change happens
			// half a second later through HomePage.
			if(HomeFinal.GetScreenRect().Contains(Input.mousePosition) && HomeFinal.gameObject.activeInHierarchy && Time.timeScale==1){
				ActionCam.ClearTarget();
				ActionCam.SlowmotionNow(1,0);
				Invoke("HomePage",0.5f);
			}
			
			// Pausing is refused while time is already stopped or the action camera is in action.
			if(PauseBtn.GetScreenRect().Contains(Input.mousePosition) && PauseBtn.gameObject.activeInHierarchy && Time.timeScale>0f	
			   && ActionCam.InAction==false){
				Time.timeScale=0;
				HideHud();
				ShowPauseScreen();
			}
			if(UpgradeFinal.GetScreenRect().Contains(Input.mousePosition) && UpgradeFinal.gameObject.active){
				Invoke("UpgradePage",0.5f);
				
			}
		}
		
		
		if(TargetFinished==LevelTarget-1){
			FinalTarget=true;
		}
		
		// Completion needs all LevelTarget targets and no earlier outcome. The latch set here
		// stops this from firing again each frame, and time is forced to 1 so the 4-second Invoke,
		// which runs on scaled time, can elapse.
		if(TargetFinished>=LevelTarget && LevelFailed==false && LevelCompleted==false){
			Time.timeScale=1;
			LevelCompleted=true;
			HideHud();
			Invoke("FinishLevel",4);
			
		}
	}
	/// <summary>
	/// The help frame and time scale go together: showing help freezes the game and closing it
	/// resumes.
	/// </summary>
	void RemoveHelp(){
		HelpFrame.enabled=false;
		Time.timeScale=1;
	}
	void ShowHelp(){
		HelpFrame.enabled=true;
		Time.timeScale=0;
	}
	
	/// <summary>
	/// Also turns off every renderer under Player. The shoot button only has its texture disabled,
	/// while the other HUD parts have their objects deactivated.
	/// </summary>
	void HideHud(){
		ShootBtn.enabled=false;
		ZoomSlider.SetActive(false);
		ZoomBG.gameObject.SetActive(false);
		PauseBtn.gameObject.SetActive(false);
		Hide(Player, false);
	}
	
	void HidePauseScreen(){
		PauseScreen.gameObject.SetActive(false);
	}
	void ShowPauseScreen(){
		PauseScreen.gameObject.SetActive(true);
	}
	
	
	/// <summary>
	/// Mirrors HideHud, and also restarts time.
	/// </summary>
	void ShowHud(){
		Time.timeScale=1;
		ShootBtn.enabled=true;
		PauseBtn.gameObject.SetActive(true);
		ZoomSlider.SetActive(true);
		ZoomBG.gameObject.SetActive(true);
		Hide(Player, true);
	}
	
	/// <summary>
	/// Deactivating StartGame here makes its hit test in Update fail from now on.
	/// </summary>
	void RemoveTask(){
		TaskText.text=string.Empty;
		TaskTitle.text=string.Empty;
		Task.gameObject.SetActive(false);
		StartGame.gameObject.SetActive(false);
		TargetPic.gameObject.SetActive(false);
		DummyTarget.gameObject.SetActive(false);
		
	}
	
	/// <summary>
	/// Runs 4 seconds after completion. It resets the gun zoom, plays the completion sound, pays
	/// the reward and unlocks the next level before showing the completion screen and its buttons.
	/// </summary>
	public void FinishLevel(){
		Debug.Log("Finished");
		Player.gameObject.audio.clip=lfail;
		GunHanddle gun= GameObject.Find("Player").GetComponent<GunHanddle>();
		gun.configurableZoom(0);
		gun.ZoomAdjustNew(0);
		AudioSource.PlayClipAtPoint(Resources.Load("LEVEL COMPLETE") as AudioClip, GameObject.Find("AS_ActionCamera").transform.position);
		// This counter only advances for levels 1-6.
		if(CurrentLevel<7)
				PlayerPrefs.SetInt("PDummyCounter",PlayerPrefs.GetInt("PDummyCounter")+1);
		
		// Set again so that a direct call also latches the outcome.
		LevelCompleted=true;
		
		
				
		// Checked before the unlock below, so only a replay, with a later level already unlocked,
		// pays half: level 3 with a 600 bonus gives (8000+600)/2 = 4300. Integer division drops odd
		// halves.
		if(PlayerPrefs.GetInt("UnlockedLevels")>CurrentLevel){
			
			PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney")+ ((LevelReward[CurrentLevel-1]+HeadshotBonus)/2) );
			
			Money.text="Money      : "+ LevelReward[CurrentLevel-1]/2;
			Bonus.text="Head Shot : " + HeadshotBonus/2;
			TotalReward.text="Total Reward: "+ (LevelReward[CurrentLevel-1]+HeadshotBonus)/2;
		}else{
			PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney")+ (LevelReward[CurrentLevel-1]+HeadshotBonus));
			
			Money.text="Money      : "+ LevelReward[CurrentLevel-1];
			Bonus.text="Head Shot : " + HeadshotBonus;
			TotalReward.text="Total Reward: "+ (LevelReward[CurrentLevel-1]+HeadshotBonus);

		}
		// The unlock only advances when the level just beaten is the highest unlocked one and is
		// below 10. Beating level 9 with 9 unlocked stores 10, and beating level 10 leaves it at
		// 10.
		if(CurrentLevel==PlayerPrefs.GetInt("UnlockedLevels") && CurrentLevel<10){
			PlayerPrefs.SetInt("UnlockedLevels",CurrentLevel+1);
		}
		Debug.Log("TotalMoney"+PlayerPrefs.GetInt("TotalMoney"));
		Money.gameObject.SetActive(true);
		Bonus.gameObject.SetActive(true);
		TotalReward.gameObject.SetActive(true);
		LevelCompledScreen.gameObject.SetActive(true);
		MCNext.gameObject.SetActive(true);
		MGamesFinal.gameObject.SetActive(true);
		HomeFinal.gameObject.SetActive(true);
		UpgradeFinal.gameObject.SetActive(true);
		DaldaLorAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		DaldaLorAdsManager.Instance.HideGplus();
		// At 2, 5, 7 or 9 unlocked levels, one of two native alerts is shown. Random.Range(0,2)
		// with ints returns 0 or 1, so each alert has an even chance.
		if(PlayerPrefs.GetInt("UnlockedLevels")==2 || PlayerPrefs.GetInt("UnlockedLevels")==5 || PlayerPrefs.GetInt("UnlockedLevels")==7 ||PlayerPrefs.GetInt("UnlockedLevels")==9){
			int ranNum = UnityEngine.Random.Range(0,2);
		
		
			if(ranNum==0)
     		 NativeAlertExample.ShowAlert();
			if(ranNum==1)
				NativeAlertExample.ShowAlert1();
		}
		
	}
	
	void checkAch(){
	}
	
	/// <summary>
	/// Each fail handler follows one pattern: it acts only if no outcome is set yet, sets the
	/// message that YouFailed will reveal, hides the HUD and shows the result screen half a second
	/// later.
	/// </summary>
	public void KilledInnocent(){
		if(LevelCompleted==false && LevelFailed==false){
			
			MFMsg.text="You Killed  an innocent\nTake closer look";
			LevelFailed=true;
			HideHud();
			Invoke("YouFailed",0.5f);
		
		}
	}
	public void TargetRanAway(){
		if(LevelCompleted==false && LevelFailed==false){
			
			MFMsg.text="Be Fast,Target Ran away.";
			LevelFailed=true;
			HideHud();
			Invoke("YouFailed",0.5f);
		
		}
	}
	public void  HitHeadOnly(){
		if(LevelCompleted==false && LevelFailed==false){
			
			MFMsg.text="Hit Head Only";
			LevelFailed=true;
			HideHud();
			Invoke("YouFailed",0.5f);
		
		}
	}
	public void BombPlanted(){
		if(LevelCompleted==false && LevelFailed==false){
			
			MFMsg.text="Bomb Planted";
			LevelFailed=true;
			HideHud();
			Invoke("YouFailed",0.5f);
		
		}
	}
	public void HitHimBefore(){
		if(LevelCompleted==false && LevelFailed==false){
			
			MFMsg.text="Hit him before he exploded";
			LevelFailed=true;
			HideHud();
			Invoke("YouFailed",0.5f);
		
		}
	}
	/// <summary>
	/// On levels other than 1, 4 and 8, MFMsg keeps whatever text it already had.
	/// </summary>
	public void TheyCantLookBack(){
		if(LevelCompleted==false && LevelFailed==false){
			if(CurrentLevel==1)
			MFMsg.text="Kill him before he attack";
			if(CurrentLevel==4)
			MFMsg.text="Kill them for one shot\nRemember they can't look back";
			if(CurrentLevel==8)
			MFMsg.text="Eliminate him before he finds you";
			LevelFailed=true;
			HideHud();
			Invoke("YouFailed",0.5f);
		
		}
	}
	
	/// <summary>
	/// Resets the gun zoom, plays the failure sound and shows the failure screen with its buttons.
	/// </summary>
	void YouFailed(){
		Player.gameObject.audio.clip=lfail;
		GunHanddle gun= GameObject.Find("Player").GetComponent<GunHanddle>();
		gun.configurableZoom(0);
		gun.ZoomAdjustNew(0);
		AudioSource.PlayClipAtPoint(Resources.Load("MISSION FAILED") as AudioClip, GameObject.Find("AS_ActionCamera").transform.position);
		LevelFailedScreen.gameObject.SetActive(true);
		MFMsg.gameObject.SetActive(true);
		MFRetry.gameObject.SetActive(true);
		MGamesFinal.gameObject.SetActive(true);
		HomeFinal.gameObject.SetActive(true);
		UpgradeFinal.gameObject.SetActive(true);
		LFPic.enabled=true;
		// One second later, CheckUpgrade may raise the upfail overlay, which then blocks clicks in
		// Update.
		Invoke("CheckUpgrade",1);
		DaldaLorAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		DaldaLorAdsManager.Instance.HideGplus();
		if(PlayerPrefs.GetInt("UnlockedLevels")==2 || PlayerPrefs.GetInt("UnlockedLevels")==5 || PlayerPrefs.GetInt("UnlockedLevels")==7 ||PlayerPrefs.GetInt("UnlockedLevels")==9){
			int ranNum = UnityEngine.Random.Range(0,2);
		
		
			if(ranNum==0)
     		 NativeAlertExample.ShowAlert();
			if(ranNum==1)
				NativeAlertExample.ShowAlert1();
		}
	}
	
	/// <summary>
	/// Raises the upgrade overlay when enough levels are unlocked for a better gun but GunStatus is
	/// still lower, outside the scenes from before that tier and outside levels 11-13. The tiers
	/// are: 4 unlocked with GunStatus below 2, excluding levels 1-3; 5 below 3, excluding 1-4; 7
	/// below 4, excluding 1-6; and 10 below 5, excluding 1-9. For example, UnlockedLevels 6 and
	/// GunStatus 2 while failing Level5 passes the second test.
	/// </summary>
	void CheckUpgrade(){
		if(PlayerPrefs.GetInt("UnlockedLevels")>=4 && PlayerPrefs.GetInt("GunStatus")<2 && Application.loadedLevelName!="Level1" 
			&& Application.loadedLevelName!="Level2" && Application.loadedLevelName!="Level3" 
			&& Application.loadedLevelName!="Level11"	&& Application.loadedLevelName!="Level12"	&& Application.loadedLevelName!="Level13"){
			upfail.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetInt("UnlockedLevels")>=5 && PlayerPrefs.GetInt("GunStatus")<3 && Application.loadedLevelName!="Level1" && Application.loadedLevelName!="Level2" 
			&& Application.loadedLevelName!="Level3"	&& Application.loadedLevelName!="Level4" && Application.loadedLevelName!="Level11"
			&&Application.loadedLevelName!="Level12"	&& Application.loadedLevelName!="Level13"){
			upfail.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetInt("UnlockedLevels")>=7 && PlayerPrefs.GetInt("GunStatus")<4 && Application.loadedLevelName!="Level1" && Application.loadedLevelName!="Level2" 
			&& Application.loadedLevelName!="Level3"	&& Application.loadedLevelName!="Level4" && Application.loadedLevelName!="Level5" 
			&& Application.loadedLevelName!="Level6"
			&& Application.loadedLevelName!="Level11"&& Application.loadedLevelName!="Level12" && Application.loadedLevelName!="Level13"){
			upfail.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetInt("UnlockedLevels")>=10 && PlayerPrefs.GetInt("GunStatus")<5 && Application.loadedLevelName!="Level1" && Application.loadedLevelName!="Level2" 
			&& Application.loadedLevelName!="Level3"	&& Application.loadedLevelName!="Level4" && Application.loadedLevelName!="Level5" 
			&& Application.loadedLevelName!="Level6"	&& Application.loadedLevelName!="Level7" && Application.loadedLevelName!="Level8" 
			&& Application.loadedLevelName!="Level9" && Application.loadedLevelName!="Level11"&& Application.loadedLevelName!="Level12" 
			&& Application.loadedLevelName!="Level13"){
			upfail.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Levels 1-10 are matched by exact scene name. Above 10, a generic title replaces any text and
	/// TargetPic is shown.
	/// </summary>
	void AssignTask() {
		if(CurrentLevel>10){
			TargetPic.enabled=true;	
		}
		if(Application.loadedLevelName=="Level1"){
			TaskTitle.text="Restaurant Attacked";
			TaskText.text="Kill the Zombie before attacks\n the Restaurant";
		}
		if(Application.loadedLevelName=="Level2"){
			TaskTitle.text="Save the School";
			TaskText.text="Two armed Zombie\nare trying to enter the school premises.\nEliminate them before they pass the gate";
		}
		if(Application.loadedLevelName=="Level3"){
			TaskTitle.text="TIME SUICIDE BOMB";
			TaskText.text="A Zombie wearing a suicide bomb\nhas entered the most crowded area.\nEliminate him before the bomb goes off";
		}
		if(Application.loadedLevelName=="Level4"){
			TaskTitle.text="Zombie on top Floor";
			TaskText.text="Zombie have hijacked an office.\nEliminate them and save\nthe civillians.";
		}
		if(Application.loadedLevelName=="Level5"){
			TaskTitle.text="MEETING POINT";
			TaskText.text="Two most wanted Zombies are\nscheduled to meet in the city.\nEliminate them both.";
		}
		if(Application.loadedLevelName=="Level6"){
			TaskTitle.text="Politics Error";
			TaskText.text="A Zombie is planting a bomb\non the prime ministers car.Eliminate him.";
		}
		if(Application.loadedLevelName=="Level7"){
			TaskTitle.text="Hotdog Affair";
			TaskText.text="A Zombie disguised as a hotdog vendor\nis suplying explosives to his companions.Kill them all.";
		}
		if(Application.loadedLevelName=="Level8"){
			TaskTitle.text="Kill the Bad You";
			TaskText.text="Zombie have trained a sniper and have ordered \nto eliminate you.Kill the Sniper \nbefore he kills you.";
		}
		if(Application.loadedLevelName=="Level9"){
			TaskTitle.text="Terror Attack";
			TaskText.text="Kill all the Zombies and save the civilians";
		}
		if(Application.loadedLevelName=="Level10"){
			TaskTitle.text="City Under Attack";
			TaskText.text="3 suicide bombers are hiding in the city.\nThey are in the triangle area around the crowd.\nIdentify and eleiminate them.";
		}
		if(CurrentLevel>10){
			TaskTitle.text="Kill Him";
			TaskText.text=string.Empty;
		}
	}
	
	
	/// <summary>
	/// The parameter hides the component's own gameObject property, so inside this method
	/// gameObject means the argument.
	/// </summary>
	void Hide(GameObject gameObject, bool show)
	{
		Renderer[] r = gameObject.GetComponentsInChildren<Renderer>();
		for(int i=0; i<r.Length; i++)
			r[i].enabled=show;
	}
	
	/// <summary>
	/// The inset is anchored at 0,0, with width Screen.width*w/800 and height Screen.height*h/1280.
	/// A 96x96 size on a 720x1280 screen gives 86.4 by 96.
	/// </summary>
	void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight){
        guiTexture.pixelInset = new Rect(0f,0f,Screen.width*(textureWidth/buildTexPageWidth), Screen.height*(textureHeight/buildTexPageHeight));
    }
	
	void HomePage(){
		Application.LoadLevel("Menu");
	}
	
	void UpgradePage(){
		print("upgrade");
		Application.LoadLevel("Upgrade");
	}
	
	
}
