/*
 * Checks the Settings and Store scenes: button tinting and release actions, the sound toggle,
 * store texture sizes, the daily video-reward limit and the in-app purchase grants.
 */
using System;
using UnityEngine;
using Xunit;

public class StoreTests : Play
{
    [Fact]
    public void SettingsButtonsTintOnPressActOnReleaseAndEveryReleaseRestoresTheColours()
    {
        Do("load Settings");
        GUITexture home = Get<GUITexture>("Home");
        // Pressing a button tints it red. Releasing it restores grey, plays the button sound and
        // acts, here by loading Menu.
        Engine.Press(home.GetScreenRect().x + 1, home.GetScreenRect().y + 1);
        Assert.Equal(Color.red, home.color);
        Engine.Release();
        Assert.Equal(Color.grey, home.color);
        Assert.Contains("play Button", Output);
        Assert.Equal("Menu", Application.loadedLevelName);
        Do("load Settings", "tap Back");
        Assert.Equal("Menu", Application.loadedLevelName);
        // Mgames opens a store search URL and leaves the scene on Settings with the colour
        // restored.
        Do("load Settings", "tap Mgames");
        Assert.Contains("OpenURL market://search?q=pub:Sample Studios", Output);
        Assert.Equal(Color.grey, Get<GUITexture>("Mgames").color);
        Assert.Equal("Settings", Application.loadedLevelName);
    }

    [Fact]
    public void SoundIsOnAtTheFirstLaunchAndATapSwitchesTheSettingTheVolumeAndTheIcon()
    {
        // On first launch Sound reads On. The setting, the volume and the icon change together and
        // survive a reload of the scene.
        Do("load Settings");
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
        Assert.Equal(1f, AudioListener.volume);
        Do("tap Sound", "load Settings");
        Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("SoundOff", Get<GUITexture>("Sound").texture.name);
        Do("tap Sound");
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("SoundOn", Get<GUITexture>("Sound").texture.name);
    }

    [Fact]
    public void TheStoreSizesItsTexturesAndBackGoesToTheMenuOnRelease()
    {
        Do("load Store");
        Assert.Equal(new Rect(0, 0, 800, 1280), Get<GUITexture>("Packages").pixelInset);
        Assert.Equal(new Rect(0, 0, 348, 232), Get<GUITexture>("VideoAdd").pixelInset);
        Do("tap Back");
        Assert.Contains("play Button", Output);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void AFinishedVideoGivesTwoEnergyForFiveTriesADayThenTheComebackNotice()
    {
        // Each finished video counts a click, adds 2 energy and loads Missions after 0.6 seconds.
        Do("load Store", "tap VideoAdd");
        Assert.Equal(1, PlayerPrefs.GetInt("TotalClicks"));
        Assert.Equal(2, PlayerPrefs.GetInt("Energy"));
        Do("wait 0.6");
        Assert.Equal("Missions", Application.loadedLevelName);
        // With 4 clicks stored, the fifth video brings energy to 4 and tints the button. A sixth
        // try adds nothing and shows the comeback notice for under two seconds.
        PlayerPrefs.SetInt("TotalClicks", 4);
        Do("load Store", "tap VideoAdd", "load Store");
        Assert.Equal(new Color(1, 0, 0, 0.2f), Get<GUITexture>("VideoAdd").color);
        Do("tap VideoAdd");
        Assert.Equal(4, PlayerPrefs.GetInt("Energy"));
        Assert.True(Find("comeback").activeSelf);
        Do("wait 2");
        Assert.False(Find("comeback").activeSelf);
        // Day d % 28 + 1 never equals d for days 1 to 31 (28 gives 1, 31 gives 4), so the store
        // sees a new day and resets the click count.
        PlayerPrefs.SetInt("Day", DateTime.Now.Day % 28 + 1);
        Do("load Store");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalClicks"));
        Assert.Equal(Color.grey, Get<GUITexture>("VideoAdd").color);
    }

    [Fact]
    public void EachSkuGrantsWhatItSellsOnlyWhenTheBillingEventSaysSo()
    {
        Do("load Store", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalMoney"));
        string[] skus = Get<DaldaLorInApps>("DaldaLorInApps").allSkus;
        int money = 0;
        // Skus 1 to 5 add 10000, 20000, 40000, 60000 and 80000, so the total reaches 210000. Sku 6
        // selects gun 5, sku 7 unlocks 10 levels and an unknown product grants nothing.
        for (int i = 1; i <= 5; i++)
        {
            GoogleBilling.PurchaseSucceeded(skus[i]);
            money += new[] { 10000, 20000, 40000, 60000, 80000 }[i - 1];
            Assert.Equal(money, PlayerPrefs.GetInt("TotalMoney"));
        }
        GoogleBilling.PurchaseSucceeded(skus[6]);
        Assert.Equal(5, PlayerPrefs.GetInt("SelectedGun"));
        GoogleBilling.PurchaseSucceeded(skus[7]);
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevels"));
        GoogleBilling.PurchaseSucceeded("some_other_product");
        Assert.Equal(money, PlayerPrefs.GetInt("TotalMoney"));
        DaldaLorAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
        Assert.Contains("interstitial", Output);
        // Buying sku 0 stops later interstitials.
        GoogleBilling.PurchaseSucceeded(skus[0]);
        Clear();
        DaldaLorAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
        Assert.DoesNotContain("interstitial", Output);
    }
}
