/*
 * Tests the main scene's level flow: picking and starting a level, filling every coin to win, and
 * the ways a level is lost. Each test loads "Scene" through the base class helpers, often after
 * SavedProgress sets a maximum level and lives. It then shoots with Fire, fakes hits by sending
 * OnTriggerEnter2D, steps frames and checks the GameController's fields and saved values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 3, 5 and 6: level choice and start, coins and winning, losing.
/// </summary>
public class LevelTests : GameTest
{
    [Fact]
    public void FirstLaunchGivesSpareBallsOnceAndStartPlaysLevelZero()
    {
        var scene = LoadMain();
        Assert.Equal(2, PlayerPrefs.GetInt("Ball_s"));
        Assert.Equal(1, PlayerPrefs.GetInt("Prim_Whod"));
        Assert.False(scene.Shoot.enabled);

        Time.timeScale = 0.9f;
        Click(scene.Start);
        Engine.Frames(2);
        Assert.True(scene.Shoot.enabled);
        Assert.Equal(1, Time.timeScale);
        Assert.True(scene.GameController.Slots[0].activeSelf);
        Assert.Equal(3, scene.Shoot.ShootingPoints);
        Assert.Equal("Level 0", scene.Level.GetComponent<Text>().text);

        // A second load must not give the spare balls again: with Prim_Whod already 1, Ball_s
        // stays 2.
        LoadMain();
        Assert.Equal(2, MainScene.Current.BallScript.Ball_s);
    }

    [Fact]
    public void LevelChoiceStaysWithinTheUnlockedLevelsAndTheMarkerFollowsIt()
    {
        SavedProgress(2, 5);
        var scene = LoadMain();
        var gc = scene.GameController;
        var levels = scene.Control.GetComponent<LevelController>();
        Assert.Equal(2, gc.CurrentLevel);
        gc.Add_CurrentLevel();
        Assert.Equal(2, gc.CurrentLevel);
        Engine.Frame();
        Assert.True(levels.Levels[1].activeSelf);
        Assert.False(levels.Levels[2].activeSelf);
        Assert.Same(levels.Levels[2].transform, levels.Level_Lok.transform.parent);

        // From level 2, a Down click and two Remove_CurrentLevel calls end at 0, the last step
        // being held there; Up then gives level 1, which the marker and text follow a frame later.
        Click(scene.Down);
        gc.Remove_CurrentLevel();
        gc.Remove_CurrentLevel();
        Assert.Equal(0, gc.CurrentLevel);
        Click(scene.Up);
        Engine.Frame();
        Assert.Same(levels.Levels[1].transform, levels.Level_Lok.transform.parent);
        Assert.Equal("Level 1", scene.Level.GetComponent<Text>().text);
    }

    [Fact]
    public void BallsInEveryCoinWinTheLevelAndNextStartsTheNextOne()
    {
        var scene = StartLevel();
        // Each coin gets a ball of its own from Fire; the "2 / 2" below shows that slot 0 has two
        // coins and both are filled.
        foreach (var coin in scene.SlotCoins[0]) coin.SendMessage("OnTriggerEnter2D", Fire().GetComponent<Collider2D>());
        Engine.Frame();
        Assert.Equal("2 / 2", scene.Coins.text);
        // The win screen is still hidden 101 frames after the last hit and shown by 131.
        Engine.Frames(100);
        Assert.False(scene.GameController.WyN_lvl1.activeSelf);

        Engine.Frames(30);
        Assert.Equal(1, scene.GameController.MaxLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("MaxLevel"));
        Assert.True(scene.GameController.WyN_lvl1.activeSelf);
        Assert.False(scene.GameController.WyN.activeSelf);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));

        Click(scene.NextLevel);
        Engine.Frames(10);
        Assert.Equal("Scene", SceneManager.GetActiveScene().name);
        Assert.True(MainScene.Current.Shoot.enabled);
        Assert.True(MainScene.Current.GameController.Slots[1].activeSelf);
    }

    [Fact]
    public void OutOfBallsWithNoGraceTimeLosesOneLifeThreeSecondsLater()
    {
        SavedProgress(1, 5);
        var scene = StartLevel();
        var gc = scene.GameController;
        // Three shots use up the balls, each Fire(10) taking 11 frames. A life goes between 170
        // and 190 frames after the last, about three seconds at 60 a second, and only once, as the
        // 300 more frames show.
        for (int i = 0; i < 3; i++) Fire(10);
        Engine.Frames(170);
        Assert.Equal(5, gc.Health);

        Engine.Frames(20);
        Assert.Equal(4, gc.Health);
        Assert.True(gc.DEAD_h1.activeSelf);
        Engine.Frames(300);
        Assert.Equal(4, gc.Health);
    }

    [Fact]
    public void ABallInADeadTrapLeadsToALossThreeSecondsLater()
    {
        SavedProgress(1, 5);
        var scene = StartLevel();
        var trap = Obj("Trap");
        trap.AddComponent<SpriteRenderer>();
        trap.AddComponent<AudioSource>();
        trap.AddComponent<DeadTrap>().Shoot = scene.Shoot;
        Engine.Frame();
        trap.SendMessage("OnTriggerEnter2D", Fire().GetComponent<Collider2D>());
        Engine.Frames(170);
        Assert.Equal(5, scene.GameController.Health);

        Engine.Frames(20);
        Assert.True(scene.Shoot.Dead);
        Assert.Equal(4, scene.GameController.Health);
    }

    [Fact]
    public void GraceTimeHoldsOffTheLossAndLivesStayAtThreeOrMore()
    {
        SavedProgress(1, 5);
        var scene = StartLevel();
        var gc = scene.GameController;
        var ball = Fire(10);
        Fire(10);
        Fire(10);
        var grace = Obj("Grace").AddComponent<AddDeadSec>();
        grace.Shoot = scene.Shoot;
        for (int i = 0; i < 4; i++)
        {
            // Four grace hits a second apart keep the loss away for 240 frames after the balls ran
            // out.
            grace.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
            Engine.Frames(60);
        }
        Assert.Equal(5, gc.Health);

        // Health set to 1 reads 4 a frame later.
        gc.Health = 1;
        Engine.Frame();
        Assert.Equal(4, gc.Health);
    }

    [Fact]
    public void DeadBranches()
    {
        SavedProgress(1, 5);
        var gc = StartLevel().GameController;
        gc.Health = 0;
        gc.SendMessage("Dead");
        Assert.True(gc.DEAD_lvl1.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("MaxLevel"));

        // DeadStat is set back to false before each further Dead so that the next branch is
        // checked afresh.
        gc.DeadStat = false;
        gc.MaxLevel = 2;
        gc.Health = 0;
        gc.SendMessage("Dead");
        Assert.True(gc.DEAD.activeSelf);
        Assert.Equal(2, gc.MaxLevel);

        gc.DeadStat = false;
        // With Win set, Dead changes nothing: the lives stay 5 and DEAD_h1 stays hidden.
        gc.Win = true;
        gc.Health = 5;
        gc.SendMessage("Dead");
        Assert.Equal(5, gc.Health);
        Assert.False(gc.DEAD_h1.activeSelf);
    }

    [Fact]
    public void WinningTheLastLevelKeepsMaxLevelAndLivesStopAtFive()
    {
        SavedProgress(2, 4);
        var gc = StartLevel().GameController;
        gc.SendMessage("NewSlot");
        Assert.Equal(2, gc.MaxLevel);
        Assert.True(gc.WyN.activeSelf);
        Assert.False(gc.WyN_lvl1.activeSelf);

        // Two AddHealth calls from 4 stop at 5.
        gc.SendMessage("AddHealth");
        gc.SendMessage("AddHealth");
        Assert.Equal(5, gc.Health);
    }
}
