/*
 * Drives the mouse's PlayerControl in Level1: key flags, swinging, climbing along the rope,
 * hanging in the grab zone, pushing, taking the cheese and leaving by the exit. Frames presses its
 * keys only in the first of its frames, so the later frames show what follows a single press.
 */
using UnityEngine;
using Xunit;

public class MouseTests : EngineTest
{
    [Fact]
    public void KeysSetTheClickFlags()
    {
        Load("Level1");
        // All six keys in one frame set all six flags.
        Frames(1, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.G, KeyCode.P);
        PlayerControl p = Mouse();
        Assert.True(p.clickedUp && p.clickedDown && p.clickedLeft && p.clickedRight && p.clickGrab && p.clickPush);
    }

    [Fact]
    public void SwingPushesMirrorsAndPlaysTheClipAndSoundThenIdles()
    {
        Load("Level1");
        PlayerControl p = Mouse();
        Frames(2, KeyCode.LeftArrow);
        // three steps of gravity and one push, sideways and down
        Assert.Equal(-2, p.rigidbody.velocity.x, 3);
        Assert.Equal(-3.5, p.rigidbody.velocity.y, 3);
        // A left swing leaves the mouse's parent with a positive x scale, plays the push clip and
        // the swing sound.
        Assert.True(p.parentOfMouse.localScale.x > 0);
        Assert.True(p.animationObject.IsPlaying("push"));
        Assert.True(Playing("swing"));

        // A right push cancels the sideways speed and mirrors the scale negative; three quiet
        // frames later the idle clip is back.
        Frames(2, KeyCode.RightArrow);
        Assert.Equal(0, p.rigidbody.velocity.x, 3);
        Assert.True(p.parentOfMouse.localScale.x < 0);
        Frames(3);
        Assert.True(p.animationObject.IsPlaying("idle"));
    }

    [Fact]
    public void ClimbTweensTheRopeAndMovesTheSelectionAlongTheJoints()
    {
        Load("Level1");
        PlayerControl p = Mouse();
        Frames(2, KeyCode.DownArrow);
        Assert.True(Playing("pull"));
        Frames(1);
        // One climb step lowers the rope from 6 to 5.6 and moves the selection to Segment3, which
        // becomes kinematic while the start segment does not.
        Assert.Equal(5.6, Find("Rope").transform.position.y, 3);
        Assert.Equal("Segment3", p.selectedSegment.name);
        Assert.True(p.selectedSegment.rigidbody.isKinematic);
        Assert.False(p.startSegment.rigidbody.isKinematic);

        Frames(3, KeyCode.UpArrow);
        Assert.Equal(6, Find("Rope").transform.position.y, 3);
        Assert.Same(p.startSegment, p.selectedSegment);
        Assert.True(p.selectedSegment.rigidbody.isKinematic);
    }

    [Fact]
    public void ClimbIsRefusedAtTheEndsWhileTheRopeTweensAndWhileGrabbing()
    {
        Load("Level1");
        PlayerControl p = Mouse();
        Frames(3, KeyCode.UpArrow);
        Assert.Same(p.startSegment, p.selectedSegment);
        Assert.Equal(6, Find("Rope").transform.position.y, 3);

        // Two presses in successive frames give one step: the second comes while the rope is still
        // tweening.
        Frames(1, KeyCode.DownArrow);
        Frames(1, KeyCode.DownArrow);
        Frames(1);
        Assert.Equal("Segment3", p.selectedSegment.name);

        for (int i = 0; i < 3; i++)
            Frames(3, KeyCode.DownArrow);
        Assert.Same(p.endSegment, p.selectedSegment);
        // The end lies three steps of 0.4 below the start height of 6, so 4.8; a press there is
        // refused.
        Assert.Equal(4.8, Find("Rope").transform.position.y, 3);

        // Again only one of the two quick presses is taken.
        Frames(1, KeyCode.UpArrow);
        Frames(1, KeyCode.UpArrow);
        Frames(1);
        Assert.Equal("Segment2", p.selectedSegment.name);

        Enter("Grab zone");
        Frames(2, KeyCode.G);
        Frames(3, KeyCode.UpArrow);
        Assert.Equal("Segment2", p.selectedSegment.name);
        // and the press is not kept for the release
        Frames(3, KeyCode.G);
        Assert.Equal("Segment2", p.selectedSegment.name);
    }

    [Fact]
    public void GrabZoneLetsGToggleHangingPushZoneSetsCouldPushAndLeavingClearsEach()
    {
        Load("Level1");
        PlayerControl p = Mouse();
        // G does nothing outside the grab zone; inside it toggles hanging together with the body's
        // isKinematic.
        Frames(2, KeyCode.G);
        Assert.False(p.isGrab);

        Enter("Grab zone");
        Frames(2, KeyCode.G);
        Assert.True(p.isGrab && p.rigidbody.isKinematic);
        Frames(2, KeyCode.G);
        Assert.False(p.isGrab || p.rigidbody.isKinematic);

        Enter("Push zone");
        Assert.True(p.couldPush);
        // The zones are kept apart: leaving the grab zone clears couldGrab only.
        Enter("Grab zone", "OnTriggerExit");
        Assert.False(p.couldGrab);
        Assert.True(p.couldPush);
        Enter("Push zone", "OnTriggerExit");
        Assert.False(p.couldPush);
    }

    [Fact]
    public void PushWhileHangingThrowsTheBodyRightAndDownAndLetsGo()
    {
        Load("Level1");
        Enter("Grab zone");
        Frames(2, KeyCode.G);
        Assert.True(Mouse().isGrab);
        Frames(2, KeyCode.P);
        Rigidbody body = Mouse().rigidbody;
        Assert.True(body.velocity.x > 0 && body.velocity.y < 0);
        Assert.False(body.isKinematic);
        Assert.False(Mouse().isGrab);
    }

    [Fact]
    public void CheeseGlowPulsesAndTheMouseTakesIt()
    {
        Load("Level1");
        Cheese cheese = Find("Cheese").GetComponent<Cheese>();
        Material glow = cheese.glow.GetComponent<Renderer>().material;
        // After four frames (1 s) the glow is invisible, four frames later it is back at full
        // colour.
        Frames(4);
        Assert.Equal(cheese.invisibleColor, glow.color);
        Frames(4);
        Assert.Equal(cheese.fullColor, glow.color);

        Enter("Cheese");
        Assert.True(Mouse().hasCheese);
        Assert.False(cheese.gameObject.activeSelf);
        Assert.True(Mouse().pickedCheese.activeSelf);
    }

    [Fact]
    public void ExitWithCheeseSavesTheNextLevelAndWinsAndWithoutCheeseDoesNothing()
    {
        PlayerPrefs.SetInt("level", 1);
        Load("Level1");
        // Without the cheese the exit does nothing; with it the saved level goes from 1 to 2 and
        // Win loads.
        Enter("Exit");
        Assert.Equal("Level1", Application.loadedLevelName);

        Enter("Cheese");
        Enter("Exit");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal("Win", Application.loadedLevelName);
    }
}
