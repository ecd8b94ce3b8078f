/*
 * Grants in-app purchase rewards. Once Start subscribes to the billing success event, each
 * completed purchase's product id is matched against allSkus by index. A match removes ads, adds
 * coins to the stored "TotalMoney" total, or writes gun or level values to PlayerPrefs.
 */
using UnityEngine;

public class DaldaLorInApps : MonoBehaviour
{


    /// <summary>
    /// Order matters: index 0 removes ads, 1 to 5 are money packs in rising size, 6 unlocks guns
    /// and 7 unlocks levels; an unmatched id is compared through index 7.
    /// </summary>
    public string[] allSkus;
    public string key;
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static DaldaLorInApps Instance
    {
        get
        {
            // Caches the first scene object found; if none exists it stays null and the lookup
            // repeats on the next access.
            if (_instance == null)
            {
                _instance = FindObjectOfType<DaldaLorInApps>();
            }
            return _instance;
        }
    }


    private static DaldaLorInApps _instance;

    void Start()
    {
        GoogleBilling.purchaseSucceededEvent += purchaseSucessEvent;
    }
    /// <summary>
    /// Raises the purchase sucess event.
    /// </summary>
    public void purchaseSucessEvent(GooglePurchase purchase)
    {
        Debug.Log("Purchased successfully");
        // An id matching no entry changes nothing.
        if (purchase.productId == allSkus[0])
        {
            DaldaLorAdsManager.Instance.RemoveAds();
        }
        //Money Packs
        else if (purchase.productId == allSkus[1])
        {
            // GetInt returns 0 for a missing key, so a first 10000 pack stores 10000.
            int money = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", money + 10000);
        }
        else if (purchase.productId == allSkus[2])
        {
            int money = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", money + 20000);
        }
        else if (purchase.productId == allSkus[3])
        {
            int money = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", money + 40000);
        }
        else if (purchase.productId == allSkus[4])
        {
            int money = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", money + 60000);
        }
        else if (purchase.productId == allSkus[5])
        {
            int money = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", money + 80000);
        }
        //All Gun Unlocked
        else if (purchase.productId == allSkus[6])
        {
            PlayerPrefs.SetInt("SelectedGun", 5);
        }
        //All levels unlocked
        else if (purchase.productId == allSkus[7])
        {
            PlayerPrefs.SetInt("UnlockedLevels", 10);
        }
    }
}
