/*
 * xUnit tests that run Load in the constructor, so each test starts from a freshly built scene,
 * then feed Play lines and check State text or objects found by name. Static input, time and the
 * console writer carry over between tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class GameTests
{
    public GameTests() => Load();

    [Fact]
    public void ShipFollowsMouseAndCameraFollowsShip()
    {
        Play("60 400 360 0");
        // Mouse y 360 lands one unit above the camera, (360 - 300) / 60 = 1, and the camera stays
        // 5 units behind the ship on x.
        Assert.StartsWith("ship (3.21, 1.00) camera (-1.79, 0.00)", State());
    }

    [Fact]
    public void DragonRunsOnClampedSineWithNewSpeedWhereItChangesSign()
    {
        SquareMovement dragon = Get<SquareMovement>("Dragon");
        dragon.ySpeed = 10;
        for (int i = 0; i < 120; i++)
        {
            float x = At("Dragon").x;
            Play("1 400 300 0");
            // The new y comes from the x before the step.
            Assert.Equal(Math.Clamp(MathF.Sin(x) * dragon.ySpeed, -4, 4), At("Dragon").y);
        }
        Assert.True(dragon.ySpeed < 4 && dragon.xSpeed > 0.1f);
    }

    [Fact]
    public void TrailIsTrimmedScrollsAndCarriesTheSquares()
    {
        Play("1001 400 0 0");
        Assert.EndsWith("lines 701/", State());
        LineRenderer trail = Lines()[0];
        Assert.True(trail.material.mainTextureOffset.x < -1.6f);
        // Index of the last trail point more than 0.1 behind the ship.
        int index = Enumerable.Range(0, 701).Last(i => At("Ship").x - trail.GetPosition(i).x > 0.1f);
        Assert.Equal($"{new Vector3(At("Ship").x, trail.GetPosition(index).y)} {trail.GetPosition(index - 8)} {trail.GetPosition(index + 8)}",
            $"{At("Square")} {At("Square1")} {At("Square2")}");
    }

    [Fact]
    public void HitShakesCameraTakesLifePlaysSoundsAndTenRestart()
    {
        StringWriter output = new();
        Console.SetOut(output);
        for (int hit = 1; hit <= 10; hit++)
        {
            Play("120 400 0 0");
            // With the camera at y 0, 300 + y * 60 is the screen y that maps to the square's
            // height.
            Play($"1 400 {300 + At("Square").y * 60} 0");
            Play("7 400 0 0");
            if (hit == 1)
            {
                Assert.Contains("life 90%", State());
                Assert.NotEqual(At("Ship").x - 5, At("Main Camera").x);
                Assert.Contains("play chino\nplay dragon\nplay terremoto", output.ToString());
            }
        }
        Assert.Contains("life 100%", State());
    }

    [Fact]
    public void PressAndDragDrawsLineThatGetsColliderOnRelease()
    {
        Play("1 400 300 1");
        Play("10 460 360 1");
        Play("1 460 360 0");
        Assert.EndsWith("lines 12/ 11/11", State());
        // Lines()[1] is the drawn line; its last point sits at y (360 - 300) / 60 = 1.
        Assert.Equal(1, Lines()[1].gameObject.GetComponent<EdgeCollider2D>().points[10].y, 3);
    }

    [Fact]
    public void BackgroundScrollsLeftEverFaster()
    {
        Play("60 400 300 0");
        Assert.Contains("background -0.1003", State());
    }

    [Fact]
    public void TimerShowsTimePlayed()
    {
        Play("90 400 300 0");
        Assert.Contains("timer 00:00:01.5300000", State());
    }
}
