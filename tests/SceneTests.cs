/*
 * Runs every registered scene through Program.Main with scripted console input, and checks the
 * text that "show" prints for GUI elements and settings.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : Play
{
    [Fact]
    public void EverySceneLoadsFromTheCommandLineAndByLoadAndShowPrintsItsScreen()
    {
        // The Loading scene forwards to leveltoLoad, which is why its printed scene name is
        // expected to be Menu.
        Loading.leveltoLoad = "Menu";
        foreach (string scene in Engine.Scenes.Keys.ToList())
        {
            Console.SetIn(new StringReader("show\nload " + scene + "\nshow\nfly away\n"));
            Program.Main(new[] { scene });
            // There are two "show" commands, so exactly two "scene <name>," lines are expected.
            Assert.Equal(2, Output.Split("scene " + (scene == "Loading" ? "Menu" : scene) + ",").Length - 1);
            Clear();
        }
        Program.Main(new[] { "Level1" });
        Do("show");
        Assert.Contains("GUITexture StartGame (x:352, y:40, width:96, height:96)", Output);
        Assert.Contains("GUIText TaskTitle: Restaurant Attacked", Output);
        Do("load Settings", "show", "fly away");
        Assert.Contains("GUITexture Sound (x:352, y:600, width:96, height:96) RGBA(0.5, 0.5, 0.5, 1.0) SoundOn", Output);
        Assert.Contains("Sound=On", Output);
        Assert.Contains("unknown: fly away", Output);
    }
}
