/*
 * Tests the shooting arm, spare balls, trajectory points and the arm's angle readout inside a
 * loaded level, using held input, clicks and PlayerPrefs counters. Each test reads the live scene
 * objects that StartLevel or LoadMain returns.
 */
using UnityEngine;
using Xunit;

public class ShootTests : GameTest
{
    [Fact]
    public void HoldingFire1ChargesAndLettingGoFiresOneBallAlongTheArm()
    {
        var scene = StartLevel();
        // At -50 degrees the arm's up vector is about (0.766, 0.643), so the shot must go right
        // with the same x to y ratio.
        scene.Shoot.transform.rotation = Quaternion.Euler(0, 0, -50);
        int before = scene.Shoot.ShootingPoints;
        Engine.Hold("Fire1", true);
        // Holding Fire1 for 50 frames raises Speed to 350, and no ball exists before release.
        Engine.Frames(50);
        Assert.Equal(350, scene.Shoot.Speed);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));

        Engine.Hold("Fire1", false);
        Engine.Frame();
        var ball = Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
        var velocity = ball.GetComponent<Rigidbody2D>().velocity;
        var up = scene.Shoot.transform.up;
        Assert.True(velocity.x > 0);
        Assert.Equal(up.x / up.y, velocity.x / velocity.y, 4);
        Assert.Equal(before - 1, scene.Shoot.ShootingPoints);
        // Firing costs one shooting point and resets Speed to 200.
        Assert.Equal(200, scene.Shoot.Speed);
    }

    [Fact]
    public void ASpareBallGivesOneMoreShotAndAMarkerUntilNoneAreLeft()
    {
        var scene = StartLevel();
        Click(scene.BallScript);
        // A click briefly slows time to 0.9 and adds one shot; by 8 frames later time runs at 1
        // again.
        Assert.Equal(0.9f, Time.timeScale);
        Assert.Equal(4, scene.Shoot.ShootingPoints);
        Assert.Equal(1, PlayerPrefs.GetInt("Ball_s"));
        Assert.False(scene.FailSound.isPlaying);
        Engine.Frames(8);
        Assert.Equal(1, Time.timeScale);
        var marker = System.Array.Find(GameObject.FindGameObjectsWithTag("Untagged"), g => g.GetComponent<BallsPlusUnu>() != null);
        Assert.Same(scene.BallScript.Lok_Spawn_Balls.transform, marker.transform.parent);

        Click(scene.BallScript);
        Assert.False(scene.FailSound.isPlaying);
        // The third click finds no spare ball left, plays the fail sound and tints the button's
        // image.
        Click(scene.BallScript);
        Assert.True(scene.FailSound.isPlaying);
        Engine.Frame();
        Assert.Equal(5, scene.Shoot.ShootingPoints);
        Assert.True(scene.BallScript.GetComponent<UnityEngine.UI.Image>().color.g < 1);
    }

    [Fact]
    public void FirstLaunchGivesFiveTrajectoryPointsAndAClickSpendsOne()
    {
        var scene = LoadMain();
        Assert.Equal(5, scene.GameController.TrajectoryPoints);
        // Spending a point stores 4 in PlayerPrefs and hides the button.
        Click(scene.Trajectory);
        Assert.Equal(4, PlayerPrefs.GetInt("TrajectoryPoints"));
        Assert.False(scene.Trajectory.gameObject.activeSelf);
    }

    [Fact]
    public void TheArmHeldAt50DegreesShows310AndABallMovesToItsPath()
    {
        var scene = StartLevel();
        // AnimFalse disables the arm's Animator, so the animation cannot overwrite the arm's
        // angle.
        scene.Shoot.gameObject.AddComponent<AnimFalse>().ARM = scene.Shoot.gameObject;
        var angle = Part<ARMUnghi>(typeof(TextMesh), typeof(MeshRenderer));
        angle.ARM = scene.Shoot.gameObject;
        var ball = Obj("Ball").AddComponent<Ball>();
        ball.Shoot = scene.Shoot;
        ball.Path = Obj("Path").transform;
        ball.Path.position = new Vector3(0, -10, 0);
        Engine.Frames(2);
        Assert.False(scene.Shoot.GetComponent<Animator>().enabled);
        Assert.Equal("310", angle.GetComponent<TextMesh>().text);
        Assert.Equal(100, angle.GetComponent<MeshRenderer>().sortingOrder);
        // After two frames the ball has moved toward the path at y = -10 and sits near -6.667; two
        // frames later it is destroyed.
        Assert.Equal(-200f / 30, ball.transform.position.y, 3);

        Engine.Frames(2);
        Assert.True(ball == null);
    }
}
