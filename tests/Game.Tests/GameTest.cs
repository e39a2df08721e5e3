using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the stand-in engine afresh, with no saved values and the game's statics as on
/// a new start.
/// </summary>
public abstract class GameTest
{
    protected GameTest() => NewLaunch();

    protected static void NewLaunch()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameController.Level = 0;
        GameController.Dead_Point_s = 0;
        StartButton.Start_in_Start = false;
        AudioController.AudioControll = 0;
        typeof(Timer).GetField("Prviy_Vhod", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        MainScene.Register();
    }

    /// <summary>
    /// Saved values of a later launch, with a minute's countdown that gives no life for 30 s.
    /// </summary>
    protected static void SavedProgress(int maxLevel, int health)
    {
        PlayerPrefs.SetInt("MaxLevel", maxLevel);
        PlayerPrefs.SetInt("Health", health);
        PlayerPrefs.SetInt("Prim_Whod", 1);
        PlayerPrefs.SetInt("PerviyZahod", 5);
        PlayerPrefs.SetFloat("Sec", 30);
    }

    protected static MainScene LoadMain()
    {
        SceneManager.LoadScene("Scene");
        Engine.Frame();
        Engine.Frame();
        return MainScene.Current;
    }

    /// <summary>
    /// Loads "Scene", clicks Start and runs the frames that start the level.
    /// </summary>
    protected static MainScene StartLevel()
    {
        var scene = LoadMain();
        Click(scene.Start);
        Engine.Frames(2);
        return scene;
    }

    protected static void Click(Component button) => button.GetComponent<Button>().onClick.Invoke();

    protected static GameObject Obj(string name = "Object", bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// An object holding the part T and the components that it needs.
    /// </summary>
    protected static T Part<T>(params System.Type[] with) where T : MonoBehaviour, new()
    {
        var g = Obj(typeof(T).Name);
        foreach (var type in with) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);
        return g.AddComponent<T>();
    }

    protected static GameObject Fire(int frames = 50)
    {
        Engine.Hold("Fire1", true);
        Engine.Frames(frames);
        Engine.Hold("Fire1", false);
        Engine.Frame();
        var balls = GameObject.FindGameObjectsWithTag("Ball");
        return balls[balls.Length - 1];
    }
}
