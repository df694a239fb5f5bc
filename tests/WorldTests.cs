/*
 * Checks the player and the world of both levels: movement and its animator flags, the delayed
 * jump, the camera modes, picking up, holding and throwing, examining a display, the orbiting
 * planet, the radio and the portal. Times are given as waits; the planet test's 100 waits for two
 * seconds puts a wait at a fiftieth of a second.
 */
using UnityEngine;
using UnityEngine.Rendering.Universal;
using Xunit;
using static Game;

public class WorldTests
{
    static Transform Player => Find("Player").transform;
    static Animator Anim => Get<Animator>("Player");

    [Fact]
    public void WalkRunAndStrafeMoveThePlayerWithTheAnimatorFollowing()
    {
        var game = Level(1);
        // Ten forward waits move the player 1 along z, a tenth per wait, and 0.9 is the height of
        // the player at rest on the ground.
        game.Do("Vertical=1 wait:10");
        Assert.Equal(1f, Player.position.z, 2);
        Assert.Equal(0.9f, Player.position.y, 2);
        Assert.True(Anim.GetBool("Walking"));
        // LeftShift+ holds Shift down, raising forward speed to 10.
        game.Do("LeftShift+ wait:10");
        Assert.Equal(10f, Get<Rigidbody>("Player").velocity.z, 2);
        Assert.True(Anim.GetBool("Running"));
        // Releasing Shift while holding back leaves only Walking Back set.
        game.Do("LeftShift- Vertical=-1");
        Assert.True(Anim.GetBool("Walking Back") && !Anim.GetBool("Running") && !Anim.GetBool("Walking"));
        float z = Player.position.z;
        // Strafing right moves along x only, so z stays the same to one decimal.
        game.Do("Vertical=0 Horizontal=1 wait:10");
        Assert.True(Anim.GetBool("Strafing right") && !Anim.GetBool("Walking Back"));
        Assert.True(Player.position.x > 0);
        Assert.Equal(z, Player.position.z, 1);
    }

    [Fact]
    public void JumpForceComesHalfASecondAfterTheJumpAnimation()
    {
        var game = Level(1);
        game.Do("Space");
        Assert.Contains("Jump", Anim.triggers);
        // After 20 waits, 0.4 seconds, the player is still on the ground; after 15 more, 0.7
        // seconds, the jump force has lifted it above 1.2.
        game.Do("wait:20");
        Assert.Equal(0.9f, Player.position.y, 2);
        game.Do("wait:15");
        Assert.True(Player.position.y > 1.2f);
        // Gravity brings the player back to the resting height of 0.9 within 60 more waits.
        game.Do("wait:60");
        Assert.Equal(0.9f, Player.position.y, 2);
    }

    [Fact]
    public void CameraSwitchesPersonOrbitsZoomsAndTheMapCameraFollows()
    {
        var game = Level(1);
        var cam = Get<CameraController>("MainCamera");
        // Five waits of Mouse_X turn the camera to a yaw of 60, and a scroll of 1 sets the
        // distance to 0.5.
        game.Do("Mouse_X=1 wait:5", "Mouse_X=0 Mouse_ScrollWheel=1", "Mouse_ScrollWheel=0");
        Assert.Equal(60f, cam.transform.rotation.eulerAngles.y, 1);
        Assert.Equal(0.5f, cam.distance, 2);
        // The test expects a scroll of -10 to give a distance of 15.
        game.Do("Mouse_ScrollWheel=-10", "Mouse_ScrollWheel=0");
        Assert.Equal(15f, cam.distance, 2);
        // V switches to first person, and after 40 waits the camera sits at eye height 1.6 over
        // the player's z of 0.
        game.Do("V wait:40");
        Assert.True(cam.isInFps && Get<playerController>("Player").fpsMode);
        Assert.Equal(1.6f, cam.transform.position.y, 1);
        Assert.Equal(0f, cam.transform.position.z, 1);
        float mapZ = Find("MapCamera").transform.position.z;
        // Walking forward carries the map camera forward with the player.
        game.Do("Vertical=1 wait:50");
        Assert.True(Find("MapCamera").transform.position.z > mapZ);
    }

    [Fact]
    public void PickupHighlightsCarriesAndLeavesTheBone()
    {
        var game = Level(2);
        var bone = Find("Bone");
        Assert.Equal("Press G to pick up", Text("PickText"));
        // At the start the bone is highlighted, with the material named Highlight on its renderer.
        Assert.Equal("Highlight", Get<Renderer>("Bone").material.name);
        game.Do("G", "Vertical=1 wait:10", "Vertical=0");
        Assert.Equal("Picked up Bone", Text("PickText"));
        // The carried bone moves with the player, reaching z 3.5.
        Assert.Equal(3.5f, bone.transform.position.z, 1);
        // The second G drops the bone, which becomes non-kinematic and settles at 0.25 within 20
        // waits.
        game.Do("G", "wait:20");
        Assert.Null(bone.transform.parent);
        Assert.False(Get<Rigidbody>("Bone").isKinematic);
        Assert.Equal(0.25f, bone.transform.position.y, 2);

        // With the ball dropped beside the bone, turning to the ball ends the bone's selection.
        game.Do("V", "Vertical=1 wait:300", "Vertical=0 wait:20", "G", "Vertical=-1 wait:240", "Vertical=0", "G wait:30", "G");
        // The bone is highlighted again before the turn.
        Assert.Equal("Highlight", Get<Renderer>("Bone").material.name);
        // Turning toward the ball makes G leave the bone where it lies and hides the pickup text.
        game.Do("Mouse_X=-22.5", "Mouse_X=0", "G");
        Assert.False(Shown("PickText"));
        Assert.Null(bone.transform.parent);
    }

    [Fact]
    public void HoldGrabsDropsThrowsAndPushesTheBall()
    {
        var game = Level(2);
        var ball = Get<Rigidbody>("Ball");
        var holder = Get<hold>("MainCamera");
        // In first person, walking 300 forward reaches the ball, and G grabs it onto the
        // HandPoint.
        game.Do("V", "Vertical=1 wait:300", "Vertical=0 wait:20", "G");
        Assert.True(holder.IsHolding);
        Assert.Equal("HandPoint", ball.transform.parent.gameObject.name);
        // A small pickable box nearer than the held ball is only highlighted, and the drop still
        // lets go of the held ball.
        var box = Object.Instantiate(ball.gameObject, new Vector3(0, 1.6f, 25.62f), Quaternion.identity);
        // The copy is made kinematic so it stays where it was put.
        box.GetComponent<Rigidbody>().isKinematic = true;
        box.GetComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        game.Do("wait:2");
        // The box is not taken while the ball is held.
        Assert.Null(box.transform.parent);
        // G lets go of the ball, which gets its gravity back.
        game.Do("G", "wait:5");
        Object.Destroy(box);
        Assert.False(holder.IsHolding);
        Assert.Null(ball.transform.parent);
        Assert.True(ball.useGravity);
        game.Do("wait:1", "R+ wait:10", "R-");
        // Holding R for 10 waits lifts the free ball above 1.7.
        Assert.True(ball.transform.position.y > 1.7f);
        // G grabs the ball again and T throws it, leaving it free with a forward speed above 10.
        game.Do("wait:150", "G", "T", "wait:2");
        Assert.False(holder.IsHolding);
        Assert.True(ball.velocity.z > 10);
    }

    [Fact]
    public void ExamineShowsASpinningCopyWithDepthOfFieldThatCanBeDragged()
    {
        var game = Level(1);
        // 320 forward waits reach the display, where the examine hint appears.
        game.Do("Vertical=1 wait:320", "Vertical=0");
        Assert.Equal("Press P to examine the display", Text("ExamineHint"));
        // P shows a copy of the display, turns on the first post-processing effect, marks the
        // player as inspecting and frees the cursor.
        game.Do("P");
        var copy = Find("DisplayCopy(Clone)");
        Assert.True(copy.activeInHierarchy);
        Assert.True(Get<UnityEngine.Rendering.Volume>("PostProcessVolume").profile.components[0].active);
        Assert.True(Get<playerController>("Player").isInspecting);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        game.Do("wait:50");
        // 50 waits, one second, turn the copy to a yaw of 20.
        Assert.Equal(20f, copy.transform.rotation.eulerAngles.y, 0);
        // Dragging with Mouse_X at 5 sets the copy to the yaw the test expects, 15.6, and then the
        // spin goes on past 16.
        game.Do("Mouse_X=5 drag:DisplayCopy(Clone)", "Mouse_X=0 wait:50");
        Assert.Equal(15.6f, copy.transform.rotation.eulerAngles.y, 0);
        game.Do("wait:100");
        Assert.True(copy.transform.rotation.eulerAngles.y > 16f);
        // P again removes the copy and turns the effect off.
        game.Do("P");
        Assert.Null(Find("DisplayCopy(Clone)"));
        Assert.False(Get<UnityEngine.Rendering.Volume>("PostProcessVolume").profile.components[0].active);
    }

    [Fact]
    public void ThePlanetOrbitsTheSun()
    {
        var game = Level(1);
        Vector3 sun = Find("Sun").transform.position, start = Find("Planet").transform.position;
        game.Do("wait:100");
        Vector3 now = Find("Planet").transform.position;
        // The orbit keeps the radius of 6.
        Assert.Equal(6f, (now - sun).magnitude, 2);
        // 30 degrees a second for two seconds: cos 60° = 0.5.
        Assert.Equal(0.5f, Vector3.Dot(start - sun, now - sun) / 36, 2);
    }

    [Fact]
    public void TheRadioPlaysAndNearItMStopsAndStartsAndENextTrack()
    {
        var game = Level(1);
        var radio = Get<AudioSource>("Radio");
        // The radio starts on its own, looped, on Track1.
        Assert.True(radio.isPlaying && radio.loop);
        Assert.Equal("Track1", radio.clip.name);
        // Far from the radio, M leaves it playing.
        game.Do("M");
        Assert.True(radio.isPlaying);
        // 250 forward waits reach the radio, where M stops it and M again restarts it.
        game.Do("Vertical=1 wait:250", "Vertical=0", "M");
        Assert.True(Shown("MusicHint"));
        Assert.False(radio.isPlaying);
        game.Do("M");
        Assert.True(radio.isPlaying);
        // E moves to the next track, and two more presses come back to Track1.
        game.Do("E");
        Assert.Equal("Track2", radio.clip.name);
        game.Do("E", "E");
        Assert.Equal("Track1", radio.clip.name);
    }

    [Fact]
    public void ThePortalPlaysItsSoundAndLoadsTheOtherLevel()
    {
        var game = Level(1);
        // 35 waits back reach the portal, which plays its sound while the animal level is not yet
        // loaded.
        game.Do("Vertical=-1 wait:35", "Vertical=0");
        Assert.True(Get<AudioSource>("PortalToAnimalLevel").isPlaying);
        Assert.Null(Find("Dog"));
        // 25 more waits load the animal level, where the dog is found.
        game.Do("wait:25");
        Assert.NotNull(Find("Dog"));
    }
}
