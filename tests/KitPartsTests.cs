// The kit's parts in their scenes: first-person control (keys, touch sticks, arrow pad, tap to
// aim), the side camera with the hiding roof, and the duck pond.
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the kit's scenes through Harness and drives them with Runner's held keys, touches at
/// screen pixels and frame counts. It then checks transforms, the roof's renderer and an animator
/// flag against fixed positions, offsets and step sizes. Each test starts its scene with
/// Harness.Start, which puts the game's statics back. Fps also sets the speed option, TapMove holds
/// a touch, waits ten frames and returns the change in position, and Pose turns both rotations into
/// one comparable string.
/// </summary>
public class KitPartsTests
{
    static Transform T(string name) { return GameObject.Find(name).transform; }

    // How squarely a transform looks at a point: 1 straight at it.
    static float Facing(Transform t, Vector3 at) { return Vector3.Dot(t.forward, (at - t.position).normalized); }

    // A first-person scene with the speed option the main menu left, its player found.
    static Transform Fps(string scene, int sens = 0)
    {
        Harness.Start(scene);
        // Set after Harness.Start, which puts every static back to its first value, and before any
        // frame runs.
        UMStats.Sens = sens;
        Runner.Frames(2);
        return T("Player");
    }

    /// <summary>
    /// Both rotations as one string, so a single Equal checks that neither the player nor the
    /// camera turned.
    /// </summary>
    static string Pose(Transform a, Transform b) { return a.rotation + " " + b.rotation; }

    // How far a touch held for some frames moves the player once it has come to rest.
    static Vector3 TapMove(Transform player, float x, float y, int frames = 10)
    {
        Vector3 from = player.position;
        Runner.Tap(x, y, frames);
        // The ten rest frames count too, so anything that still moves after release shows in the
        // result.
        Runner.Frames(10);
        return player.position - from;
    }

    [Fact]
    public void FirstPerson_TapAimsAtMonster_KeysAndSticksMoveTurnAndLook()
    {
        Transform player = Fps("FPS"), cam = T("PlayerCamera");
        Runner.Tap(827, 360);
        // 0.999 leaves about 2.6 degrees of error, since acos(0.999) ≈ 2.56°.
        Assert.True(Facing(cam, T("Monster").position) > 0.999f);
        // Precision 0 rounds to whole pixels: the monster's label must start at x 640, the middle
        // of the 1280-wide screen.
        Assert.Equal(640, GUI.LastFrame.Find(d => d.Text == "Monster").Rect.x, 0);

        Runner.Key("W", 20);
        Runner.Frames(10);
        // 24 × 3 × 0.02 = 1.44 units along z, to three decimals.
        Assert.Equal(24 * 3 * 0.02f, player.position.z, 3);

        Quaternion look = cam.localRotation;
        Assert.True(TapMove(player, 180, 480).z > 0.3f);
        Assert.NotEqual(look.x, cam.localRotation.x);

        Vector3 heading = player.forward;
        Assert.True(TapMove(player, 100, 540).sqrMagnitude > 0.1f);
        // A dot below 0.99 means the heading turned by more than about 8 degrees.
        Assert.True(Vector3.Dot(heading, player.forward) < 0.99f);
    }

    [Fact]
    public void MoveStick_ForwardAndBackMoveThePlayer_ByStep_DeadZoneStill()
    {
        Transform player = Fps("FPS");
        // Measured from y = 520, the dead zone: 40 px up gives the step, 80 px up twice it, 80 px
        // down half of it backwards, 140 px down a full step backwards.
        float forward = TapMove(player, 180, 480).z;
        Assert.True(forward > 0.3f);
        Assert.Equal(2 * forward, TapMove(player, 180, 440).z, 3);
        Assert.Equal(-forward / 2, TapMove(player, 180, 600).z, 3);
        Assert.Equal(-forward, TapMove(player, 180, 660).z, 3);
        Assert.Equal(Vector3.zero, TapMove(player, 180, 520));
    }

    [Fact]
    public void Speed_FollowsTheOption_NormalFastSlow()
    {
        // Indexed by the option: 0 normal, 1 fast, 2 slow; option 1 expects 24 × 3 × 1.25 × 0.02 =
        // 1.8.
        float[] factor = { 1, 1.25f, 0.75f };
        for (int sens = 0; sens < 3; sens++)
        {
            Transform player = Fps("FPS", sens);
            Runner.Key("W", 20);
            Runner.Frames(10);
            Assert.Equal(24 * 3 * factor[sens] * 0.02f, player.position.z, 3);
        }
    }

    [Fact]
    public void LookStick_Release_StopsTurningAndLooking()
    {
        Transform player = Fps("FPS"), cam = T("PlayerCamera");
        foreach (float[] at in new[] { new float[] { 100, 540 }, new float[] { 180, 480 } })
        {
            string before = Pose(player, cam);
            TapMove(player, at[0], at[1], 5);
            Assert.NotEqual(before, Pose(player, cam));
            before = Pose(player, cam);
            Runner.Frames(30);
            Assert.Equal(before, Pose(player, cam));
        }
        // Turned about, looking up stops at the same pitch as facing ahead.
        TapMove(player, 100, 540, 180);
        TapMove(player, 180, 600, 200);
        Assert.Equal(0.6f, cam.localRotation.x, 1);
    }

    [Fact]
    public void Arrows_MoveWhileHeld_StopOnRelease()
    {
        Transform player = Fps("Arrows");
        Vector3[] way = { Vector3.left, Vector3.right, Vector3.forward, Vector3.back };
        // Pad spots for left, right, forward and back around x 204; forward sits at y 517, the
        // rest at 640.
        float[] x = { 76, 332, 204, 204 }, y = { 640, 640, 517, 640 };
        for (int i = 0; i < 4; i++)
        {
            Assert.True(Vector3.Dot(TapMove(player, x[i], y[i]).normalized, way[i]) > 0.999f);
            Vector3 rest = player.position;
            Runner.Frames(10);
            // Ten frames after TapMove's own rest must not move the player at all.
            Assert.Equal(rest, player.position);
        }
    }

    [Fact]
    public void SideCamera_FollowsFromTheSide_ButtonSwitchesBehindCannonAndBack_RoofHidesNear()
    {
        Harness.Start("SideView");
        Runner.Frames(15);
        Transform cam = T("SideCamera"), player = T("Player"), cannon = T("Cannon");
        MeshRenderer roof = Scenes.Get<MeshRenderer>(GameObject.Find("RoofMesh"));
        // The camera sits exactly at the player plus (15, 15, -1) and looks at it.
        Assert.Equal(player.position + new Vector3(15, 15, -1), cam.position);
        Assert.True(Facing(cam, player.position) > 0.999f);
        Assert.True(roof.enabled);

        Runner.Tap(1216, 280);
        Runner.Frames(2);
        Assert.Equal(cannon, cam.parent);
        Assert.Equal(cannon.position + new Vector3(0, 1, -1), cam.position);

        Runner.Key("W", 60);
        Runner.Frames(10);
        Assert.True(player.position.z > 5);
        Assert.Equal(cannon.position + new Vector3(0, 1, -1), cam.position);
        // Having walked past z 5, the camera stays at the cannon and the roof is hidden.
        Assert.False(roof.enabled);

        Runner.Tap(1216, 280);
        Runner.Frames(40);
        Assert.Null(cam.parent);
        Assert.True(Vector3.Distance(player.position + new Vector3(15, 15, -1), cam.position) < 0.1f);
    }

    [Fact]
    public void Pond_DucksWanderAndStand_HungryDuckEatsItsFood()
    {
        Random.InitState(1);
        Harness.Start("Pond");
        Runner.Frames(150);
        Assert.Null(GameObject.Find("Food"));
        Assert.True(Vector3.Distance(T("HungryDuck").position, new Vector3(-10, 0, 10)) < 3);
        Assert.True(T("Duck").position.magnitude > 1);
        Assert.Equal(new Vector3(0, 0, 6), T("StandingDuck").position);
    }

    [Fact]
    public void Duck_StopsAndTurnsAwayFromTerrainAhead_StandingDuckNeverMoves()
    {
        Random.InitState(1);
        Harness.Start("Pond");
        Runner.Frames(1);
        Transform duck = T("Duck"), standing = T("StandingDuck");
        Assert.Equal(Vector3.zero, duck.position);
        // After one frame the duck already faces away from the shore by more than about 37 degrees
        // (acos 0.8).
        Assert.True(Facing(duck, T("Shore").position) < 0.8f);

        Quaternion turn = standing.rotation;
        Runner.Frames(900);
        Assert.Equal(new Vector3(0, 0, 6), standing.position);
        Assert.Equal(turn.ToString(), standing.rotation.ToString());
        Assert.False(Scenes.Get<Animator>(standing.gameObject).GetBool("Move"));
    }

    [Fact]
    public void HungryDuck_RunsAtDoubleSpeed_EatsOnlyWithinThreeUnits()
    {
        Harness.Start("Pond");
        Transform duck = T("HungryDuck");
        Runner.Frames(50);
        // 50 frames × 2 × 2 × 0.02 = 4 units along z.
        Assert.Equal(50 * 2 * 2 * 0.02f, duck.position.z, 3);
        Runner.Frames(38);
        Assert.NotNull(GameObject.Find("Food"));
        Runner.Frames(1);
        // Food is still there after 88 frames and gone after 89, so it is eaten on that one frame.
        Assert.Null(GameObject.Find("Food"));
        Assert.True(Scenes.Get<Animator>(duck.gameObject).GetBool("Feed"));
    }
}
