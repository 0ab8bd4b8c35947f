/*
 * Checks the Level1 hazards: the alarm and its lever, the security camera with its lever, sweep
 * and vision, the cat guard's patrol, shock, idle and vision, and the noise trap. Each test loads
 * the scene, sends the mouse's trigger messages with Enter, steps frames and checks the state. A
 * Player contact loads Lose, so Keep and Seen preserve what must still be watched afterward.
 */
using UnityEngine;
using Xunit;

public class HazardTests : EngineTest
{
    // Kept across the Lose load that the Player's contact causes, so that what follows can be watched.
    private static void Keep(params string[] names)
    {
        foreach (string name in names)
            Object.DontDestroyOnLoad(Find(name));
    }

    [Fact]
    public void AlarmLosesAndItsLeverSwitchesItOffAndTilts()
    {
        Load("Level1");
        // Touching the alarm loses at once, without waiting a frame.
        Enter("Alarm");
        Assert.Equal("Lose", Application.loadedLevelName);

        // After the lever the alarm is gone, and two frames later its handle has tilted to 45°.
        Load("Level1");
        Enter("Alarm lever");
        Assert.Null(Find("Alarm"));
        Frames(2);
        Assert.Equal(45, Find("Alarm handle").transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void CameraLeverSwitchesTheCameraOffAndTilts()
    {
        Load("Level1");
        SecurityCamera camera = Find("Security camera").GetComponent<SecurityCamera>();
        Enter("Camera lever");
        Assert.Null(Find("Camera body"));
        Assert.False(camera.enabled);
        Frames(2);
        Assert.Equal(45, Find("Camera handle").transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void CameraVisionHandsThePlayerOnSoTheCameraChasesItUntilItLeaves()
    {
        Load("Level1");
        // The rope and camera must survive the Lose load so the chase can still be stepped.
        Keep("Rope", "Security camera");
        SecurityCamera camera = Find("Security camera").GetComponent<SecurityCamera>();
        Effect seen = Seen(out camera.onPlayerSeen);

        Enter("Camera vision");
        Assert.Equal("Lose", Application.loadedLevelName);
        Assert.True(seen.IsActive());
        Frames(8);
        // the pivot at (0, 9) faces the mouse below it at (0, 4.8)
        Assert.Equal(90, camera.movingPartPivot.eulerAngles.z, 3);

        // Leaving the vision with the effect switched off keeps it off, and four seconds later the
        // pivot has left the chase angle.
        Enter("Camera vision", "OnTriggerExit");
        seen.Disable();
        Frames(16);
        Assert.False(seen.IsActive());
        Assert.NotEqual(90, camera.movingPartPivot.eulerAngles.z, 3);
    }

    [Fact]
    public void CameraSweepsBetweenItsPointsWithAHoldAndRefusesPointsOutOfRange()
    {
        Load("Level1");
        SecurityCamera camera = Find("Security camera").GetComponent<SecurityCamera>();
        Transform pivot = camera.movingPartPivot;
        // Look A lies 2 left of and 5 below the pivot, Look B 2 right
        Frames(4);
        // atan(5 / 2) is 68.2°, the angle toward Look A; toward Look B, 2 to the right, it is 180
        // - 68.2 = 111.8. The pivot is at A after four frames, still held there eight frames
        // later, and at B five frames after that.
        Assert.Equal(68.2, pivot.eulerAngles.z, 1);
        Frames(8);
        Assert.Equal(68.2, pivot.eulerAngles.z, 1);
        Frames(5);
        Assert.Equal(111.8, pivot.eulerAngles.z, 1);

        // Exit lies outside the -2 to 2 range, so the call only logs and starts no tween.
        string log = Log(() => camera.Tween(Find("Exit").transform, 0.3f));
        Assert.Contains("Pos out of range, min: -2 max: 2", log);
        Assert.False(LeanTween.isTweening(pivot.gameObject));
    }

    [Fact]
    public void CatPatrolsTurningAtEachEnd()
    {
        Load("Level1");
        CatGuard cat = Find("Cat").GetComponent<CatGuard>();
        // walk speed is per second: one frame of a quarter second
        Assert.Equal(-0.25, cat.transform.position.x, 3);
        // At 4 units a second the cat reaches each end within a few frames, so both turns fit in
        // the frames that follow.
        cat.walkSpeed = 4;
        Frames(4);
        Assert.False(cat.turnedLeft);
        Assert.True(cat.transform.localScale.x < 0);
        Frames(8);
        Assert.True(cat.turnedLeft);
        Assert.True(cat.transform.localScale.x > 0);
    }

    [Fact]
    public void ShockedCatRunsOnceTheShockClipHasPlayedThenIdlesAtThePoint()
    {
        Load("Level1");
        CatGuard cat = Find("Cat").GetComponent<CatGuard>();
        // The trap plays the shock clip on the cat and the shock sound; two frames later the clip
        // is over and the cat runs.
        Enter("Noise trap");
        Assert.True(cat.animation.IsPlaying("shock"));
        Assert.True(Playing("shock"));
        Frames(2);
        Assert.True(cat.animation.IsPlaying("run"));
        Assert.True(cat.transform.localScale.x < 0);
        // with no run point set, it runs to the trap at x = 1
        Frames(4);
        Assert.True(cat.animation.IsPlaying("idle"));
        Assert.Equal(1, cat.transform.position.x, 0);
    }

    [Fact]
    public void StaticCatIdlesUntilACrashWakesIt()
    {
        // Build instead of Load, so isStatic is set before the first frame runs; the crash then
        // clears it and shocks the cat.
        Build("Level1");
        CatGuard cat = Find("Cat").GetComponent<CatGuard>();
        cat.isStatic = true;
        Frames(2);
        Assert.Equal(0, cat.transform.position.x);
        Assert.True(cat.animation.IsPlaying("idle"));

        Enter("Noise trap");
        Assert.False(cat.isStatic);
        Assert.True(cat.animation.IsPlaying("shock"));
    }

    [Fact]
    public void CatVisionHandsThePlayerOnSoTheCatStopsWalking()
    {
        Load("Level1");
        Keep("Rope", "Cat");
        CatGuard cat = Find("Cat").GetComponent<CatGuard>();
        Effect seen = Seen(out cat.onPlayerSeen);

        Enter("Cat vision");
        Assert.True(seen.IsActive());
        float x = cat.transform.position.x;
        Frames(2);
        Assert.Equal(x, cat.transform.position.x);
        Assert.True(cat.animation.IsPlaying("idle"));
    }

    [Fact]
    public void NoiseTrapInvokesItsActionsAndPlaysItsSound()
    {
        Load("Level1");
        ShockTrigger trap = Find("Noise trap").GetComponent<ShockTrigger>();
        Effect entered = Seen(out trap.onObjectEnter);
        Effect left = Seen(out trap.onObjectExit);
        // Tags are compared against triggerTags; a null list lets the exit through.
        trap.triggerTags = new[] { "Untagged" };
        Enter("Noise trap");
        Assert.True(entered.IsActive());
        Assert.True(Playing("noise"));

        Enter("Noise trap", "OnTriggerExit");
        Assert.False(left.IsActive());
        trap.triggerTags = null;
        Enter("Noise trap", "OnTriggerExit");
        Assert.True(left.IsActive());

        // After two frames the noise has ended; a collision with the cat plays it again.
        Frames(2);
        Assert.False(Playing("noise"));
        trap.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Find("Cat") });
        Assert.True(Playing("noise"));
    }
}
