/*
 * Runs the Tweens scene and checks positions, rotations and scales at set times, along with its
 * orthographic camera and the pose-copy commands.
 */
using System;
using StandIn;
using UnityEngine;
using Xunit;

public class TweenTests : SceneTest
{
    static void Near(Vector3 expected, Vector3 actual)
    {
        // Passes when the two vectors lie within 0.01 units of each other.
        Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
    }

    static void Turned(float expected, float degrees)
    {
        // IEEERemainder maps the difference into the range -180 to 180, so angles that differ by
        // whole turns match: expected 0 against 359.95 leaves 0.05, which passes.
        Assert.True(Math.Abs(Math.IEEERemainder(expected - degrees, 360)) < 0.1, "expected " + expected + "°, got " + degrees + "°");
    }

    [Fact]
    public void BasicsCubesMoveRelativeAndBackForever()
    {
        Load("Tweens");
        Near(new Vector3(-4, 2, 0), Obj("CubeA").transform.position);
        Near(new Vector3(0, 2, 0), Obj("CubeB").transform.position);
        // After one second both cubes have moved 2 units right and 2 down, and after ten seconds
        // in total both are back at the start.
        Host.Run(1f);
        Near(new Vector3(-2, 0, 0), Obj("CubeA").transform.position);
        Near(new Vector3(2, 0, 0), Obj("CubeB").transform.position);
        Host.Run(9f);
        Near(new Vector3(-4, 2, 0), Obj("CubeA").transform.position);
        Near(new Vector3(0, 2, 0), Obj("CubeB").transform.position);
    }

    [Fact]
    public void SequenceMovesRotatesScalesAndEndsAtStartAfterFourLoops()
    {
        Load("Tweens");
        Transform target = Obj("Target").transform;
        Near(new Vector3(2, 2, 0), target.position);
        Turned(135, target.eulerAngles.y);
        Near(Vector3.one, target.localScale);
        Host.Run(1f);
        Near(new Vector3(4, 2, 0), target.position);
        Near(new Vector3(1, 0.2f, 1), target.localScale);
        // Between 1 and 5 seconds the target stays at (4,2,0), and by 8 seconds the loops are done
        // and it rests at the origin with no turn and unit scale.
        Host.Run(4f);
        Near(new Vector3(4, 2, 0), target.position);
        Host.Run(3f);
        Near(Vector3.zero, target.position);
        Turned(0, target.eulerAngles.y);
        Near(Vector3.one, target.localScale);
    }

    [Fact]
    public void OrthoCameraFramesTheTargetResolution()
    {
        Load("Tweens", 0);
        Camera camera = Obj("Camera").GetComponent<Camera>();
        Assert.True(camera.orthographic);
        // An orthographic size of 384 gives a view 768 units tall, and a camera y of 384 puts the
        // bottom edge at 0.
        Assert.Equal(384f, camera.orthographicSize);
        Near(new Vector3(512, 384, -1500), camera.transform.position);
    }

    [Fact]
    public void CopyPosGivesTheSavedPose()
    {
        Load("Tweens", 0);
        // CopyFrom has to run before CopyTo so that a saved pose exists to apply.
        Command("CopyFrom SavePos");
        Command("CopyTo CopyPosTO");
        Transform to = Obj("CopyTo").transform;
        Near(new Vector3(1, 2, 3), to.position);
        Turned(90, to.eulerAngles.y);
        Near(new Vector3(2, 2, 2), to.localScale);
    }
}
