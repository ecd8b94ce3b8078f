/*
 * Runs two levels and lets simulated time pass with Do("wait …"), checking how an explosion and
 * its smoke change and are later destroyed, and how far a traffic object moves before it is
 * removed.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : Play
{
    [Fact]
    public void TheExplosionDimsFadesTurnsOnlyAboutUpThenLeavesSmokeThatGoesInTurn()
    {
        Start("Level3");
        Get<Hit_Bomb>("Bomb").SendMessage("SelfExplode");
        Assert.Equal("Hit him before he exploded", Msg);
        Assert.Equal(2, Anim("Civilian"));
        GameObject blast = Find("Explosion");
        Do("wait 0.5");
        Assert.InRange(blast.light.intensity, 1.7f, 1.8f);
        Assert.InRange(blast.renderer.material.GetColor("_TintColor").a, -0.05f, 0.05f);
        // Rotating up and comparing it with up checks that any turn is about the vertical axis
        // only.
        Assert.True((blast.transform.rotation * Vector3.up - Vector3.up).magnitude < 1e-3f);
        Do("wait 0.6");
        // A destroyed object converts to false through Object's bool operator, so this checks the
        // explosion is gone about 1.1 seconds after it went off.
        Assert.False(blast);
        GameObject smoke = Find("Smoke(Clone)");
        Assert.Equal(new Vector3(-4.4f, 1, 25), smoke.transform.position);
        Assert.True((smoke.transform.rotation * Vector3.up - Vector3.up).magnitude < 1e-3f);
        Do("wait 5");
        Assert.False(smoke);
    }

    [Fact]
    public void TrafficMovesAtItsSpeedsAndGoesAfterItsTime()
    {
        Start("Level7");
        GameObject traffic = Find("Traffic");
        Do("wait 1");
        Assert.InRange(traffic.transform.position.x, 34.5f, 35f);
        Do("wait 19.1");
        Assert.False(traffic);
    }
}
