/*
 * Tests the two arcade modes by building their objects by hand: Arm<T> wires either arm with its
 * ball prefab, texts and game-over panel, and Arcade1 or Arcade2 adds the coins, spawner, fade and
 * start objects, either registered as the builder of "2 Game" or called directly. Each test then
 * steps the engine frame by frame, holds Fire1 to shoot, fakes hits by sending OnTriggerEnter2D
 * and checks scores, saved records, respawns and the game-over panel. Frame counts are built on 60
 * frames a second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 10 and 11: the two arcade modes of scene "2 Game".
/// </summary>
public class ArcadeTests : GameTest
{
    private TOPArm_1 arm1;
    private TOPArm_2 arm2;
    private GameObject spawner;
    private TopCoin_2 coin2;
    private Aln_2 fade;

    /// <summary>
    /// dynamic lets the same field names be set on TOPArm_1 or TOPArm_2 without a shared type; a
    /// field that T lacks fails only when its line runs, with a RuntimeBinderException.
    /// </summary>
    private static dynamic Arm<T>() where T : MonoBehaviour, new()
    {
        var g = Obj("ARM", tag: "ARM");
        g.AddComponent<Animator>();
        g.AddComponent<AudioSource>();
        dynamic arm = g.AddComponent<T>();
        arm.enabled = false;
        // The prefab itself must not count as a live "Ball": the Single check after the first shot
        // relies on FindGameObjectsWithTag skipping it.
        var bullet = Engine.Prefab("Ball");
        bullet.tag = "Ball";
        bullet.AddComponent<CircleCollider2D>();
        arm.Bullet = bullet.AddComponent<Rigidbody2D>();
        arm.Spawn = Obj("Spawn");
        arm.Bar = Obj("Bar").AddComponent<Image>();
        arm.ShootingPointsText = Obj("Balls").AddComponent<Text>();
        arm.SpeedText = Obj("Speed").AddComponent<Text>();
        arm.ScoreText = Obj("Score").AddComponent<Text>();
        arm.RecordText = Obj("Record").AddComponent<Text>();
        arm.ScoreMesh = Obj("Score mesh").AddComponent<TextMesh>();
        arm.TopDead = Obj("TopDead", active: false);
        var ads = Obj("Ads", active: false).AddComponent<AdvertismentTimer>();
        ads.TimeText = Obj("Ads time").AddComponent<Text>();
        ads.Bar = Obj("Ads bar").AddComponent<Image>();
        arm.TopDead.AddComponent<TopDead>().andAds = ads.gameObject;
        arm.ShootingPoints = 1;
        return arm;
    }

    private void Arcade1()
    {
        arm1 = Arm<TOPArm_1>();
        var coin = Engine.Prefab("TOPCoin");
        coin.tag = "TOPCoin";
        coin.AddComponent<SpriteRenderer>();
        coin.AddComponent<CircleCollider2D>();
        var top = coin.AddComponent<TOPCoin_1>();
        top.Explosion = Engine.Prefab("Explosion");
        top.TOPArm_1 = arm1;
        top.TOPCoin = coin;
        spawner = Obj("Spawner", active: false);
        var spawn = spawner.AddComponent<TOP_Spawn>();
        spawn.Obstacle = coin;
        spawn.Time = 5;
        var start = Obj("Start").AddComponent<StartGame>();
        start.Spawn = spawner;
        start.ARM = arm1.gameObject;
        start.Click = start.gameObject.AddComponent<AudioSource>();
        start.Camers = new[] { Obj("Main Camera", tag: "MainCamera"), Obj("Main Camera (2)", tag: "MainCamera") };
    }

    private void Arcade2()
    {
        arm2 = Arm<TOPArm_2>();
        coin2 = Obj("Coin").AddComponent<TopCoin_2>();
        coin2.gameObject.AddComponent<SpriteRenderer>();
        coin2.gameObject.AddComponent<CircleCollider2D>();
        coin2.gameObject.AddComponent<AudioSource>();
        coin2.TOPArm_2 = arm2;
        coin2.TopBaza = Obj("TopBaza");
        coin2.Camers = new[] { Obj("Main Camera", tag: "MainCamera"), Obj("Main Camera (2)", tag: "MainCamera") };
        fade = Obj("Aln").AddComponent<Aln_2>();
        fade.gameObject.AddComponent<Image>();
        coin2.Aln_2 = fade;
        var start = Obj("Start").AddComponent<StartGame_2>();
        start.ARM = arm2.gameObject;
        start.Click = start.gameObject.AddComponent<AudioSource>();
        start.Coin = coin2.gameObject;
    }

    /// <summary>
    /// A press of Fire1 for one frame and a release for one, without looking up a ball as Fire
    /// does; the start tests run it before checking that the arm is on.
    /// </summary>
    private static void Release()
    {
        Engine.Hold("Fire1", true);
        Engine.Frame();
        Engine.Hold("Fire1", false);
        Engine.Frame();
    }

    private static GameObject[] TopCoins() => GameObject.FindGameObjectsWithTag("TOPCoin");

    [Fact]
    public void ToRecordStartsTheFirstModeWhereEachPressFiresAndAHitScores()
    {
        Engine.RegisterScene("2 Game", Arcade1);
        var scene = LoadMain();
        // Set away from 1 so the next assert shows that ToRecord puts the time scale back to 1.
        Time.timeScale = 0.9f;
        Click(scene.ToRecord);
        Assert.Equal(1, Time.timeScale);
        Engine.Frames(2);
        Assert.Equal("2 Game", SceneManager.GetActiveScene().name);
        Release();
        Assert.Single(GameObject.FindGameObjectsWithTag("MainCamera"));
        Assert.True(arm1.enabled && spawner.activeSelf);
        var coin = Assert.Single(TopCoins());

        var ball = Fire(10);
        Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
        Assert.Equal(12, ball.GetComponent<Rigidbody2D>().velocity.y, 3);
        // No physics runs: a hit is faked by sending OnTriggerEnter2D to the coin with the ball's
        // collider, and the asserts follow one frame later.
        coin.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
        Engine.Frame();
        Assert.Equal(1, arm1.Score);
        Assert.Equal(1, arm1.ShootingPoints);
        Assert.Equal(1, PlayerPrefs.GetInt("Top_1_Record"));
        Assert.Empty(TopCoins());
        Engine.Frames(290);
        Assert.Single(TopCoins());
    }

    [Fact]
    public void CoinsLeftOrSentAwayCostOnePointOnceAndTheGameEndsFourSecondsAfterTheLastBall()
    {
        Arcade1();
        arm1.enabled = true;
        arm1.Score = 2;
        // A long spawn time keeps new coins out of the windows measured below.
        spawner.GetComponent<TOP_Spawn>().Time = 100;
        spawner.SetActive(true);
        var trigger = Obj("Trigger").AddComponent<Trigger_1>();
        Engine.Frame();
        trigger.SendMessage("OnTriggerEnter2D", TopCoins()[0].GetComponent<Collider2D>());
        Engine.Frames(40);
        Assert.Equal(1, arm1.Score);
        Assert.Empty(TopCoins());

        spawner.SetActive(false);
        spawner.SetActive(true);
        // 11 * 60 - 2 frames fall two frames short of eleven seconds and the next 4 pass it, and
        // in that window the point goes, 1 becoming 0. The second round below shows that 0 is not
        // taken lower.
        Engine.Frames(11 * 60 - 2);
        Assert.Equal(1, arm1.Score);
        Engine.Frames(4);
        Assert.Equal(0, arm1.Score);
        spawner.SetActive(false);
        spawner.SetActive(true);
        Engine.Frames(11 * 60 + 2);
        Assert.Equal(0, arm1.Score);

        Fire(10);
        // Fire(10) takes 11 frames and the last ball leaves on the release; 228 frames later the
        // game goes on, and within 4 more it is over, about four seconds on.
        Engine.Frames(228);
        Assert.False(arm1.TopDead.activeSelf);
        Engine.Frames(4);
        Assert.True(arm1.GameOver && arm1.TopDead.activeSelf);
        Assert.True(arm1.TopDead.GetComponent<TopDead>().andAds.activeSelf);
    }

    [Fact]
    public void SecondModeChargesShotsAndTheHitCoinComesBackElsewhere()
    {
        Engine.RegisterScene("2 Game", Arcade2);
        SceneManager.LoadScene("2 Game");
        Engine.Frames(5);
        Assert.Equal(1, fade.Transparency);
        Engine.Frames(4);
        Assert.True(fade.Transparency < 1);
        Release();
        Assert.True(arm2.enabled);
        Assert.InRange(coin2.TopBaza.transform.position.x, -39.024f, -30.94f);

        var ball = Fire(50);
        Assert.Equal(7, ball.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.Equal(200, arm2.Speed);
        coin2.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
        Assert.Equal(1, arm2.Score);
        Assert.Equal(1, arm2.ShootingPoints);
        // A hit hides the coin and turns off its collider instead of destroying it; 125 frames
        // later both are back and the base has moved.
        Assert.False(coin2.GetComponent<SpriteRenderer>().enabled || coin2.GetComponent<CircleCollider2D>().enabled);
        var baza = coin2.TopBaza.transform.position;
        Engine.Frames(125);
        Assert.Equal(1, PlayerPrefs.GetInt("Top_2_Record"));
        Assert.True(coin2.GetComponent<SpriteRenderer>().enabled && coin2.GetComponent<CircleCollider2D>().enabled);
        Assert.NotEqual(baza.x, coin2.TopBaza.transform.position.x);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
        Assert.Single(GameObject.FindGameObjectsWithTag("MainCamera"));
        // == is used, not Assert.Null, because only the engine's overloaded == reports a destroyed
        // object as null; the reference itself is still set.
        Assert.True(fade == null);

        Fire(10);
        Engine.Frames(245);
        Assert.True(arm2.TopDead.activeSelf);
    }

    [Fact]
    public void ArcadeBallsMoveToTheirPathAtTheArmsSpeed()
    {
        Arcade1();
        Arcade2();
        arm1.enabled = arm2.enabled = true;
        var path = Obj("Path").transform;
        path.position = new Vector3(0, -20, 0);
        var ball1 = Obj("Ball 1").AddComponent<TopBall_1>();
        var ball2 = Obj("Ball 2").AddComponent<TopBall_2>();
        ball1.Path = ball2.Path = path;
        ball1.TOPArm_1 = arm1;
        ball2.TOPArm_2 = arm2;
        Engine.Frame();
        // One frame moves ball 1 from 0 to -10, half way to the path at -20, so it reaches the
        // path on the next frame and is gone by the last assert.
        Assert.Equal(-10, ball1.transform.position.y, 3);
        // -200f / 60 is one frame's step at 200 units a second.
        Assert.Equal(-200f / 60, ball2.transform.position.y, 3);
        Engine.Frames(2);
        Assert.True(ball1 == null);
    }
}
