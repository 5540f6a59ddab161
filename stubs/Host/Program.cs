// Stand-in for the engine's player: loads the main menu (scene 0) built in Scenes.cs, then reads typed
// commands, one a line, and runs frames of 1/60 s. What a player would see and hear is printed.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    const string Usage = "commands: wait S | click [NAME] | hold space|up|mouse S | look | quit";

    // Options: --prefs FILE (PlayerPrefs), --url ADDRESS (the page the game is served from), --nick NAME (id.net).
    public static void Main(string[] args)
    {
        Start(args);
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
    }

    public static void Start(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs") PlayerPrefs.path = args[i + 1];
            else if (args[i] == "--url") Application.absoluteURL = args[i + 1];
            else if (args[i] == "--nick") Idnet.I.Nickname = args[i + 1];
        }
        Engine.scenes = new Action[] { Scenes.Menu, Scenes.Game };
        Engine.Load(0);
    }

    // Runs one command; false when the player quits.
    public static bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                case "wait": Frames(words[1]); break;
                case "click": Click(string.Join(" ", words.Skip(1))); break;
                case "hold": Hold(words[1], words[2]); break;
                case "look": Look(); break;
                default: Console.WriteLine(Usage); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { Console.WriteLine(Usage); }
        return true;
    }

    static void Frames(string seconds)
    {
        // A wait counts frames, not game time: wait 0.5 runs Round(0.5 × 60) = 30 Steps, and at
        // time scale 0 those frames run while Time.time stands still.
        for (int n = (int)Math.Round(float.Parse(seconds) * 60f); n > 0; n--) Engine.Step();
    }

    static readonly Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);

    // Moves the mouse over the object (one on the screen, where several share the name), presses and releases.
    static void Click(string name)
    {
        Input.mousePosition = centre;
        if (name != "")
        {
            var places = Engine.Active().Where(g => g.name == name).Select(g => ToScreen(g.transform.position)).ToList();
            if (places.Count == 0) { Console.WriteLine("no active object " + name); return; }
            // Where several objects share the name, the first on screen in Active() order wins; an
            // off-screen one is used only when none is visible.
            Input.mousePosition = places.FirstOrDefault(p => p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height, places[0]);
        }
        // Press and release take one frame each, so OnMouseDown and OnMouseUp arrive in two
        // successive frames.
        Input.mouseHeld = true;
        Engine.Step();
        Input.mouseHeld = false;
        Engine.Step();
    }

    static Vector3 ToScreen(Vector3 p)
    {
        var camera = Camera.main;
        var c = camera.transform.position;
        float h = camera.orthographicSize, w = h * Screen.width / Screen.height;
        return new Vector3(((p.x - c.x) / w + 1f) / 2f * Screen.width, ((p.y - c.y) / h + 1f) / 2f * Screen.height, 0f);
    }

    static void Hold(string key, string seconds)
    {
        if (key == "mouse") { Input.mousePosition = centre; Input.mouseHeld = true; }
        else if (key == "space" || key == "up") Input.keysHeld.Add(key == "space" ? KeyCode.Space : KeyCode.UpArrow);
        else throw new FormatException();
        Frames(seconds);
        Input.mouseHeld = false;
        Input.keysHeld.Clear();
        Engine.Step();
    }

    static void Look()
    {
        Console.WriteLine("scene " + Engine.loadedScene + ", time scale " + Time.timeScale.ToString("0.##"));
        foreach (var g in Engine.Active())
        {
            int depth = 1;
            for (var t = g.transform.parent; t is not null; t = t.parent) depth++;
            var line = new string(' ', 2 * depth) + g.name + " " + g.transform.position;
            var sprite = g.GetComponent<SpriteRenderer>();
            if (sprite is not null && sprite.sprite is not null) line += sprite.enabled ? " sprite=" + sprite.sprite.name : " hidden";
            var text = g.GetComponent<TextMesh>();
            if (text is not null) line += " text=\"" + text.text + "\"";
            var animator = g.GetComponent<Animator>();
            if (animator is not null && animator.triggers.Count > 0) line += " anim=" + animator.triggers.Last();
            Console.WriteLine(line);
        }
    }
}
