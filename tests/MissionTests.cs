/*
 * Drives whole missions through the Play harness's text commands (load, tap, wait, key, look),
 * then checks scene objects, Time.timeScale, PlayerPrefs and the captured console output. xUnit
 * builds a new instance for each test, so Play's constructor resets the engine and the output
 * capture before each one. Within a test, state such as PlayerPrefs carries over from one Start,
 * Fail or HeadShot call to the next. Clear() empties the captured output so that later checks for
 * printed side effects, such as ads or the rating prompt, see only what happened since.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MissionTests : Play
{
    [Fact]
    public void EachBriefingFreezesItsLevelUntilStartGameThenTheHudAndOnLevel1TheHelp()
    {
        // The briefing of every level keeps time frozen even after a second of waiting. Levels 1
        // to 10 show DummyTarget and levels 11 to 13 show TargetPic instead.
        for (int n = 1; n <= 13; n++)
        {
            Do("load Level" + n, "wait 1");
            Assert.Equal(0f, Time.timeScale);
            Assert.NotEqual("", Get<GUIText>("TaskTitle").text);
            Assert.Equal(n <= 10, Get<GUITexture>("DummyTarget").enabled);
            Assert.Equal(n > 10, Get<GUITexture>("TargetPic").enabled);
            Assert.False(Get<GUITexture>("Shoot").enabled);
        }
        // The loop ends on Level13, so the title checked here belongs to that level.
        Assert.Equal("Kill Him", Get<GUIText>("TaskTitle").text);
        Assert.NotNull(Get<GUITexture>("TargetPic").texture);
        Do("load Level1");
        Assert.Equal("Restaurant Attacked", Get<GUIText>("TaskTitle").text);
        // Tapping StartGame is the one step that unfreezes time, enables Shoot and hides TaskBG.
        Do("tap StartGame");
        Assert.Same(Get<Animator>("Target"), Get<AnimController>("Target").MyAnimator);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Get<GUITexture>("Shoot").enabled);
        Assert.False(Find("TaskBG").activeSelf);
        // On Level1 the help frame appears half a second in and freezes time again. A tap at (1,
        // 1) dismisses it, which is the same step Play.Start takes.
        GUITexture help = Get<GUITexture>("HelpFrame");
        Do("wait 0.5");
        Assert.True(help.enabled);
        Assert.Equal(0f, Time.timeScale);
        Do("tap 1 1");
        Assert.False(help.enabled);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseByKeyOrButtonFreezesHidesTheHudAndShowsThePauseScreen()
    {
        foreach (string pause in new[] { "key P", "tap PauseBtn" })
        {
            // Each pass restarts Level1, so the second input acts on a running game and not on one
            // that is already paused.
            Start("Level1");
            Do(pause);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(Find("PauseScreen").activeSelf);
            Assert.False(Get<GUITexture>("Shoot").enabled);
            Assert.False(Find("PauseBtn").activeSelf);
        }
    }

    [Fact]
    public void MissionCompletePaysFullOnTheNewestLevelHalfOnAReplayAndUnlocksTheNext()
    {
        // With only one level unlocked, Level1 is the newest level, so its completion pays the
        // full 4500.
        PlayerPrefs.SetInt("UnlockedLevels", 1);
        HeadShot("Level1");
        // The completion screen appears between 3.9 and 4.1 seconds after the kill.
        Do("wait 3.9");
        Assert.False(Find("LevelComplete").activeSelf);
        Do("wait 0.2");
        Assert.True(Find("MC-Next").activeSelf && Find("HomeFinal").activeSelf && Find("UpgradeFinal").activeSelf);
        Assert.Equal("Total Reward: 4500", Get<GUIText>("TotalBonus").text);
        Assert.Equal(4500, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
        // PDummyCounter reads 1 after this completion and 2 after the Level10 run below.
        Assert.Equal(1, PlayerPrefs.GetInt("PDummyCounter"));
        Assert.Contains("interstitial", Output);
        Assert.False(Find("Gplus").activeSelf);
        Assert.Contains("rating prompt", Output);
        // This replays Level1 with 2 levels unlocked, so it pays half: 4500 + 2250 = 6750, and
        // UnlockedLevels stays at 2.
        HeadShot("Level1");
        Do("wait 4.1");
        Assert.Equal(4500 + 2250, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
        // With 10 unlocked, Level10 is the newest and pays 28500 in full, but UnlockedLevels does
        // not rise past 10.
        PlayerPrefs.SetInt("UnlockedLevels", 10);
        // Clearing here means the final rating-prompt check sees only the Level10 run.
        Clear();
        HeadShot("Level10");
        Do("wait 4.1");
        Assert.Equal(6750 + 28500, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal(2, PlayerPrefs.GetInt("PDummyCounter"));
        Assert.DoesNotContain("rating prompt", Output);
    }

    [Fact]
    public void AFailShowsItsMessageThenTheFailScreenThenTheUpgradePromptThatIgnoresTaps()
    {
        // Ten energy is enough to pay for a retry, so an unchanged total at the end shows that the
        // taps were ignored.
        PlayerPrefs.SetInt("UnlockedLevels", 4);
        PlayerPrefs.SetInt("Energy", 10);
        foreach (var (level, message) in new[] { ("Level1", "Kill him before he attack"),
            ("Level4", "Kill them for one shot\nRemember they can't look back"), ("Level8", "Eliminate him before he finds you") })
        {
            Start(level);
            // Clearing per round makes each interstitial check apply to that round's fail alone.
            Clear();
            Find("GameManager").SendMessage("TheyCantLookBack");
            Assert.Equal(message, Msg);
            // The fail screen appears between 0.4 and 0.6 seconds after the message.
            Do("wait 0.4");
            Assert.False(Find("LevelFailed").activeSelf);
            Do("wait 0.2");
            Assert.True(Find("LevelFailed").activeSelf && Find("MF-Retry").activeSelf && Get<GUITexture>("LF-Pic").enabled);
            Assert.Contains("interstitial", Output);
            Do("wait 1");
            // One second later the upgrade prompt "upfail" covers every level except Level1.
            Assert.Equal(level != "Level1", Find("upfail").activeSelf);
        }
        // The loop ends on Level8 with upfail showing, so neither tap acts: energy stays 10 and no
        // URL is opened.
        Do("tap MF-Retry", "tap mGamesFinal");
        Assert.Equal(10, PlayerPrefs.GetInt("Energy"));
        Assert.DoesNotContain("OpenURL", Output);
    }

    [Fact]
    public void RetryCostsTwoEnergyUpToLevel10OpensTheEnergyPopUpWhenShortAndIsFreeAfter()
    {
        // With the energy a fresh start leaves, a retry opens the energy pop-up instead of
        // restarting.
        Fail("Level1");
        Do("tap MF-Retry");
        Assert.True(Find("EnergyPopUp").activeSelf);
        Do("tap XEnergyPop");
        Assert.False(Find("EnergyPopUp").activeSelf);
        // Refill on the pop-up leads to the Store scene.
        Do("tap MF-Retry", "tap Refill");
        Assert.Equal("Store", Application.loadedLevelName);
        // With 3 energy, a retry takes 2, leaving 1, and returns to the briefing with StartGame
        // showing.
        PlayerPrefs.SetInt("Energy", 3);
        Fail("Level1");
        Do("tap MF-Retry");
        Assert.Equal(1, PlayerPrefs.GetInt("Energy"));
        Assert.False(Manager.LevelFailed);
        Assert.True(Find("StartGame").activeSelf);
        // Above level 10 a retry goes through even with 0 energy.
        PlayerPrefs.SetInt("Energy", 0);
        Fail("Level11");
        Do("tap MF-Retry");
        Assert.False(Manager.LevelFailed);
    }

    [Fact]
    public void ResultScreensLeadToMissionsHomeUpgradeAndMoreGames()
    {
        // HomeFinal tapped mid-mission does not leave the level.
        Start("Level1");
        Do("tap HomeFinal", "wait 0.6");
        Assert.Equal("Level1", Application.loadedLevelName);
        Fail("Level1");
        // The more-games button on the fail screen only opens a store search URL and does not
        // change the scene.
        Do("tap mGamesFinal");
        Assert.Contains("OpenURL market://search?q=pub:The Game Company", Output);
        Do("tap UpgradeFinal", "wait 0.6");
        Assert.Equal("Upgrade", Application.loadedLevelName);
        Fail("Level1");
        Do("tap HomeFinal", "wait 0.6");
        Assert.Equal("Menu", Application.loadedLevelName);
        // MC-Next loads Missions and also records it in Loading.leveltoLoad.
        HeadShot("Level1");
        Do("wait 4.1", "tap MC-Next");
        Assert.Equal("Missions", Application.loadedLevelName);
        Assert.Equal("Missions", Loading.leveltoLoad);
    }

    [Fact]
    public void AShotEnemyStopsTwoSecondsAndOneAtItsPointFailsTheMissionOrOnLevel2StopsAndAlertsOnce()
    {
        Start("Level1");
        // Aiming 20 degrees aside misses, and after ten seconds the target reaches its point,
        // fails the mission and is deactivated.
        Do("look 20 0", "wait 1", "tap Shoot", "wait 10");
        Assert.Equal("Be Fast,Target Ran away.", Msg);
        Assert.False(Find("Target").activeSelf);
        Start("Level2");
        // The flag is set again one second into the stop, yet Speed is back to 3 at 2.1 seconds
        // after the first set. A second hit during a stop therefore does not restart its two
        // seconds.
        Enemy zombie2 = Get<Enemy>("Zombie2");
        zombie2.isOnShot = true;
        Do("wait 1");
        zombie2.isOnShot = true;
        Do("wait 1.1");
        Assert.Equal(3f, zombie2.Speed);
        // After 14 more seconds Zombie1 reaches its point on Level2: it stops with animation value
        // 8 and sets AlertAll.
        Do("wait 14");
        Assert.True(Find("Zombie1").activeSelf);
        Assert.False(Get<Enemy>("Zombie1").CanMove);
        Assert.Equal(8, Anim("Zombie1"));
        AlertManager alerts = Get<AlertManager>("GameManager");
        Assert.True(alerts.AlertAll);
        // Once reset, AlertAll stays false, so the alert fires only once.
        alerts.AlertAll = false;
        Do("wait 0.1");
        Assert.False(alerts.AlertAll);
    }

    [Fact]
    public void AlertManagerAlertsRunsAndAlertsThenRunsItsCharactersSkippingTheDead()
    {
        Start("Level1");
        // On Level1, alerting sets Civilian to animation value 4 and Target to 1, and leaves
        // Target able to move.
        Find("GameManager").SendMessage("AlertEveryOne");
        Assert.Equal(4, Anim("Civilian"));
        Assert.Equal(1, Anim("Target"));
        Assert.True(Get<Enemy>("Target").CanMove);
        // The Civilian killed first keeps the value IamDead gave it, which shows that the dead are
        // skipped. Target gets value 4 and cannot move until, 2.1 seconds later, it switches to
        // value 1 and moves.
        Start("Level2");
        Get<Enemy>("Civilian").IamDead();
        Find("GameManager").SendMessage("AlertEveryOne");
        Assert.Equal(2, Anim("Civilian"));
        Assert.Equal(4, Anim("Target"));
        Assert.False(Get<Enemy>("Target").CanMove);
        Do("wait 2.1");
        Assert.Equal(1, Anim("Target"));
        Assert.True(Get<Enemy>("Target").CanMove);
    }

    [Fact]
    public void TheBombPlanterPlantsAtTheSpotAndRunsThreeSecondsLater()
    {
        // At 4 seconds the planter has printed "Near" without failing the mission. By 7 seconds it
        // has planted and then closes on RunAway by more than 2 units in one second.
        Start("Level6");
        Do("wait 4");
        Assert.Contains("Near", Output);
        Assert.False(Manager.LevelFailed);
        Do("wait 3");
        Assert.Equal("Bomb Planted", Msg);
        Assert.Equal(1, Anim("Planter"));
        float left = Vector3.Distance(Find("Planter").transform.position, Find("RunAway").transform.position);
        Do("wait 1");
        Assert.True(Vector3.Distance(Find("Planter").transform.position, Find("RunAway").transform.position) < left - 2);
    }

    [Fact]
    public void TheCarDrivesToItsTarget()
    {
        // After five seconds the car stands near x = 5 with CarStop as its agent destination.
        Start("Level7");
        Do("wait 5");
        Assert.InRange(Find("Car").transform.position.x, 4.5f, 5.5f);
        Assert.Equal(Find("CarStop").transform.position, Get<NavMeshAgent>("Car").destination);
    }

    [Fact]
    public void TheCrowdManagerGivesAWalkerANewTargetNearTheEndOfItsWalk()
    {
        // A walker first gets a target from AllTargets and covers more than 2 units in one second.
        Start("Level9");
        CroudManager crowd = Get<CroudManager>("Crowd");
        Enemy walker = crowd.AllPeople[0];
        Vector3 start = walker.transform.position;
        Do("wait 1");
        Assert.Contains(walker.Target, crowd.AllTargets);
        Assert.True(Vector3.Distance(start, walker.transform.position) > 2);
        // A target only 0.5 units away puts the walker near the end of its walk, so within 0.1
        // seconds it is given another target from AllTargets.
        walker.Target = new GameObject("Here");
        walker.Target.transform.position = walker.transform.position + new Vector3(0.5f, 0, 0);
        Do("wait 0.1");
        Assert.Contains(walker.Target, crowd.AllTargets);
    }

    [Fact]
    public void TheRandomizerKeepsOneTargetNeverTheLastRoundsPickAndShowsItsPicture()
    {
        // With 0 stored as the last pick, Level11 keeps Target2 and shows its face. Level12 then
        // keeps Target and stores 0.
        PlayerPrefs.SetInt("PrevEnemy", 0);
        Do("load Level11");
        Assert.True(Find("Target2").activeSelf);
        Assert.False(Find("Target").activeSelf);
        Assert.Equal("Target2Face", Get<GUITexture>("TargetPic").texture.name);
        Do("load Level12");
        Assert.True(Find("Target").activeSelf);
        Assert.False(Find("Target2").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("PrevEnemy"));
    }

    [Fact]
    public void TheSniperIsAlertedEightSecondsIntoTheMission()
    {
        // The sniper's animation value changes to 4 between 7.8 and 8.2 seconds.
        Start("Level8");
        Do("wait 7.8");
        Assert.NotEqual(4, Anim("Sniper"));
        Do("wait 0.4");
        Assert.Equal(4, Anim("Sniper"));
    }

    [Fact]
    public void TheMouseTurnsTheViewWithinItsLimitsUntilTheMissionIsSettled()
    {
        // "look 5 0" turns the yaw to 10 degrees. "look 0 100" stops the pitch at 275, which is
        // -85 degrees. After TheyCantLookBack, further mouse input leaves the yaw at 10.
        Start("Level1");
        Transform view = Find("Player").transform;
        Do("look 5 0", "wait 1");
        Assert.Equal(10, view.eulerAngles.y, 1);
        Do("look 0 100", "wait 1");
        Assert.Equal(360 - 85, view.eulerAngles.x, 1);
        Find("GameManager").SendMessage("TheyCantLookBack");
        Do("look -5 -40", "wait 1");
        Assert.Equal(10, view.eulerAngles.y, 1);
    }
}
