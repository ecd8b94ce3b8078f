using UnityEngine;
using AppodealAds.Unity.Api;

/// <summary>
/// Shows an interstitial at a mission's end unless a purchase removed the ads, and hides the
/// sign-in button on the result screens.
/// </summary>
public class DaldaLorAdsManager : MonoBehaviour
{
    public string appKey;
    public GameObject Gplus;

    public static DaldaLorAdsManager Instance
    {
        get { if (_instance == null) _instance = FindObjectOfType<DaldaLorAdsManager>(); return _instance; }
    }

    private static DaldaLorAdsManager _instance;

    void Awake()
    {
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL);
    }

    public void ShowAd(GameState state)
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            Debug.Log("Ad on " + state);
            Appodeal.show(Appodeal.INTERSTITIAL);
        }
    }

    /// <summary>
    /// Saved, so the removal lasts.
    /// </summary>
    public void RemoveAds()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
    }

    public void HideGplus()
    {
        if (Gplus)
            Gplus.SetActive(false);
    }
}
