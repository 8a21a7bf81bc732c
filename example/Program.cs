// The host's part: loads the scenes, runs the frames and passes on the taps and keys a person
// types, one command a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    const string Help = "commands: tap X Y | drag X1 Y1 X2 Y2 | back | answer N|escape | wait SECONDS | show | quit";
    static string loaded;
    static int sounds;

    public static void Main(string[] args)
    {
        Scenes.Register();
        Host.LevelLoaded += name => loaded = name;
        Host.Start(args.Length > 0 ? args[0] : "mainScene");
        Console.WriteLine(Help);
        Report();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0) continue;
            try
            {
                if (!Run(word)) break;
            }
            catch (FormatException)
            {
                Console.WriteLine(Help);
            }
            catch (IndexOutOfRangeException)
            {
                Console.WriteLine(Help);
            }
            Report();
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static bool Run(string[] word)
    {
        switch (word[0])
        {
            case "tap": Host.Tap(Number(word[1]), Number(word[2])); break;
            case "drag": Host.Drag(Number(word[1]), Number(word[2]), Number(word[3]), Number(word[4])); break;
            case "back": Host.Back(); break;
            case "answer": if (!Host.Answer(word[1])) Console.WriteLine("no message box is open"); break;
            case "wait": Host.Wait(Number(word[1])); break;
            case "show": Show(); break;
            case "quit": return false;
            default: Console.WriteLine(Help); break;
        }
        return true;
    }

    /// <summary>
    /// The sounds started since the last command, and the buttons of a scene that has just loaded.
    /// </summary>
    static void Report()
    {
        for (; sounds < Host.Sounds.Count; sounds++) Console.WriteLine("[sound] " + Host.Sounds[sounds]);
        if (loaded == null || Host.QuitRequested) return;
        Host.Step(Host.FrameTime);
        Console.WriteLine("== " + loaded + " ==");
        loaded = null;
        foreach (GameObject go in Host.Objects)
        {
            Button button = go.GetComponent<Button>();
            if (button == null) continue;
            Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  button {0} at {1:F0} {2:F0}", button.Target, p.x, p.y));
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (GameObject go in Host.Objects)
        {
            string shown = "";
            var text = go.GetComponent<TextMesh>();
            if (text != null) shown += " text \"" + text.text + "\"";
            var sprite = go.renderer as SpriteRenderer;
            if (sprite != null && sprite.sprite != null) shown += " sprite " + sprite.sprite.name;
            if (sprite != null && sprite.color.a < 1) shown += string.Format(CultureInfo.InvariantCulture, " alpha {0:F2}", sprite.color.a);
            var bar = go.GetComponent<ProgressBar>();
            if (bar != null) shown += string.Format(CultureInfo.InvariantCulture, " value {0:F2}", bar.Progress);
            var counter = go.GetComponent<SpriteCounter>();
            if (counter != null) shown += " value " + counter.Value;
            var audio = go.audio;
            if (audio != null && audio.isPlaying) shown += string.Format(CultureInfo.InvariantCulture, " playing {0} at {1:F2}", audio.clip != null ? audio.clip.name : "", audio.volume);
            Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} at {1:F0} {2:F0}{3}", go.name, p.x, p.y, shown));
        }
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  sound volume {0:F2}", AudioListener.volume));
        foreach (var pref in Host.Prefs) Console.WriteLine("  PlayerPrefs " + pref.Key + " = " + pref.Value);
    }
}
