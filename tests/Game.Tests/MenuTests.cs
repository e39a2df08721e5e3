/*
 * Tests the menu side of the game: the splash and hint animations, panel and language buttons, the
 * rate prompt, trading lives, the life timer, the ads screen, pause, restart, sound, exit and the
 * scene buttons. Most tests either load the main scene and click its buttons through
 * MainScene.Current, or build one script on a fresh object with Part or Button<T>. They then step
 * frames and check active states, saved values, the time scale and the active scene's name.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 1, 2, 7 and 8: splash and menu, rate prompt, lives economy, pause menu and scene buttons.
/// </summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Adds a Button, so Click can reach onClick, and an AudioSource, which some button scripts are
    /// wired to as their click sound.
    /// </summary>
    private static T Button<T>() where T : MonoBehaviour, new() => Part<T>(typeof(Button), typeof(AudioSource));

    [Fact]
    public void SplashBarFillsThenShowsTheGameAndAlbAndTheMenuFades()
    {
        var splash = Obj("Splash").AddComponent<ZastavkaController>();
        splash.Bar = Obj("Bar").AddComponent<Image>();
        splash.Energy = Obj("Energy");
        splash.Shoot = Obj("Shoot", active: false);
        splash.Ball = Obj("Ball", active: false);
        splash.Alb = Obj("Alb", active: false);
        var fade = Obj("Fade").AddComponent<Transparent>();
        fade.gameObject.AddComponent<Image>();
        fade.Minus = 0.25f;
        // Energy is still shown after 125 frames; on the 126th the bar is full and the game
        // objects appear, and Alb follows 25 frames later.
        Engine.Frames(125);
        Assert.True(splash.Energy.activeSelf);

        Engine.Frame();
        Assert.Equal(1, splash.Bar.fillAmount);
        Assert.False(splash.Energy.activeSelf);
        Assert.True(splash.Shoot.activeSelf && splash.Ball.activeSelf);
        Assert.False(splash.Alb.activeSelf);
        Engine.Frames(25);
        Assert.True(splash.Alb.activeSelf);

        // With Minus 0.25 the alpha drops a quarter each frame, from 1 to 0.5 after two frames;
        // within two more it reaches 0 and the fade object is destroyed.
        fade.StartTransparency = true;
        Engine.Frames(2);
        Assert.Equal(0.5f, fade._Image.color.a);
        Engine.Frames(2);
        Assert.True(fade == null);
    }

    [Fact]
    public void TouchHintShrinksTheRingThenFillsTheLineWithTheRedCircle()
    {
        var touch = Obj("Hint").AddComponent<TouchController>();
        touch.Touch = Obj("Touch");
        touch.Circle_Red = Obj("Circle_Red");
        touch.Line = Obj("Line").AddComponent<Image>();
        // After 10 frames the ring has shrunk below 3 with no red circle; by 30 the circle and
        // line show, and by 53 the scale is back at 3.
        Engine.Frames(10);
        Assert.False(touch.Circle_Red.activeSelf);
        Assert.True(touch.Touch.transform.localScale.x < 3);

        Engine.Frames(20);
        Assert.True(touch.Circle_Red.activeSelf);
        Assert.True(touch.Line.fillAmount > 0);
        Engine.Frames(23);
        Assert.Equal(3, touch.Touch_Scale);
    }

    [Fact]
    public void MenuPanelsOpenAndCloseAndOneMusicObjectOutlivesAReload()
    {
        var scene = LoadMain();
        var music = AudioGame.Instance;
        var open = Button<TrueOBJ>();
        var close = Button<FalseOBJ>();
        var select = Button<SelectLang>();
        open.OBJ = close.OBJ = Obj("Panel", active: false);
        open.AudioSource = open.GetComponent<AudioSource>();
        close.AudioSource = open.AudioSource;
        select.Select = Obj("Select");
        select.Lang = Obj("Lang", active: false);
        Engine.Frame();
        Click(open);
        Assert.True(open.OBJ.activeSelf);
        Click(close);
        Assert.False(open.OBJ.activeSelf);
        Click(select);
        Engine.Frame();
        Assert.True(select.Lang.activeSelf);
        Assert.True(select.Select == null);

        Click(scene.Restart.gameObject.AddComponent<RestartButt>());
        LoadMain();
        Assert.Same(music, AudioGame.Instance);
        Assert.True(music != null);
        // Only one AudioGame object may remain after the reload; it is looked for among the active
        // objects tagged Untagged.
        Assert.Single(Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.GetComponent<AudioGame>() != null));
    }

    [Fact]
    public void FirstLaunchShowsTheRatePromptWhoseButtonsGoBackOrToTheStore()
    {
        // Replaces the main scene with one that holds only Comment, so loading "Scene" on a first
        // launch shows just the rate prompt.
        Engine.RegisterScene("Scene", () => Obj("Prompt check").AddComponent<Comment>());
        CommButt no = null, yes = null;
        More more = null;
        Engine.RegisterScene("Comment", () =>
        {
            (no = Button<CommButt>()).NoButton = true;
            (yes = Button<CommButt>()).YesButton = true;
            more = Button<More>();
        });
        SceneManager.LoadScene("Scene");
        Engine.Frames(2);
        Assert.Equal("Comment", SceneManager.GetActiveScene().name);
        Assert.Equal(5, PlayerPrefs.GetInt("Comm"));

        Engine.Frame();
        // The two links are caught from standard output: Console.Out is swapped for a StringWriter
        // around the clicks and put back before the asserts.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Click(yes);
        Click(more);
        Console.SetOut(console);
        Assert.Contains("store/apps/details?id=", output.ToString());
        Assert.Contains("store/apps/developer?id=", output.ToString());
        Click(no);
        Engine.Frames(3);
        Assert.Equal("Scene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LivesBuyTrajectoryPointsAndSpareBallsAndARewardGivesOneLife()
    {
        SavedProgress(0, 4);
        var scene = LoadMain();
        var gc = scene.GameController;
        // From 4 lives each exchange costs one: the trajectory goes to 5 and one spare ball is
        // saved. With 0 lives neither exchange gives anything.
        Click(scene.ExchangeButt);
        Assert.Equal(3, gc.Health);
        Assert.Equal(5, gc.TrajectoryPoints);
        Click(scene.ExchangeButton);
        Assert.Equal(2, gc.Health);
        Assert.Equal(1, PlayerPrefs.GetInt("Ball_s"));

        gc.Health = 0;
        Click(scene.ExchangeButt);
        Click(scene.ExchangeButton);
        Assert.Equal(5, gc.TrajectoryPoints);
        Assert.Equal(1, scene.BallScript.Ball_s);

        gc.Health = 3;
        // The reward's life is added two frames later, not at once.
        scene.Internet.ShowReward();
        Assert.Equal(3, gc.Health);
        Engine.Frames(2);
        Assert.Equal(4, gc.Health);
    }

    [Fact]
    public void TimerCountsDownMinutesIntoLivesAndCountsTimeAway()
    {
        SavedProgress(0, 3);
        // One frame, 1/60 s, uses up the 0.01 s, so the minute rolls over to 0 : 59; 3602 frames,
        // a minute plus two, then add one life.
        PlayerPrefs.SetInt("Min", 1);
        PlayerPrefs.SetFloat("Sec", 0.01f);
        var scene = LoadMain();
        var fon = Obj("Fon").AddComponent<FonTimer>();
        fon.Timer = scene.Timer;
        fon.TimeText = Obj("Fon text").AddComponent<Text>();
        Engine.Frame();
        Assert.Equal("0 : 59", fon.TimeText.text);
        Assert.Equal(3, scene.GameController.Health);
        Engine.Frames(60 * 60 + 2);
        Assert.Equal(4, scene.GameController.Health);

        NewLaunch();
        SavedProgress(0, 3);
        // Away for 150 s, the next launch brings the lives from 3 up to 5 within two frames.
        PlayerPrefs.SetString("lastSavedTimeAndDate", DateTime.UtcNow.AddSeconds(-150).ToString());
        var gc = LoadMain().GameController;
        Engine.Frames(2);
        Assert.Equal(5, gc.Health);
    }

    [Fact]
    public void AdvertisementScreenCountsThirteenSecondsThenHides()
    {
        var screen = Obj("Ads screen", active: false);
        var timer = screen.AddComponent<AdvertismentTimer>();
        timer.TimeText = Obj("Ads time").AddComponent<Text>();
        timer.Bar = Obj("Ads bar").AddComponent<Image>();
        screen.SetActive(true);
        // 391 frames are 6.52 s of the thirteen, so the bar is at about a half and 6 is shown; 400
        // more frames pass the end and hide the screen.
        Engine.Frames(391);
        Assert.Equal(0.5f, timer.Bar.fillAmount, 2);
        Assert.Equal("6", timer.TimeText.text);
        Engine.Frames(400);
        Assert.False(screen.activeSelf);
    }

    [Fact]
    public void PauseMenuPausesAndPlayResumesAfterATenthOfASecond()
    {
        var scene = StartLevel();
        Click(scene.MenuButt);
        // Paused here means a time scale of 0.9, not 0.
        Assert.Equal(0.9f, Time.timeScale);
        Assert.True(scene.Play.gameObject.activeInHierarchy);
        Assert.False(scene.MenuButt.gameObject.activeSelf);
        Engine.Frame();

        Click(scene.Play);
        Assert.False(scene.Play.gameObject.activeInHierarchy);
        Assert.True(scene.MenuButt.gameObject.activeSelf);
        // Resuming waits a tenth of a second: the scale is still 0.9 after 5 frames and 1 after 8,
        // six frames being 0.1 s.
        Engine.Frames(5);
        Assert.Equal(0.9f, Time.timeScale);
        Engine.Frames(3);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartGoesThroughDeadOnceShootingElseReloads()
    {
        SavedProgress(1, 5);
        var scene = LoadMain();
        // Restart before Start reloads the scene and gives a new MainScene; once shooting, it
        // costs a life and shows DEAD_h1 in the same scene.
        Click(scene.MenuButt);
        Engine.Frame();
        Click(scene.Restart);
        Engine.Frame();
        Assert.NotSame(scene, MainScene.Current);

        scene = MainScene.Current;
        Engine.Frame();
        Click(scene.Start);
        Click(scene.MenuButt);
        Engine.Frame();
        Click(scene.Restart);
        Assert.Same(scene, MainScene.Current);
        Assert.Equal(4, scene.GameController.Health);
        Assert.True(scene.GameController.DEAD_h1.activeSelf);
    }

    [Fact]
    public void SoundButtonsReachTheAudioControllerAndExitEndsTheLoop()
    {
        var scene = StartLevel();
        Click(scene.MenuButt);
        Engine.Frame();
        Assert.True(scene.SoundOn.gameObject.activeSelf);
        Assert.True(scene.Exit.gameObject.activeSelf);
        Click(scene.SoundOn);
        Engine.Frame();
        Assert.True(AudioListener.pause);
        Assert.False(scene.SoundOn.gameObject.activeSelf);
        Assert.True(scene.SoundOff.gameObject.activeSelf);
        Engine.Frame();
        Click(scene.SoundOff);
        Engine.Frame();
        Assert.False(AudioListener.pause);

        Click(scene.Exit);
        Assert.True(Engine.QuitRequested);
    }

    private static string SceneLoadedBy<T>(Action<T> wire) where T : MonoBehaviour, new()
    {
        SceneManager.LoadScene("Other");
        Engine.Frame();
        var button = Button<T>();
        wire(button);
        Engine.Frame();
        Click(button);
        Engine.Frame();
        // A destroyed button is taken as the sign that a scene was loaded, and then the active
        // scene's name is returned; a button still alive gives "none".
        return button == null ? SceneManager.GetActiveScene().name : "none";
    }

    [Fact]
    public void SceneButtonsLoadTheScenesTheyName()
    {
        // An empty builder, so loading "Scene" here creates nothing.
        Engine.RegisterScene("Scene", () => { });
        Assert.Equal("Other", SceneLoadedBy<RestartButt>(b => b.Click = b.GetComponent<AudioSource>()));
        Assert.Equal("Other", SceneLoadedBy<RestartButton>(b => { }));
        Assert.Equal("Scene", SceneLoadedBy<BackButton>(b => { }));
        Assert.Equal("Scene", SceneLoadedBy<GoHomeButton>(b => b.Click = b.GetComponent<AudioSource>()));
        Assert.Equal("2 Game", SceneLoadedBy<PlayScene>(b => { b.Click = b.GetComponent<AudioSource>(); b.LevelName = "2 Game"; }));

        // Plus 0.25 brings the alpha from 0 to 1 in four frames: after three the scene is still "2
        // Game", and on the fourth "Scene" is loaded.
        var fadeIn = Obj("Fade in").AddComponent<TransparentPlus>();
        fadeIn.gameObject.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        fadeIn.Plus = 0.25f;
        Engine.Frames(3);
        Assert.Equal("2 Game", SceneManager.GetActiveScene().name);
        Engine.Frame();
        Assert.Equal("Scene", SceneManager.GetActiveScene().name);
    }
}
