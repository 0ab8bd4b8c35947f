/*
 * Covers the level flow and its tools: the SoundManager that outlives scene loads, the GameManager
 * that plays copies of its level templates through splash, failure and the final win, the
 * rope-building tool, and rope segments steering in Level1. Each test builds objects by hand or
 * loads a scene, then steps time in frames of 0.25 s and checks the state.
 */
using UnityEngine;
using Xunit;

public class FlowTests : EngineTest
{
    /// <summary>
    /// At 0.5 s a clip ends after two frames of FrameTime; it is registered under its own name so
    /// IsPlaying can be asked by that name.
    /// </summary>
    private static AnimationClip Clip(Animation animation, string name)
    {
        AnimationClip clip = new AnimationClip { name = name, length = 0.5f };
        animation.AddClip(clip, name);
        return clip;
    }

    // A GameManager with two level templates as its children, each holding one cheese.
    private static GameManager Manager()
    {
        GameObject go = new GameObject("GameManager");
        Animation animation = go.AddComponent<Animation>();
        GameManager manager = go.AddComponent<GameManager>();
        manager.gameWonAnimClip = Clip(animation, "won");
        manager.levelFailedAnimClip = Clip(animation, "failed");
        manager.levelStarted = Clip(animation, "started");
        foreach (string name in new[] { "Level B", "Level A" })
        {
            GameObject level = new GameObject(name);
            level.transform.parent = go.transform;
            level.SetActive(false);
            GameObject cheese = new GameObject("Cheese");
            cheese.transform.parent = level.transform;
            cheese.AddComponent<Collider>();
            Cheese picked = cheese.AddComponent<Cheese>();
            picked.glow = cheese.transform;
            cheese.AddComponent<Renderer>();
            // Each level lists only its one cheese, so picking it empties the list and ends the
            // level.
            level.AddComponent<Level>().cheeseList.Add(picked);
        }
        Frames(1);
        return manager;
    }

    [Fact]
    public void SoundManagerSurvivesLoadsLoopsMusicAndReusesFreeSources()
    {
        // Two plays in one frame need two sources because the first is still busy; after two
        // frames the 0.5 s clip has ended, so the third play reuses a free source and the count
        // stays 2.
        SoundManager sounds = Scenes.Sounds();
        Frames(1);
        AudioClip clip = new AudioClip { name = "ding", length = 0.5f };
        sounds.PlaySound(clip);
        sounds.PlaySound(clip);
        Assert.Equal(2, sounds.soundSources.Count);
        Frames(2);
        sounds.PlaySound(clip);
        Assert.Equal(2, sounds.soundSources.Count);

        // The clip lasts 0.5 s, so still playing after four frames (1 s) shows the music loops;
        // Assert.True(sounds) is false for a destroyed object, so it shows the manager survived
        // the load.
        sounds.PlayMusic(clip);
        Application.LoadLevel("Level1");
        Frames(4);
        Assert.True(sounds);
        Assert.True(sounds.music.isPlaying);
    }

    [Fact]
    public void SplashStartsAFreshCopyOfTheCurrentLevelAndItsLastCheeseEndsIt()
    {
        GameManager manager = Manager();
        // The templates were added B first, so this order is not the order of the children.
        Assert.Equal(new[] { "Level A", "Level B" }, manager.levels.ConvertAll(l => l.name));
        GameObject go = new GameObject("Splash");
        Splash splash = go.AddComponent<Splash>();
        splash.splashAnimationClip = Clip(go.AddComponent<Animation>(), "splash");
        splash.splashScreen = new GameObject("Splash screen").transform;
        splash.splashScreen.gameObject.SetActive(false);

        // StartSplash shows the screen and plays its clip; FinishCrap hides it and starts the
        // current level as a copy of its template, hence the (Clone) suffix.
        splash.StartSplash();
        Assert.True(splash.splashScreen.gameObject.activeSelf && splash.animation.IsPlaying("splash"));
        splash.FinishCrap();
        Assert.False(splash.splashScreen.gameObject.activeSelf);
        Level level = manager.GetCurrentLevel();
        Assert.Equal("Level A(Clone)", level.name);
        Assert.True(level.gameObject.activeInHierarchy);

        level.CheseePicked(level.cheeseList[0]);
        Assert.False(level.gameObject.activeSelf);
        Assert.Equal(1, manager.levelIndex);
        // the template keeps its cheese for the next copy
        Assert.Single(manager.levels[0].cheeseList);
    }

    [Fact]
    public void AfterTheLastLevelTheWonClipPlaysThenSceneZeroLoads()
    {
        GameManager manager = Manager();
        // Runs once per template: each SplashDone starts a copy and picking its single cheese ends
        // it, so after two passes the won clip plays.
        foreach (Level template in manager.levels)
        {
            manager.SplashDone();
            manager.GetCurrentLevel().CheseePicked(manager.GetCurrentLevel().cheeseList[0]);
        }
        Assert.True(manager.animation.IsPlaying("won"));
        // The won clip lasts two frames: after one no scene is loaded yet (-1), after the second
        // scene 0 loads.
        Frames(1);
        Assert.Equal(-1, Application.loadedLevel);
        Frames(1);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void AFailedLevelPlaysItsClipThenStartsAgainAsAFreshCopy()
    {
        GameManager manager = Manager();
        manager.SplashDone();
        Level failed = manager.GetCurrentLevel();
        failed.cheeseList.Clear();

        manager.LevelFailed();
        Assert.True(manager.animation.IsPlaying("failed"));
        // Two frames let the 0.5 s failed clip end; the emptied copy is then destroyed and a fresh
        // copy of the template, with its cheese again, starts.
        Frames(2);
        Assert.False(failed);
        Level fresh = manager.GetCurrentLevel();
        Assert.True(fresh.gameObject.activeSelf);
        Assert.Single(fresh.cheeseList);
        Assert.True(manager.animation.IsPlaying("started"));
    }

    [Fact]
    public void CreateRopeCopiesAndHingesSegmentsAndConnectJointsMovesTheBones()
    {
        Transform rope = new GameObject("Rope").transform;
        GameObject first = new GameObject("Segment");
        first.transform.parent = rope;
        first.AddComponent<Rigidbody>();
        first.AddComponent<HingeJoint>();
        first.AddComponent<Animator>();
        new GameObject("Bone_top").transform.parent = first.transform;
        new GameObject("Bone_bottom").transform.parent = first.transform;
        CreateRope tool = new GameObject("Tool").AddComponent<CreateRope>();
        tool.firstChild = first;
        tool.numberOffSegments = 3;
        tool.createRope = true;

        // OnDrawGizmos is the message that runs the tool; with createRope set it leaves three
        // segments one unit apart (y = 0, -1, -2), each hinged to the previous body and the first
        // to none.
        tool.gameObject.SendMessage("OnDrawGizmos");
        HingeJoint[] joints = rope.GetComponentsInChildren<HingeJoint>();
        Assert.Equal(3, joints.Length);
        Transform[] bottoms = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(-i, joints[i].transform.position.y);
            Assert.Same(i > 0 ? joints[i - 1].rigidbody : null, joints[i].connectedBody);
            bottoms[i] = joints[i].transform.FindChild("Bone_bottom");
        }

        // With connectJoints and the last segment as firstChild, each later segment's bottom bone
        // moves under the segment before it, at that segment's origin; the first keeps its own.
        tool.firstChild = joints[2].gameObject;
        tool.connectJoints = true;
        tool.gameObject.SendMessage("OnDrawGizmos");
        Assert.Same(joints[0].transform, bottoms[0].parent);
        for (int i = 1; i < 3; i++)
        {
            Assert.Same(joints[i - 1].transform, bottoms[i].parent);
            Assert.Equal(Vector3.zero, bottoms[i].localPosition);
        }
    }

    [Fact]
    public void FreeSegmentTurnsUpTowardItsBodyAndOthersKeepTheirX()
    {
        // Both segments are pushed sideways: Segment2 turns toward its body while Segment4 is put
        // back on x = 0. Transform.up sets z to Atan2(-x, y) in degrees, so 45 means up points
        // equally left and up, as (-1, 1) does.
        Load("Level1");
        Transform top = Find("Segment1").transform, free = Find("Segment2").transform, held = Find("Segment4").transform;
        free.position = new Vector3(0.4f, free.position.y, 0);
        held.position = new Vector3(1, held.position.y, 0);
        Frames(1);
        Assert.Equal(45, free.eulerAngles.z, 3);
        Assert.Equal(top.position.y, free.FindChild("Bone_top").position.y, 3);
        Assert.Equal(0, held.position.x);
    }
}
