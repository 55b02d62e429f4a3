// The scenes of example/, reset for each test and driven by the engine stand-in's frames.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Constants.isDialougeScreen = Constants.isValidPurchase = false;
        Scenes.Register();
    }

    protected static void Menu()
    {
        Engine.LoadScene(Scenes.Menu);
        Run();
    }

    // The first mission's scene at a level past the first (no information dialog).
    protected static void Gameplay(int level = 2)
    {
        LoadGameplay(level);
        Run();
    }

    // The same scene built but not yet started: its wagons' Start runs with the first frame.
    protected static void LoadGameplay(int level = 2)
    {
        Menu();
        Game_Controller.Instance.selected_Level = level;
        Engine.LoadScene(Scenes.Missions[0]);
    }

    protected static void Run(float seconds = 0.2f) { Engine.Run(seconds); }

    protected static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    protected static bool Active(string name) { return GameObject.Find(name) != null; }

    protected static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    protected static Color Tint(string name) { return GameObject.Find(name).GetComponent<Image>().color; }

    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    protected static string Log(Action action)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
