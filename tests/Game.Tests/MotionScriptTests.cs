/*
 * Spawns one motion script per test, sets its transform or its target, steps the engine in 0.02 s
 * frames and checks the positions, directions, angles or speeds that follow from that frame
 * length. A speed reads as distance per frame divided by 0.02, so 0.2 a frame is 10 units a
 * second. Player makes the target object, and Child makes the named bones and parts that some
 * scripts are given.
 */
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>Scripts that move, turn or measure an object, each over a few 0.02 s frames.</summary>
public class MotionScriptTests : EngineTest
{
    /// <summary>
    /// Makes a bare object named "hide idle2" at the given point. eo and bullet_script get no
    /// reference to it, so that name is the only link between them.
    /// </summary>
    static Transform Player(Vector3 at)
    {
        var player = new GameObject("hide idle2");
        player.transform.position = at;
        return player.transform;
    }

    [Fact]
    public void MarkerStartsAheadOfThePlayerAndFollowsItsX()
    {
        Transform player = Player(new Vector3(3, 0, 10));
        eo marker = Spawn<eo>();
        marker.transform.position = new Vector3(0, 7, 0);
        Engine.Step();
        // One frame in, x copies the player's 3, y is 1.5 rather than the marker's own 7, and z is
        // 210, which is 200 beyond the player's 10.
        Near(new Vector3(3, 1.5f, 210), marker.transform.position);
        player.position = new Vector3(-4, 2, 50);
        Engine.Step();
        // Once the player moves to z 50, only x follows, to -4; y and z stay at 1.5 and 210.
        Near(new Vector3(-4, 1.5f, 210), marker.transform.position);
    }

    [Fact]
    public void BulletFacesTheSpineAndFliesAtIt()
    {
        Transform spine = Player(new Vector3(0, 0, 0));
        // Nests Bip01 down to Bip01 Spine2 under the player and leaves spine at the deepest bone,
        // which is then moved to x 6.
        foreach (string bone in new[] { "Bip01", "Bip01 Pelvis", "Bip01 Spine", "Bip01 Spine1", "Bip01 Spine2" })
            spine = Child(spine.gameObject, bone).transform;
        spine.position = new Vector3(6, 0, 0);
        bullet_script bullet = Spawn<bullet_script>();
        Engine.Step();
        // After one frame the bullet faces +x toward the spine and has moved 0.3, which is 15
        // units a second.
        Near(Vector3.right, bullet.transform.forward);
        Near(new Vector3(0.3f, 0, 0), bullet.transform.position);
        Engine.Step(25);
        // At 0.3 a frame it covers the 6 units by its 20th frame. After 26 frames it must sit at
        // the spine, not at the 7.8 that steady flight would give.
        Near(new Vector3(6, 0, 0), bullet.transform.position);
    }

    [Fact]
    public void CubeMovesOnItsForwardThenBackAtFrame500()
    {
        CubeEnemy cube = Spawn<CubeEnemy>();
        cube.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Step(3);
        // Yaw 90 turns forward to +x, and 0.6 after three frames is 0.2 a frame.
        Near(new Vector3(0.6f, 0, 0), cube.transform.position);
        Engine.Step(496);
        Vector3 turn = cube.transform.position;
        Engine.Step(2);
        // Frames 500 and 501 each move 0.2 along -x, so the direction is reversed from frame 500
        // on.
        Near(turn + new Vector3(-0.4f, 0, 0), cube.transform.position);
    }

    [Fact]
    public void RotorSpinsAThousandDegreesASecondAboutLocalZ()
    {
        rotor r = Spawn<rotor>();
        r.transform.rotation = Quaternion.Euler(30, 45, 0);
        Engine.Step(3);
        // Three frames are 0.06 s, so 1000 degrees a second adds 60 about local z while pitch 30
        // and yaw 45 stay as they were.
        Near(new Vector3(30, 45, 60), r.transform.eulerAngles);
        Near(new Vector3(0.65974f, 0.75f, -0.04737f), r.transform.right);
    }

    [Fact]
    public void RotateObjectsTurnsAboutItsOwnUpByRealTime()
    {
        RotateObjects spin = Spawn<RotateObjects>();
        spin.transform.position = new Vector3(1, 2, 3);
        spin.transform.rotation = Quaternion.Euler(0, 0, 90);
        Engine.Step(51);
        // Rotation z 90 makes up (-1,0,0), and a turn about that axis leaves it unchanged. Forward
        // going from (0,0,1) to (0,0.5,0.86603) is a 30 degree turn, and the position stays put.
        Near(new Vector3(-1, 0, 0), spin.transform.up);
        Near(new Vector3(0, 0.5f, 0.86603f), spin.transform.forward);
        Near(new Vector3(1, 2, 3), spin.transform.position);
    }

    [Fact]
    public void HelicopterFliesTheWaypointsOnceCameDownThenLowersTheRope()
    {
        helicopter heli = Spawn<helicopter>();
        // The rope's Animator starts disabled, so being enabled is the sign that the rope was
        // lowered.
        GameObject rope = Child(Child(heli.gameObject, "ropeanimator"), "rrope_only");
        Animator ropeAnimator = rope.AddComponent<Animator>();
        ropeAnimator.enabled = false;
        heli.waypoints = new[] { new GameObject("w0"), new GameObject("w1") };
        heli.waypoints[0].transform.position = new Vector3(1, 0, 0);
        heli.waypoints[1].transform.position = new Vector3(1, 0, 1);
        Engine.Step(3);
        Near(Vector3.zero, heli.transform.position);
        heli.camedown = true;
        Engine.Step(3);
        // Once camedown is set, 0.6 in three frames toward w0 at (1,0,0) is 0.2 a frame.
        Near(new Vector3(0.6f, 0, 0), heli.transform.position);
        Engine.Step(4);
        // After seven flying frames it has covered 1.2 of the two-unit path: it reached w0 and has
        // turned toward w1.
        Near(new Vector3(1, 0, 0.2f), heli.transform.position);
        Assert.False(heli.reached);
        Engine.Step(5);
        Assert.True(heli.reached);
        Assert.True(ropeAnimator.enabled);
        // Five more frames end at w1, set reached and enable the rope's animator.
        Near(new Vector3(1, 0, 1), heli.transform.position);
    }

    [Fact]
    public void CameraOrbitsThePlayerWithinItsYawAndPitchLimits()
    {
        Transform player = Player(new Vector3(10, 0, 0));
        testingcamera cam = Spawn<testingcamera>();
        cam.player = player;
        cam.aimTarget = new GameObject("aim").transform;
        cam.camoffset = new Vector3(0, 1, -3);
        Engine.Step();
        // The offset (0,1,-3) is applied facing -x, so it lands three units along +x and one up:
        // (13,1,0).
        Near(new Vector3(13, 1, 0), cam.transform.position);
        Near(Vector3.left, cam.transform.forward);
        Engine.SetAxis("Mouse X", 5);
        Engine.SetAxis("Mouse Y", -5);
        Engine.Step(10);
        // With Mouse X at 5 and Mouse Y at -5, ten frames add 10 degrees of yaw to the starting
        // 270 and 10 degrees of pitch.
        Near(new Vector3(10, 280, 0), cam.transform.eulerAngles);
        Engine.Step(60);
        // Seventy frames in, pitch has stopped at 20 and yaw at 320, which is 50 past the start.
        Near(new Vector3(20, 320, 0), cam.transform.eulerAngles);
        Near(new Vector3(11.59222f, 1.96575f, -1.89754f), cam.transform.position);
        Engine.SetAxis("Mouse X", -5);
        Engine.SetAxis("Mouse Y", 5);
        Engine.Step(120);
        // With the axes reversed for 120 frames, pitch stops at 340 (-20) and yaw at 220, 50 to
        // the other side.
        Near(new Vector3(340, 220, 0), cam.transform.eulerAngles);
    }

    [Fact]
    public void GunStaysPutWhileItIsDown()
    {
        var spine = new GameObject("spine");
        var hand = new GameObject("hand");
        hand.transform.position = new Vector3(5, 5, 5);
        positiongun gun = Child(spine, "gun").AddComponent<positiongun>();
        gun.spine = spine.transform;
        gun.hand = hand.transform;
        gun.transform.position = new Vector3(1, 2, 3);
        Engine.Step(5);
        // With no flag set, five frames leave the gun under spine at its own point, not moved to
        // the hand at (5,5,5).
        Assert.Same(spine.transform, gun.transform.parent);
        Near(new Vector3(1, 2, 3), gun.transform.position);
    }

    [Fact]
    public void SpecialBulletEffectFacesAwayFollowsThenGoesWithTheBullet()
    {
        var bullet = Object.Instantiate(new GameObject("special_bullet"), new Vector3(10, 0, 0), Quaternion.identity);
        rotationeffect effect = Spawn<rotationeffect>();
        Engine.Step();
        // The effect faces -x and sits at the bullet's point plus (-0.5,0.2662,0).
        Near(Vector3.left, effect.transform.forward);
        Near(new Vector3(9.5f, 0.2662f, 0), effect.transform.position);
        bullet.transform.position = new Vector3(0, 0, 4);
        Engine.Step();
        // After the bullet moves to (0,0,4), the effect keeps the same world offset.
        Near(new Vector3(-0.5f, 0.2662f, 4), effect.transform.position);
        Object.Destroy(bullet);
        Engine.Step();
        Assert.True(effect);
        Engine.Step();
        // The effect outlives the destroyed bullet by one frame and is gone after the second.
        Assert.False(effect);
    }

    [Theory]
    [InlineData(typeof(get_speed))]
    [InlineData(typeof(get_speed_remote_ai))]
    public void SpeedIsTheMoveSinceTheLastFrame(System.Type script)
    {
        var bot = new GameObject("bot");
        Component meter = bot.AddComponent(script);
        // Reads bot_speed from whichever of the two script types was added.
        float Speed() => meter is get_speed s ? s.bot_speed : ((get_speed_remote_ai)meter).bot_speed;
        bot.transform.position = new Vector3(0, 0, 0.2f);
        Engine.Step();
        // 0.2 moved over one 0.02 s frame reads 10; the next 0.1 reads 5, and no move reads 0.
        Assert.Equal(10f, Speed(), 2);
        bot.transform.position += new Vector3(0.1f, 0, 0);
        Engine.Step();
        Assert.Equal(5f, Speed(), 2);
        Engine.Step();
        Assert.Equal(0f, Speed(), 2);
    }

    [Fact]
    public void HorseWalksFromIdleAndSlowsForOneFrameOnRotate()
    {
        animation_control horse = Spawn<animation_control>("horse");
        Animator anim = horse.gameObject.AddComponent<Animator>();
        anim.Play("Idle");
        horse.start = true;
        Engine.Step();
        // start turns walkForw on from Idle and is then cleared.
        Assert.True(anim.GetBool("walkForw"));
        Assert.False(horse.start);
        anim.Play("WalkForward");
        Engine.Step();
        Assert.Equal(1.7f, anim.GetFloat("speed"));
        horse.rotate = true;
        Engine.Step();
        // With rotate set, the walk speed drops from 1.7 to 1 for that frame; setting idle brings
        // 1.7 back and turns walkForw off.
        Assert.Equal(1f, anim.GetFloat("speed"));
        horse.idle = true;
        Engine.Step();
        Assert.Equal(1.7f, anim.GetFloat("speed"));
        Assert.False(anim.GetBool("walkForw"));
    }
}
