using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part, on the stand-in: loads scene "Scene", clicks Start, shoots the level's coins,
/// clicks Next on the win panel shown and plays the next level, printing what the game's texts show.
/// Saved values go to PlayerPrefs.txt, so a second run goes on from the saved level.
/// </summary>
public static class Program
{
    public static void Main()
    {
        MainScene.Register();
        SceneManager.LoadScene("Scene");
        Engine.Frames(3);
        Show("menu");
        Click(MainScene.Current.Start);
        Engine.Frames(3);
        PlayLevel();
        Click(MainScene.Current.GameController.WyN_lvl1.activeSelf ? MainScene.Current.NextLevel : MainScene.Current.Next);
        Engine.Frames(20);
        Show("next level after the reload");
        PlayLevel();
    }

    private static void PlayLevel()
    {
        var scene = MainScene.Current;
        Show("level started");
        foreach (var coin in scene.SlotCoins[GameController.Level])
        {
            Engine.Hold("Fire1", true);
            Engine.Frames(50);
            Engine.Hold("Fire1", false);
            Engine.Frame();
            var balls = GameObject.FindGameObjectsWithTag("Ball");
            var ball = balls[balls.Length - 1];
            Show("shot at " + scene.Shoot.SpeedText.text + " with velocity " + ball.GetComponent<Rigidbody2D>().velocity);
            coin.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
            Engine.Frames(2);
            Show("coin collected");
        }
        Engine.Frames(130);
        Show(scene.GameController.WyN_lvl1.activeSelf ? "level won, next level unlocked" : "level won");
    }

    private static void Click(Component button) => button.GetComponent<Button>().onClick.Invoke();

    private static void Show(string step)
    {
        var scene = MainScene.Current;
        Console.WriteLine($"{step,-45} | {scene.Level.LevelText?.text} | balls {scene.Balls.text} | coins {scene.Coins.text} | lives {scene.Lives.text}");
    }
}
