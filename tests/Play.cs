using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh and plays the example's scenes through its commands.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Scenes.Register();
        Engine.Reset();
    }

    protected string Output => output.ToString();
    protected void Clear() => output.GetStringBuilder().Clear();
    protected static void Do(params string[] commands) => Array.ForEach(commands, Program.Run);
    /// <summary>By name, active or not.</summary>
    protected static GameObject Find(string name) => Engine.Objects().First(g => g.name == name);
    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static GameManager Manager => Get<GameManager>("GameManager");
    protected static int Anim(string name) => Get<Animator>(name).GetInteger("CurrentAnimation");
    protected static string Msg => Get<GUIText>("MFMsg").text;

    /// <summary>Loads the level and taps through its briefing, and on Level1 its help frame.</summary>
    protected static void Start(string level)
    {
        Do("load " + level, "tap StartGame");
        if (level == "Level1") Do("wait 0.5", "tap 1 1");
    }

    /// <summary>Fails the mission by the message an animation event would send, and waits for
    /// the fail screen.</summary>
    protected static void Fail(string level)
    {
        Start(level);
        Find("GameManager").SendMessage("TheyCantLookBack");
        Do("wait 0.6");
    }

    /// <summary>Shoots the target straight ahead in the head.</summary>
    protected static void HeadShot(string level)
    {
        Start(level);
        Do("tap Shoot");
        Until(() => Manager.LevelCompleted);
    }

    protected static void Until(Func<bool> done)
    {
        for (int i = 0; i < 900 && !done(); i++) Engine.Step();
        Assert.True(done());
    }
}
