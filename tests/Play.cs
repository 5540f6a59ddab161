using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the host's commands and reads what it printed and what the scene holds.
// The scripts keep static state, so each play starts from the statics as they were before the first,
// with its own PlayerPrefs file and a seeded Random.
public class Play
{
    static readonly List<(FieldInfo field, object value)> statics = new[] { typeof(JumpAndCollision), typeof(GameObject), typeof(Idnet.I) }
        .SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToList();

    readonly StringWriter output = new StringWriter();
    public readonly string Prefs = Path.GetTempFileName();

    public Play(string prefs = "", params string[] options)
    {
        foreach (var (field, value) in statics) field.SetValue(null, Copy(value));
        typeof(UnityEngine.Random).GetField("generator", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new System.Random(7));
        File.WriteAllText(Prefs, prefs.Replace(' ', '\n'));
        Console.SetOut(output);
        Program.Start(new[] { "--prefs", Prefs, "--nick", "tester" }.Concat(options).ToArray());
    }

    static object Copy(object value) { return value is Array a ? a.Clone() : value is ICollection ? Activator.CreateInstance(value.GetType(), value) : value; }

    // Runs the commands; returns what they printed, where no script may have thrown.
    public string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var command in commands) Program.Run(command);
        string printed = output.ToString().Substring(from);
        Assert.DoesNotContain("[exception]", printed);
        return printed;
    }

    public string Printed { get { return output.ToString(); } }
    public static int Times(string printed, string line) { return printed.Split(line).Length - 1; }
    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static Vector3 At(string name) { return Find(name).transform.position; }
    public static string Sprite(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }

    // From the menu into the game.
    public string Start() { return Run("click playBtn1", "wait 1.5", "click"); }

    // Runs the game for the given seconds, jumping (held) whenever an obstacle or hay is about to reach the hero.
    public string Survive(float seconds)
    {
        int from = output.GetStringBuilder().Length;
        for (int frame = 0; frame < seconds * 60f; frame++)
            if (ObstacleAhead()) { Run("hold space 0.6"); frame += 36; }
            else Run("wait 0.017");
        return output.ToString().Substring(from);
    }

    static bool ObstacleAhead()
    {
        var hero = Find("Tarzan");
        if (hero is null || hero.transform.position.y > -1.9f || !JumpAndCollision.jumpAllowed) return false;
        return Find("ObstaclesContainer").transform.Cast<Transform>().SelectMany(o => o.Cast<Transform>())
            .Where(part => part.tag == "Obstacle" || part.tag == "Hay")
            .Any(part => part.position.x - part.GetComponent<BoxCollider2D>().size.x / 2f - hero.transform.position.x - 0.45f is > -0.5f and < 1.8f);
    }
}
