/*
 * Plays shots through the harness and checks damage, death and blood, mission results, alerts, and
 * the action camera's time scale and following.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShootingTests : Play
{
    [Fact]
    public void AHeadShotKillsOutrightAddsTheBonusAndTheLastTargetCompletesTheMission()
    {
        // A head shot sets health to 0 and animation value 2, and gives a 500 bonus on Level1 but
        // 50 on Level11.
        HeadShot("Level1");
        Assert.Equal(0, Get<Status>("Target").Health);
        Assert.Equal(2, Anim("Target"));
        Assert.Equal(500, Manager.HeadshotBonus);
        Do("wait 4.1");
        Assert.True(Find("LevelComplete").activeSelf);
        PlayerPrefs.SetInt("PrevEnemy", 1);
        HeadShot("Level11");
        Assert.Equal(50, Manager.HeadshotBonus);
    }

    [Fact]
    public void ABodyShotTakesTheGunDamageOnceASecondAndAtZeroHealthTheBloodSpreads()
    {
        // With GunDamage 50, two taps inside one second hit only once: health goes from 100 to 50
        // and CanHit stays off for a few seconds. The third shot takes the last 50, and the blood
        // spreads 2 to 3 seconds later.
        PlayerPrefs.SetInt("GunDamage", 50);
        Start("Level1");
        Do("look 0 -0.5", "wait 1", "tap Shoot", "tap Shoot", "wait 1");
        Status target = Get<Status>("Target");
        Assert.Equal(50, target.Health);
        Assert.False(target.CanHit);
        Do("wait 4");
        Assert.True(target.CanHit);
        Do("tap Shoot", "wait 1");
        Assert.Equal(2, Anim("Target"));
        Assert.False(target.BloodSpread.activeSelf);
        Do("wait 2");
        Assert.True(target.BloodSpread.activeSelf);
        Assert.True(target.BloodSpread.GetComponent<MeshRenderer>().enabled);
        Assert.InRange(target.BloodSpread.transform.localScale.x, 0.031f, 0.1f);
    }

    [Fact]
    public void AHitOnADeadBodySpreadsItsBloodAtOnce()
    {
        Start("Level1");
        // Once the target is dead, a hit spreads blood within half a second.
        Get<Enemy>("Target").IamDead();
        Do("look 0 -0.5", "wait 1", "tap Shoot");
        Status target = Get<Status>("Target");
        Until(() => !target.CanHit);
        Do("wait 0.5");
        Assert.True(target.BloodSpread.activeSelf);
        Assert.True(target.BloodSpread.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void AShotAtTheCivilianFailsTheMission()
    {
        PlayerPrefs.SetInt("GunDamage", 100);
        Start("Level1");
        Do("look 5 0", "wait 1", "tap Shoot", "wait 1");
        Assert.Equal("You Killed  an innocent\nTake closer look", Msg);
        Assert.True(Manager.LevelFailed);
    }

    [Fact]
    public void AShotAtTheBombCarrierBlowsHimUpAndFailsTheMission()
    {
        // A body shot on the Level3 bomber hides his renderers, shows the explosion, alerts
        // Civilian and Target and fails the mission. Until(() => !bomber) relies on Unity's
        // destroyed-object check.
        Start("Level3");
        Do("look -5 -0.5", "wait 1", "tap Shoot");
        Until(() => Manager.LevelFailed);
        Assert.Equal("Hit Head Only", Msg);
        Assert.All(Find("Bomber").GetComponentsInChildren<Renderer>(), r => Assert.False(r.enabled));
        Assert.True(Find("Explosion").activeSelf);
        Assert.Equal(4, Anim("Civilian"));
        Assert.True(Get<Enemy>("Target").CanMove);
        GameObject bomber = Find("Bomber");
        Until(() => !bomber);
    }

    [Fact]
    public void AShotAtAPlainZoneLeavesABloodSpotAndDoesNoDamage()
    {
        PlayerPrefs.SetInt("GunDamage", 100);
        Start("Level1");
        Do("look 0 -1", "wait 1", "tap Shoot", "wait 1");
        // A plain zone takes no health and leaves a BloodSpot clone as the only child of Legs.
        Assert.Equal(100, Get<Status>("Target").Health);
        Assert.Equal("BloodSpot(Clone)", Find("Legs").transform.Cast<Transform>().Single().name);
    }

    [Fact]
    public void OnlyTheFirstShotAlertsTheListedCharacters()
    {
        Start("Level1");
        // A miss still alerts the listed characters, but a second shot prints "First Shoot" no
        // more times.
        Do("look 20 0", "wait 1", "tap Shoot", "wait 0.1");
        Assert.Equal(4, Anim("Civilian"));
        Assert.Equal(1, Anim("Target"));
        Do("tap Shoot", "wait 0.1");
        Assert.Single(Regex.Matches(Output, "First Shoot"));
    }

    [Fact]
    public void TheActionCameraSlowsTimeAndFollowsTheShotAsItsPresetSaysAndRefusesThePause()
    {
        Start("Level1");
        AS_ActionCamera cam = Get<AS_ActionCamera>("AS_ActionCamera");
        Do("look 0 -0.5", "wait 1", "tap Shoot");
        // In action the camera runs at 0.5 speed, follows the bullet and blocks the pause. On a
        // hit it drops to 0.2, and 3.1 seconds later it returns to 1 and follows nothing.
        Until(() => cam.InAction);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(cam.Follow);
        Assert.Equal("Bullet(Clone)", cam.ObjectFollowing.name);
        Do("tap PauseBtn");
        Assert.False(Find("PauseScreen").activeSelf);
        Until(() => cam.HitTarget);
        Assert.Equal(0.2f, Time.timeScale);
        Do("wait 3.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(cam.InAction);
        Assert.Null(cam.ObjectFollowing);
        // The presets for Level2 and Level3 run at 0.08 speed and follow the bullet and "Body"
        // respectively. On Level2 the camera keeps about 2.236 units from the bullet.
        foreach (var (level, followed) in new[] { ("Level2", "Bullet(Clone)"), ("Level3", "Body") })
        {
            Start(level);
            Do("look 0 -0.5", "wait 1", "tap Shoot");
            Until(() => Time.timeScale == 0.08f);
            cam = Get<AS_ActionCamera>("AS_ActionCamera");
            Assert.Equal(followed, cam.ObjectFollowing.name);
            Do("wait 0.1");
            if (level == "Level2")
                Assert.Equal(2.236, Vector3.Distance(cam.transform.position, cam.ObjectFollowing.transform.position), 3);
        }
    }

    [Fact]
    public void DeadPutsInTheDeadBodyInTheBodysPoseForTheActionCameraAndBothGo()
    {
        Start("Level1");
        // The Dead message spawns TargetDead posed with its head at (0, 1.7, 0), for the camera to
        // look at. Target is gone within 0.1 seconds and the body within 5.
        Find("Target").SendMessage("Dead", 0);
        GameObject body = Find("TargetDead(Clone)");
        Assert.Equal(new Vector3(0, 1.7f, 0), body.transform.FindChild("Head").localPosition);
        Assert.Same(body, Get<AS_ActionCamera>("AS_ActionCamera").ObjectLookAt);
        Do("wait 0.1");
        Assert.DoesNotContain(Engine.Objects(), g => g.name == "Target");
        Assert.Same(body, body.GetComponent<AS_RagdollReplace>().LootAtObject);
        Do("wait 5");
        Assert.False(body);
    }
}
