/*
 * Limits rewarded video ads to a daily quota kept in PlayerPrefs. Start compares the stored "Day"
 * number with today and resets "TotalClicks" on a new day. CheckClicks then tints the button from
 * that count. Update shows a video when t1 is clicked while the count is at most 4, and otherwise
 * briefly shows the comeback object. Finishing a video raises the count, adds two Energy and loads
 * the Missions scene half a second later.
 */
using UnityEngine;
using System.Collections;
using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class AppodealDemo : MonoBehaviour, IVideoAdListener
{

	private string appKey = "YOUR_APPODEAL_APP_KEY";
    public GameObject comeback;
    public int currentdate;
    public int noofclicks;
    public GUITexture t1;
   

    void Awake()
    {
        // Awake runs before Start and Update, so the SDK and callbacks are set up before any click
        // can call show.
        Appodeal.initialize(appKey, Appodeal.VIDEO);
        Appodeal.setVideoCallbacks(this);
     }


	// Use this for initialization
	void Start ()
    {

        comeback.gameObject.SetActive(false);

        // GetInt returns 0 for a missing key, so the first run stores today's day number and a
        // zero count.
        if (PlayerPrefs.GetInt("Day") == 0)
        {
            currentdate = (DateTime.Now - DateTime.MinValue).Days;
           
            PlayerPrefs.SetInt("Day", currentdate);
            PlayerPrefs.SetInt("TotalClicks", 0);
            
        }
        // The stored day counts days since the year 1, so any other stored value starts a fresh
        // count of zero.
        if (PlayerPrefs.GetInt("Day") == (DateTime.Now - DateTime.MinValue).Days)
        {

            CheckClicks();

            print("check how many times video is cliced");
            
       }
        else
        {
            print("set new date ");
            currentdate = (DateTime.Now - DateTime.MinValue).Days;
            PlayerPrefs.SetInt("Day", currentdate);
            PlayerPrefs.SetInt("TotalClicks", 0);
            CheckClicks();
        }

        }


    void CheckClicks()
    {
        // Counts 0 through 4 allow a video, so five finished videos fit in one day and the next
        // tap falls into the red branch.
        if (PlayerPrefs.GetInt("TotalClicks") <= 4)
        {
            guiTexture.color = Color.grey;

        }

        if (PlayerPrefs.GetInt("TotalClicks") > 4)
        {
            guiTexture.color = Color.red;
            Color c = guiTexture.color;
            // Red at 0.2 alpha marks the button as used up for today.
            c.a = 0.2f;
            guiTexture.color = c;

        }
    }
	// Update is called once per frame
	void Update ()
    {

        if (Input.GetMouseButtonDown(0))
        {
            if (t1.GetScreenRect().Contains(Input.mousePosition) && PlayerPrefs.GetInt("TotalClicks") <= 4)
            {
                
               
                Appodeal.show(Appodeal.VIDEO);


            }

            if (t1.GetScreenRect().Contains(Input.mousePosition) && PlayerPrefs.GetInt("TotalClicks") > 4)
            {
                // The coroutine keeps comeback visible for two seconds, then hides it again.
                StartCoroutine("TryNextDay");
                print("trynextday");

            }
        }

	
	}

    IEnumerator TryNextDay()
    {

        comeback.gameObject.SetActive(true);
        yield return new WaitForSeconds(2.0f);

        comeback.gameObject.SetActive(false);
    }
    

    // Appodeal Video Interface
    public void onVideoLoaded()
    {
        print("Video loaded");
    }

    public void onVideoFailedToLoad()
    {
        print("Video failed");
    }


    public void onVideoShown()
    {

        print("Video opened");
    }

    public void onVideoClosed()
    {

		print("Video closed");
    }

    public void onVideoClicked()
    {

        print("Video clicked");
    }

    public void onVideoFinished()
    {
        // Only this callback increments the count, so a video that is closed without this callback
        // firing does not use up the quota.
        PlayerPrefs.SetInt("TotalClicks", (PlayerPrefs.GetInt("TotalClicks") + 1));
        PlayerPrefs.SetInt("Energy", PlayerPrefs.GetInt("Energy") + 2);
        CheckClicks();

        Invoke("Missions", 0.5f);
		print("Video finished");
    }

    void Missions()
    {
        Application.LoadLevel("Missions");
    }

}
