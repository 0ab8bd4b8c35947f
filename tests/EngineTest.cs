using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh engine and joins the scripts as the example's scenes do.
public abstract class EngineTest
{
    protected const float FrameTime = 0.25f;

    protected EngineTest()
    {
        Host.Reset();
    }

    // The kept SoundManager, then the scene, as the game starts it.
    protected static void Build(string scene)
    {
        if (!SoundManager.Get)
            Scenes.Sounds();
        Application.LoadLevel(scene);
        Scenes.Build(scene);
    }

    // Built, and its first frame run.
    protected static void Load(string scene)
    {
        Build(scene);
        Frames(1);
    }

    protected static void Frames(int count, params KeyCode[] keysDown)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(FrameTime, i == 0 ? keysDown : new KeyCode[0]);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static PlayerControl Mouse()
    {
        return Find("Mouse").GetComponent<PlayerControl>();
    }

    // The mouse's collider entering or leaving that object's trigger.
    protected static void Enter(string name, string message = "OnTriggerEnter")
    {
        Find(name).SendMessage(message, Find("Mouse").GetComponent<Collider>());
    }

    // Whether a one-shot source of the SoundManager plays that clip.
    protected static bool Playing(string clip)
    {
        return SoundManager.Get.soundSources.Exists(s => s.playingClip && s.playingClip.name == clip);
    }

    // An Action whose Effect tells that it was done; kept across loads.
    protected static Effect Seen(out Action action)
    {
        GameObject go = new GameObject("Seen");
        UnityEngine.Object.DontDestroyOnLoad(go);
        action = go.AddComponent<Action>();
        return go.AddComponent<Effect>();
    }

    protected static int Count(string log, string message)
    {
        return log.Split(message).Length - 1;
    }

    // What the Debug calls wrote while the action ran.
    protected static string Log(System.Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
