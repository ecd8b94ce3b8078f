// The example program: loads a scene (Level1 when none is named), then runs the commands read
// from standard input, one a line, in frames of 1/30 s.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Run("load " + (args.Length > 0 ? args[0] : "Level1"));
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>One command: tap X Y, tap NAME, key KEY, look DX DY, wait SECONDS, load SCENE, show.</summary>
    public static void Run(string line)
    {
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        float a = 0, b = 0;
        bool numbers = w.Length > 1 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out a)
            && (w.Length < 3 || float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out b));
        switch (w[0])
        {
            case "tap" when w.Length == 3 && numbers: Engine.Tap(a, b); return;
            case "tap" when w.Length == 2:
                GUITexture button = Engine.Objects().Select(g => g.guiTexture).FirstOrDefault(t => t && t.name == w[1]);
                if (!button) break;
                Rect r = button.GetScreenRect();
                Engine.Tap(r.x + r.width / 2, r.y + r.height / 2);
                return;
            case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key) && key != KeyCode.None: Engine.Key(key); return;
            case "look" when w.Length == 3 && numbers: Engine.Look(a, b); return;
            case "wait" when w.Length == 2 && numbers: Engine.Run(a); return;
            case "load" when w.Length == 2:
                if (Engine.Load(w[1])) Engine.Step();
                return;
            case "show" when w.Length == 1: Show(); return;
        }
        Console.WriteLine("unknown: " + line);
    }

    /// <summary>The scene, the time scale, what the screen holds and the saved settings.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        foreach (GameObject g in Engine.Objects().Where(g => g.activeInHierarchy))
        {
            if (g.guiTexture && g.guiTexture.enabled)
                Console.WriteLine("  GUITexture " + g.name + " " + g.guiTexture.GetScreenRect() + " " + g.guiTexture.color
                    + (g.guiTexture.texture ? " " + g.guiTexture.texture.name : ""));
            if (g.guiText)
                Console.WriteLine("  GUIText " + g.name + ": " + g.guiText.text.Replace("\n", " / "));
        }
        Console.WriteLine("  PlayerPrefs: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
    }
}
