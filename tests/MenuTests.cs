using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void NewGameSavesLevelOneAndLoadsItsSceneAndExitQuits()
    {
        PlayerPrefs.SetInt("level", 4);
        Load("Menu");
        Find("New game").SendMessage("OnMouseDown");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal("Level1", Application.loadedLevelName);

        Load("Menu");
        Find("Exit").SendMessage("OnMouseDown");
        Assert.True(Application.quitRequested);
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
