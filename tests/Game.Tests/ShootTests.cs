using UnityEngine;
using Xunit;

public class ShootTests : GameTest
{
    [Fact]
    public void HoldingFire1ChargesAndLettingGoFiresOneBallAlongTheArm()
    {
        var scene = StartLevel();
        scene.Shoot.transform.rotation = Quaternion.Euler(0, 0, -50);
        int before = scene.Shoot.ShootingPoints;
        Engine.Hold("Fire1", true);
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
        Assert.Equal(200, scene.Shoot.Speed);
    }
}
