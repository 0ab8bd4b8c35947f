// The game's start: plays the engine's part. It builds each scene when Application loads it, runs
// the engine stand-in's frames and turns typed commands into keys, mouse events and contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Seconds per simulated frame; "wait 1" becomes ceil(1 / 0.05) = 20 frames.
    /// </summary>
    private const float FrameTime = 0.05f;

    /// <summary>
    /// Maps a typed verb to the message sent to the named object; enter and exit also hand over the
    /// mouse's Collider.
    /// </summary>
    private static readonly Dictionary<string, string> sMessages = new Dictionary<string, string>
    {
        { "click", "OnMouseDown" }, { "hover", "OnMouseEnter" }, { "leave", "OnMouseExit" },
        { "enter", "OnTriggerEnter" }, { "exit", "OnTriggerExit" }
    };

    /// <summary>
    /// Name of the scene last built, so Sync builds each loaded scene once.
    /// </summary>
    private static string sBuilt;

    public static void Main()
    {
        // Made once, before the first scene; Sync never rebuilds it.
        Scenes.Sounds();
        Application.LoadLevel("Menu");
        Sync();
        string line;
        // Stops on Application.Quit, at end of input or on a line reading Quit.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "Quit")
        {
            Run(line.Trim());
            // Find sees active objects only, so the state line appears only while an active Mouse
            // exists.
            GameObject mouse = GameObject.Find("Mouse");
            if (mouse)
            {
                PlayerControl player = mouse.GetComponent<PlayerControl>();
                Console.WriteLine("Mouse " + mouse.transform.position + " hasCheese=" + player.hasCheese + " isGrab=" + player.isGrab + " segment=" + (player.selectedSegment ? player.selectedSegment.name : "none"));
            }
        }
    }

    private static void Run(string line)
    {
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string name = space < 0 ? "" : line.Substring(space + 1);
        float seconds;
        // The whole line must be a KeyCode name, with its case as written: "Escape" presses a key,
        // "escape" is unknown.
        if (Enum.IsDefined(typeof(KeyCode), line))
        {
            Frames(1, (KeyCode)Enum.Parse(typeof(KeyCode), line));
            // Five empty frames follow, letting 0.25 s pass after the press.
            Frames(5);
        }
        else if (verb == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            Frames((int)Math.Ceiling(seconds / FrameTime));
        else if (!sMessages.ContainsKey(verb))
            Console.WriteLine("Unknown command: " + line);
        else
        {
            GameObject target = GameObject.Find(name);
            GameObject mouse = GameObject.Find("Mouse");
            // Contacts pass the mouse's Collider as the argument; click, hover and leave pass
            // null.
            bool contact = verb == "enter" || verb == "exit";
            if (!target)
                Console.WriteLine("No object named " + name);
            else if (contact && !mouse)
                Console.WriteLine("No mouse in this scene");
            else
            {
                target.SendMessage(sMessages[verb], contact ? mouse.GetComponent<Collider>() : null);
                // The target is checked again because the first message may have destroyed it, as
                // a scene load destroys objects at once.
                if (verb == "click" && target)
                    target.SendMessage("OnMouseUpAsButton");
                Sync();
            }
        }
    }

    /// <summary>
    /// Keys are down only in the first frame, and Sync runs after each frame, so a scene loaded
    /// mid-run is built before the next one.
    /// </summary>
    private static void Frames(int count, params KeyCode[] keysDown)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(FrameTime, i == 0 ? keysDown : new KeyCode[0]);
            Sync();
        }
    }

    // Builds the scene that Application loaded, if it is new, and runs its first frame.
    private static void Sync()
    {
        // A loop, because the first frame of a new scene may load yet another scene.
        while (Application.loadedLevelName != sBuilt)
        {
            sBuilt = Application.loadedLevelName;
            Console.WriteLine("Scene: " + sBuilt);
            Scenes.Build(sBuilt);
            Host.Frame(FrameTime);
        }
    }
}
