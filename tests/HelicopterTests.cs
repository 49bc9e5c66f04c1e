/*
 * These tests build a fresh Scene, step it with a cursor, a button and keys, and then check
 * positions, angles, flags and emission read back through the engine types. The engine's input,
 * screen and time live in static fields, so the tests share them. The Scene constructor resets the
 * screen size and the clock. Each Step then sets the cursor, the button and the keys for all of
 * its frames. At 0.02 seconds a frame, 50 frames are one second of flight.
 */
using UnityEngine;
using Xunit;
using N = System.Numerics;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's scene and steps it as the start does.
public class HelicopterTests
{
    [Fact]
    public void CursorTurnsBanksDrivesAndPitchesAndUpClimbs()
    {
        Scene scene = new Scene(true);
        // The cursor at (1440, 810) sits right of centre and above it on the 1920 by 1080 screen,
        // and 50 frames make one second.
        scene.Step(50, 1440, 810, false, "up");
        Vector3 tilt = scene.model.rotation.eulerAngles;
        Assert.InRange(scene.helicopter.rotation.eulerAngles.y, 1, 90);
        // A bank between 270 and 359 is a small negative roll, wrapped by the 0 to 360 read-back.
        Assert.InRange(tilt.z, 270, 359);
        Assert.InRange(tilt.x, 1, 90);
        Assert.InRange(scene.helicopter.position.z, 1, 100);
        Assert.InRange(scene.helicopter.position.y, 1, 100);
    }

    [Fact]
    public void CursorPastTheEdgeCountsAsTheEdgeAndLeftAndUpWin()
    {
        Scene past = new Scene(true);
        // Both scenes start fresh and step the same 20 frames, so any difference in position can
        // only come from the input.
        past.Step(20, 4000, 3000, false, "right", "left", "down", "up");
        Scene edge = new Scene(true);
        edge.Step(20, 1920, 1080, false, "left", "up");
        Assert.Equal(edge.helicopter.position, past.helicopter.position);
    }

    [Fact]
    public void LeftPadClimbsAndLandingHandsTheBodyToPhysicsUntilItClimbsAgain()
    {
        Scene scene = new Scene(false);
        // Control traces (480, 1080) as x1 = (480 - 480) / 480 = 0 and y1 = (1080 - 540) / 540 =
        // 1, which is the left stick fully up.
        scene.Step(50, 480, 1080, true);
        Assert.InRange(scene.helicopter.position.y, 1, 100);
        Assert.False(scene.land.rigidbody.useGravity);
        // At (1440, 1080) the right stick is fully up, with x2 = 0 and y2 = 1.
        scene.Step(50, 1440, 1080, true);
        // At (480, 0), y1 = -1 holds the left stick fully down for 20 seconds.
        scene.Step(1000, 480, 0, true);
        Assert.True(scene.land.hit);
        Assert.True(scene.land.rigidbody.useGravity);
        Vector3 landed = scene.helicopter.position;
        // With the button released, both sticks read 0.
        scene.Step(10, 0, 0, false);
        Assert.Equal(landed, scene.helicopter.position);
        scene.Step(2, 480, 1080, true); // the sticks reach the flight a frame late
        Assert.False(scene.land.hit);
        Assert.False(scene.land.rigidbody.useGravity);
    }

    [Fact]
    public void APressDrivesOnlyTheStickOfItsHalfAndReleaseCentresBoth()
    {
        Scene scene = new Scene(false);
        Control control = scene.control;
        scene.Step(1, 1440, 810, true);
        // Tracing (1440, 810) gives x2 = (1440 - 1440) / 480 = 0 and y2 = (810 - 540) / 540 = 0.5,
        // while the left stick stays 0.
        Assert.Equal((0f, 0.5f, 0f, 0f), (control.x2, control.y2, control.x1, control.y1));
        scene.Step(1, 1440, 810, false);
        Assert.Equal((0f, 0f, 0f, 0f), (control.x2, control.y2, control.x1, control.y1));
    }

    [Fact]
    public void PropellerAngleIsSpeedTimesTimePlusOffset()
    {
        Scene scene = new Scene(true);
        scene.rotor.angleOffset = 30;
        scene.Step(10, 960, 540, false);
        // After 10 frames the expected angle is 1000 × 0.2 + 30 = 230 degrees. That stays under
        // 360, so the read-back needs no wrap.
        Assert.Equal(scene.rotor.angleRotationSpeed * Time.time + 30, scene.rotor.transform.localRotation.eulerAngles.y, 0.01);
    }

    [Fact]
    public void CameraClosesOnTheFocusBehindTheTargetLooksAtItAndGoesAgainAfterGoBabyGo()
    {
        Scene scene = new Scene(false);
        UberFollow follow = scene.follow;
        Vector3 from = follow.transform.position;
        scene.Step(1, 0, 0, false);
        Vector3 to = follow.transform.position;
        float across = follow.distanceSmooth, up = follow.heightSmooth;
        // The helicopter rests at the origin facing +z, so the focus is height up and distance behind.
        Assert.Equal((1 - across) * from.x, to.x, 0.001);
        // Each axis blends a fraction of the way from the start toward the focus. For z that focus
        // lies distance behind the origin.
        Assert.Equal((1 - across) * from.z - across * follow.distance, to.z, 0.001);
        Assert.Equal((1 - up) * from.y + up * follow.height, to.y, 0.001);
        N.Vector3 look = follow.transform.rotation * new Vector3(0, 0, 1);
        // The camera's forward axis must point from the camera to the helicopter, within 0.001.
        Assert.InRange(N.Vector3.Distance(N.Vector3.Normalize(scene.helicopter.position - to), look), 0, 0.001);
        follow.enabled = false;
        // Scene only calls follow.FixedUpdate while the follow is enabled. The camera moving after
        // this line therefore shows that GoBabyGo sets it going again.
        follow.GoBabyGo();
        scene.Step(1, 0, 0, false);
        Assert.NotEqual(to, follow.transform.position);
        Transform other = new GameObject("Other").transform;
        other.position = new Vector3(50, 0, 0);
        follow.SetCameraTarget(other);
        scene.Step(1, 0, 0, false);
        // One frame toward a target at x 50 moves the camera only part of the way there.
        Assert.InRange(follow.transform.position.x, 5, 50);
    }

    [Fact]
    public void SmokeAndLeavesEmitNearTheGroundAndStopFromTenUnits()
    {
        Scene scene = new Scene(true);
        ParticleEmitter smoke = scene.smoke.particleEmitter, leaves = scene.leaves.particleEmitter;
        // The test places the body directly. The flight script then runs before smoke.Update reads
        // the height.
        scene.helicopter.position = new Vector3(0, 2, 0);
        scene.Step(1, 960, 540, false);
        Assert.Equal((35f, 80f, 15f, 360f), (smoke.minEmission, smoke.maxEmission, leaves.minEmission, leaves.maxEmission));
        scene.helicopter.position = new Vector3(0, 10, 0);
        scene.Step(1, 960, 540, false);
        Assert.Equal((0f, 0f, 0f, 0f), (smoke.minEmission, smoke.maxEmission, leaves.minEmission, leaves.maxEmission));
    }
}
