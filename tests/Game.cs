using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through player/ as `dotnet run` does, each test from fresh saved data and the
// statics that a new start has. Frames run without sleeping.
static class Game
{
    public static StringWriter Output;

    public static void Start(string platform = null)
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "onigiri-" + Guid.NewGuid()));
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", platform);
        Restart();
    }

    static Dictionary<FieldInfo, object> initial;

    // A new start on the same saved data: every static as the first start had it.
    public static void Restart()
    {
        if (initial == null) {
            initial = typeof(Program).Assembly.GetTypes()
                .Where(t => !t.IsDefined(typeof(CompilerGeneratedAttribute)) && !t.IsGenericTypeDefinition)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly)
                .ToDictionary(f => f, f => Fresh(f.GetValue(null)));
        }
        foreach (var field in initial)
            field.Key.SetValue(null, Fresh(field.Value));
        Output = new StringWriter();
        Console.SetOut(Output);
        Program.Start();
    }

    // From the title to the main screen, with its first frames run.
    public static void ToMain()
    {
        Do("click Canvas/StartText");
        Run(1f);
        Loaded();
    }

    // A loaded main screen's first frame, then time for the tutorial's first text and its arrow.
    public static void Loaded()
    {
        Run(Program.FrameTime);
        Run(1f);
        Run(1f);
    }

    // From the title to the main screen after the tutorial, with this many rice balls.
    public static void ToMainGame(long count)
    {
        PlayerPrefs.SetInt("TutorialNum", 31);
        PlayerPrefs.SetString("OnigiriCount", count.ToString());
        ToMain();
    }

    static object Fresh(object value)
    {
        if (value is Array)
            return ((Array)value).Clone();
        return value is ICollection ? Activator.CreateInstance(value.GetType()) : value;
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Assert.True(Program.Command(command));
    }

    // One frame of this many seconds of the stand-in's clock.
    public static void Run(float seconds)
    {
        Engine.Frame(seconds);
    }

    public static T Get<T>(string path)
    {
        GameObject found = Program.Find(path);
        return found == null ? default(T) : found.GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<Text>(path).text;
    }

    public static bool Exists(string name)
    {
        return GameObject.Find(name) != null;
    }

    // Moves a slot's start back, as if that many seconds had passed.
    public static void Elapse(int slot, int seconds)
    {
        GameMainController._baseTimes[slot] -= seconds;
        Run(0.1f);
    }
}
