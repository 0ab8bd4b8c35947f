/*
 * Checks the menu and end screens: buttons answer OnMouseDown, PlayerPrefs "level" holds the saved
 * level, Escape returns to the menu, and hover, Button states and scene music behave as the scenes
 * wire them.
 */
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void NewGameSavesLevelOneAndLoadsItsSceneAndExitQuits()
    {
        // A saved 4 is overwritten with 1 by New game.
        PlayerPrefs.SetInt("level", 4);
        Load("Menu");
        Find("New game").SendMessage("OnMouseDown");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal("Level1", Application.loadedLevelName);

        // Exit only requests the quit; the menu stays loaded.
        Load("Menu");
        Find("Exit").SendMessage("OnMouseDown");
        Assert.True(Application.quitRequested);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void ContinueIsHiddenAtLevelOneAndLoadsTheSavedLevel()
    {
        // At saved level 1 the Continue object is gone, so Find returns null.
        PlayerPrefs.SetInt("level", 1);
        Load("Menu");
        Assert.Null(Find("Continue"));

        PlayerPrefs.SetInt("level", 3);
        Load("Menu");
        Find("Continue").SendMessage("OnMouseDown");
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void OpenLevelLoadsTheSavedLevelAndPastTheLastGoesBackToTheMenu()
    {
        Load("Win");
        PlayerPrefs.SetInt("level", 5);
        Find("Next").SendMessage("OnMouseDown");
        Assert.Equal("Level5", Application.loadedLevelName);

        Load("Win");
        // Past the last level Next returns to the menu and resets the saved level to 0.
        PlayerPrefs.SetInt("level", PlayerInfo.maxLevel);
        Find("Next").SendMessage("OnMouseDown");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void EndScreenOpensTheSavedLevelOnceItsAnimationStops()
    {
        PlayerPrefs.SetInt("level", 2);
        // Load runs one frame, so after three frames (0.75 s) the screen is still shown and after
        // five (1.25 s) its animation has stopped and Level2 opened.
        Load("Lose");
        Frames(2);
        Assert.Equal("Lose", Application.loadedLevelName);
        Frames(2);
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeLoadsTheMenu()
    {
        Load("Level1");
        Frames(1, KeyCode.Escape);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void HoverShowsWhileThePointerIsOver()
    {
        Load("Menu");
        GameObject hover = Find("New game").GetComponent<OnMouseHover>().hover;
        Find("New game").SendMessage("OnMouseEnter");
        Assert.True(hover.activeSelf);
        Find("New game").SendMessage("OnMouseExit");
        Assert.False(hover.activeSelf);
    }

    [Fact]
    public void ButtonShowsOneStateAtATimeAndPressAndReleaseInvokeOnClick()
    {
        GameObject go = new GameObject("Button");
        go.AddComponent<Collider>();
        Button button = go.AddComponent<Button>();
        button.mouseOver = new GameObject("Over").transform;
        button.mouseUp = new GameObject("Up").transform;
        button.mouseClick = new GameObject("Click").transform;
        Effect clicked = Seen(out button.onClick);
        Frames(1);

        // Each message leaves exactly the matching state object active and the other two hidden.
        foreach (var (message, shown) in new[] { ("OnMouseEnter", button.mouseOver), ("OnMouseExit", button.mouseUp), ("OnMouseDown", button.mouseClick) })
        {
            go.SendMessage(message);
            foreach (Transform state in new[] { button.mouseOver, button.mouseUp, button.mouseClick })
                Assert.Equal(state == shown, state.gameObject.activeSelf);
        }
        // Pressing alone invokes nothing; only OnMouseUpAsButton does.
        Assert.False(clicked.IsActive());
        go.SendMessage("OnMouseUpAsButton");
        Assert.True(clicked.IsActive());
    }

    [Fact]
    public void SceneMusicLoopsThroughTheSoundManagerSetsTheAspectAndRunsOnce()
    {
        Load("Menu");
        PlayMusic music = Find("Camera").GetComponent<PlayMusic>();
        // The scene's clip goes to the SoundManager's music source, looped; the camera aspect
        // becomes 16:9 and the script then disables itself.
        Assert.Same(music.music, SoundManager.Get.music.playingClip);
        Assert.True(SoundManager.Get.music.loop);
        Assert.Equal(16f / 9f, music.camera.aspect);
        Assert.False(music.enabled);
    }
}
