/*
 * Tests level obstacles by driving each behaviour directly: collisions and trigger entries are
 * delivered with SendMessage instead of real physics, and Engine.Frame and Engine.Frames advance
 * time so that fades, timers and delays can be checked frame by frame. The frame counts imply 60
 * frames per second, for example 30 frames of rotation at 500 degrees per second giving 250
 * degrees. Each test builds its parts with Part and Obj from GameTest, wires their public fields,
 * and then asserts on sprites, alpha values, active flags and whether a component has been
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 9: the parts that levels are built from, hit by balls that the host delivers.
/// </summary>
public class ObstacleTests : GameTest
{
    /// <summary>
    /// Speed becomes the x of the relative velocity, so a low value such as 4 can stand for a hit
    /// too slow to count.
    /// </summary>
    private static void Hit(Component target, string tag = "Ball", float speed = 10)
        => target.SendMessage("OnCollisionEnter2D", new Collision2D(Obj("Hit by", tag: tag), new Vector2(speed, 0)));

    /// <summary>
    /// The trigger passes a CircleCollider2D from a fresh object tagged Ball, as a ball entering
    /// would.
    /// </summary>
    private static void Enter(Component target)
        => target.SendMessage("OnTriggerEnter2D", Obj("Ball", tag: "Ball").AddComponent<CircleCollider2D>());

    [Fact]
    public void SwitchesFadeTheirBarOutOrInOnABallHit()
    {
        var butt = Part<Butt>(typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer));
        butt._Palka = Obj("Bar");
        butt._Palka.AddComponent<SpriteRenderer>();
        butt.ButtGreen = new Sprite();
        var coll = Part<ButtColl>(typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer));
        coll._Palka = Obj("Wall", active: false);
        coll._Palka.AddComponent<SpriteRenderer>();
        coll._Palka.AddComponent<BoxCollider2D>().enabled = false;
        // One frame first lets both switches start before they are hit.
        Engine.Frame();
        Hit(butt);
        Hit(coll);
        Assert.Same(butt.ButtGreen, butt.GetComponent<SpriteRenderer>().sprite);
        Assert.True(coll._Palka.activeSelf);
        // After 30 frames both fades are half done: Butt's bar drops below 0.6 alpha while
        // ButtColl's wall rises above 0.4 and keeps its collider off until the fade ends.
        Engine.Frames(30);
        Assert.True(butt._Palka.GetComponent<SpriteRenderer>().color.a < 0.6f);
        Assert.True(coll._Palka.GetComponent<SpriteRenderer>().color.a > 0.4f);
        Assert.False(coll._Palka.GetComponent<BoxCollider2D>().enabled);

        Engine.Frames(40);
        Assert.False(butt._Palka.activeSelf);
        // Unity's overloaded == reports a destroyed component as null, so this checks that the
        // switch removed itself.
        Assert.True(butt == null);
        Assert.True(coll._Palka.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void DestructibleTakesThreeFastHitsAndBodiesWakeOnTheirHit()
    {
        var wall = Part<Destructible>(typeof(SpriteRenderer));
        var heavy = Part<AddRigidBody>(typeof(Rigidbody2D));
        heavy.GetComponent<Rigidbody2D>().gravityScale = 0;
        var late = Part<AddRigidBody1>(typeof(Rigidbody2D));
        late.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        Engine.Frame();
        // At speed 4 the hit is expected not to count, so two fast hits leave alpha at 0.3 and
        // only the third fast hit destroys the wall.
        Hit(wall, speed: 4);
        Hit(wall);
        Hit(wall);
        Engine.Frame();
        Assert.Equal(0.3f, wall.GetComponent<SpriteRenderer>().color.a, 4);
        Hit(wall);
        Engine.Frame();
        Assert.True(wall == null);

        // An Untagged hitter must leave gravity at 0; only a Ball hit turns gravity on.
        Hit(heavy, "Untagged");
        Assert.Equal(0, heavy.GetComponent<Rigidbody2D>().gravityScale);
        Hit(heavy);
        Assert.Equal(1, heavy.GetComponent<Rigidbody2D>().gravityScale);
        Hit(late);
        // The static body must still be static 17 frames after the hit and dynamic by frame 19.
        Engine.Frames(17);
        Assert.Equal(RigidbodyType2D.Static, late.GetComponent<Rigidbody2D>().bodyType);
        Engine.Frames(2);
        Assert.Equal(RigidbodyType2D.Dynamic, late.GetComponent<Rigidbody2D>().bodyType);
    }

    [Fact]
    public void TriggersActOnTheFirstBallOnly()
    {
        var remover = Part<EnterDestroy>();
        remover.Object = Obj("Door");
        var shower = Part<EnterTrue>();
        shower.Object = Obj("Bridge", active: false);
        var touch = Part<DestroyInTouch>();
        var timed = Part<Destroy>();
        timed.DestroyTime = 1;
        Enter(remover);
        Enter(shower);
        Engine.Frame();
        Assert.True(remover.Object == null);
        // Both triggers remove themselves after acting, which is what keeps a second ball from
        // triggering them.
        Assert.True(remover == null && shower == null);
        Assert.True(shower.Object.activeSelf);
        Assert.True(touch != null);

        // DestroyInTouch survives the trigger entry and is removed only once Fire1 is held.
        Engine.Hold("Fire1", true);
        Engine.Frame();
        Assert.True(touch == null);
        // Counting from creation, the one-second timer has run 60 frames here and is still alive;
        // two more frames must destroy it.
        Engine.Frames(58);
        Assert.True(timed != null);
        Engine.Frames(2);
        Assert.True(timed == null);
    }

    [Fact]
    public void RotationSlowsForABallAndTurnsBackEveryEightSeconds()
    {
        var rotate = Part<Rotate>();
        rotate.Speed = 500;
        var stop = Part<StopRotate>();
        stop.Rotate = rotate;
        var clock = Part<TimeText>(typeof(TextMesh), typeof(MeshRenderer));
        clock.Rotate = rotate;
        Engine.Frames(30);
        Assert.Equal(250, rotate.transform.eulerAngles.z, 1);
        Assert.Equal("7", clock.GetComponent<TextMesh>().text);

        // This brings the total to 481 frames, just past 8 seconds, so the speed has flipped from
        // 500 to -500.
        Engine.Frames(451);
        Assert.Equal(-500, rotate.Speed);
        Enter(stop);
        Assert.Equal(20, rotate.Speed);
    }

    [Fact]
    public void ChainsHandOverAfterTheirTimeAndTheCountdownShowsItsObject()
    {
        var trap = Part<OneTrap>();
        trap.NextTrap = Obj("Next trap", active: false);
        // The coin is created inactive and switched on only after NextCoin is set, so its enabling
        // sees the field.
        var coin = Obj("Coin", active: false).AddComponent<CoinEnable>();
        coin.NextCoin = Obj("Next coin", active: false);
        coin.gameObject.SetActive(true);
        // Toggling the trap off and on re-enables it after NextTrap is assigned.
        trap.gameObject.SetActive(false);
        trap.gameObject.SetActive(true);
        var count = Part<ObjTrue>(typeof(Text));
        count.Obj = Obj("Shown", active: false);
        // After 61 frames the coin has already handed over while the trap has not, and the
        // countdown reads 3.
        Engine.Frames(61);
        Assert.True(coin.NextCoin.activeSelf);
        Assert.False(coin.gameObject.activeSelf);
        Assert.False(trap.NextTrap.activeSelf);
        Assert.Equal("3", count.GetComponent<Text>().text);

        Engine.Frames(60);
        Assert.True(trap.NextTrap.activeSelf);
        Engine.Frames(180);
        Assert.True(count.Obj.activeSelf);
        Assert.True(count == null);
    }

    [Fact]
    public void SpawnerMakesAMoverAtOnceThenEveryThreeSeconds()
    {
        var mover = Engine.Prefab("Obstacle");
        mover.AddComponent<MoveDirection>();
        var spawn = Part<CoinsSpawn>();
        spawn.Obstacle_ = mover;
        spawn.transform.position = new Vector3(5, 0, 0);
        spawn.transform.rotation = Quaternion.Euler(0, 0, 90);
        Engine.Frames(2);
        // The clone is found as the Untagged object that carries MoveDirection.
        var copies = GameObject.FindGameObjectsWithTag("Untagged");
        var copy = System.Array.Find(copies, g => g.GetComponent<MoveDirection>() != null);
        float y = copy.transform.position.y;
        Assert.InRange(y, -2.4f, 2.4f);
        Engine.Frames(60);
        // Expects 61 frames of movement at 1.25 units per second: 5 + 1.25 × 61 / 60 ≈ 6.271, with
        // y unchanged.
        Assert.Equal(5 + 1.25f * 61 / 60, copy.transform.position.x, 2);
        Assert.Equal(y, copy.transform.position.y, 2);

        int before = GameObject.FindGameObjectsWithTag("Untagged").Length;
        // 120 more frames cross the 3-second mark, so exactly one more copy appears.
        Engine.Frames(120);
        Assert.Equal(before + 1, GameObject.FindGameObjectsWithTag("Untagged").Length);
    }

    [Fact]
    public void TheCameraIsPickedAtRandomAndTextsMirrorForTheSecondOne()
    {
        var seen = new System.Collections.Generic.HashSet<string>();
        // Each pass starts a new launch, and the loop stops early once both camera names are seen;
        // the test fails if 40 launches show only one.
        for (int i = 0; i < 40 && seen.Count < 2; i++)
        {
            NewLaunch();
            var scene = LoadMain();
            var angle = Part<ARMUnghi>(typeof(TextMesh), typeof(MeshRenderer));
            angle.ARM = scene.Shoot.gameObject;
            var text = Obj("Text").AddComponent<RotateText>();
            Engine.Frames(2);
            string shown = Assert.Single(GameObject.FindGameObjectsWithTag("MainCamera")).name;
            seen.Add(shown);
            // Only the camera named Main Camera (2) turns the angle readout and the text by 180
            // degrees about y.
            float turned = shown == "Main Camera (2)" ? 180 : 0;
            Assert.Equal(turned, angle.transform.eulerAngles.y);
            Assert.Equal(turned, text.transform.eulerAngles.y);
        }
        Assert.Equal(2, seen.Count);
    }
}
