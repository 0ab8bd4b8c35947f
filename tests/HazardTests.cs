using UnityEngine;
using Xunit;

public class HazardTests : EngineTest
{
    // An Action whose Effect tells that it was done.
    private static Effect Seen(out Action action)
    {
        GameObject go = new GameObject("Seen");
        Object.DontDestroyOnLoad(go);
        action = go.AddComponent<Action>();
        return go.AddComponent<Effect>();
    }

    // Kept across the Lose load that the Player's contact causes, so that what follows can be watched.
    private static void Keep(params string[] names)
    {
        foreach (string name in names)
            Object.DontDestroyOnLoad(Find(name));
    }

    [Fact]
    public void CameraVisionHandsThePlayerOnSoTheCameraChasesItUntilItLeaves()
    {
        Load("Level1");
        Keep("Rope", "Security camera");
        SecurityCamera camera = Find("Security camera").GetComponent<SecurityCamera>();
        Effect seen = Seen(out camera.onPlayerSeen);

        Enter("Camera vision");
        Assert.Equal("Lose", Application.loadedLevelName);
        Assert.True(seen.IsActive());
        Frames(8);
        // the pivot at (0, 9) faces the mouse below it at (0, 4.8)
        Assert.Equal(90, camera.movingPartPivot.eulerAngles.z, 3);

        Enter("Camera vision", "OnTriggerExit");
        seen.Disable();
        Frames(16);
        Assert.False(seen.IsActive());
        Assert.NotEqual(90, camera.movingPartPivot.eulerAngles.z, 3);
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
    public void ShockedCatRunsOnceTheShockClipHasPlayed()
    {
        Load("Level1");
        CatGuard cat = Find("Cat").GetComponent<CatGuard>();
        Enter("Noise trap");
        Assert.True(cat.animation.IsPlaying("shock"));
        Frames(2);
        Assert.True(cat.animation.IsPlaying("run"));
        Assert.True(cat.transform.localScale.x < 0);
    }
}
