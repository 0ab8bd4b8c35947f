using UnityEngine;
using Xunit;

public class MouseTests : EngineTest
{
    [Fact]
    public void CheeseGlowPulsesAndTheMouseTakesIt()
    {
        Load("Level1");
        Cheese cheese = Find("Cheese").GetComponent<Cheese>();
        Material glow = cheese.glow.GetComponent<Renderer>().material;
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
        Enter("Exit");
        Assert.Equal("Level1", Application.loadedLevelName);

        Enter("Cheese");
        Enter("Exit");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal("Win", Application.loadedLevelName);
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
}
