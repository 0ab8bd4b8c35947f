// The engine's part: builds in code what each scene holds, with the game's scripts and their fields
// set as a scene would set them. Placeholders have no art.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Every scene name starting with "Level" gets the same layout; null and unknown names build
    /// nothing.
    /// </summary>
    public static void Build(string scene)
    {
        if (scene == "Menu")
            Menu();
        else if (scene == "Win" || scene == "Lose")
            End(scene);
        else if (scene != null && scene.StartsWith("Level"))
            Level();
    }

    // Kept across loads.
    public static SoundManager Sounds()
    {
        return Make("SoundManager", null, 0, 0).AddComponent<SoundManager>();
    }

    private static void Menu()
    {
        // Buttons stack downward: New game at y 2, Continue at 1, Exit at 0.
        OpenSceneButton newGame = MenuButton<OpenSceneButton>("New game", 2);
        newGame.scene = "Level1";
        newGame.resetLevels = true;
        MenuButton<ContinueButton>("Continue", 1);
        MenuButton<OpenSceneButton>("Exit", 0).scene = "exit";
        Music("menu");
    }

    private static void Level()
    {
        // Root of the rope at y 6; the segments and the mouse are its children.
        Transform rope = Make("Rope", null, 0, 6).transform;
        GameObject[] segments = new GameObject[4];
        for (int i = 0; i < segments.Length; i++)
        {
            // Segments hang 0.4 apart below the rope root, at local y 0, -0.4, -0.8 and -1.2, so
            // world y runs from 6 down to 4.8.
            GameObject segment = Make("Segment" + (i + 1), rope, 0, -0.4f * i);
            segment.AddComponent<Rigidbody>();
            // Each hinge joins the segment above it; Segment1, the top one, has no connected body.
            segment.AddComponent<HingeJoint>().connectedBody = i > 0 ? segments[i - 1].rigidbody : null;
            Make("Bone_top", segment.transform, 0, 0.2f);
            Make("Bone_bottom", segment.transform, 0, -0.2f);
            segment.AddComponent<FixSegment>();
            segments[i] = segment;
        }
        // The lowest segment, Segment4, is the kinematic one.
        segments[3].rigidbody.isKinematic = true;

        GameObject mouse = Make("Mouse", rope, 0, -1.2f);
        mouse.tag = "Player";
        mouse.AddComponent<Rigidbody>();
        mouse.AddComponent<Collider>();
        PlayerControl player = mouse.AddComponent<PlayerControl>();
        // The model child is shrunk to 0.02 scale; the Animation goes on it, not on Mouse.
        player.parentOfMouse = Make("Mouse model", mouse.transform, 0, 0).transform;
        player.parentOfMouse.localScale = new Vector3(.02f, .02f, .02f);
        // The assignments inside the call set the player's clip fields and hand the same clips to
        // Animated: idle lasts 1 s, push 0.5 s.
        player.animationObject = Animated(player.parentOfMouse.gameObject, player.idle = Clip("idle", 1), player.push = Clip("push", 0.5f));
        player.audioSwing = Sound("swing");
        player.audioPull = Sound("pull");
        // Start is the lowest segment, end is the top one.
        player.startSegment = segments[3];
        player.endSegment = segments[0];
        player.pickedCheese = Make("Picked cheese", mouse.transform, 0, 0);
        player.pickedCheese.SetActive(false);
        mouse.AddComponent<PCControl>();

        // Grab zone keeps grabOrPush at its default; Push zone at x 3 sets it to false.
        Trigger<SetGrabOrPush>("Grab zone", null, -3, 4);
        Trigger<SetGrabOrPush>("Push zone", null, 3, 4).grabOrPush = false;
        Cheese cheese = Trigger<Cheese>("Cheese", null, 2, 2);
        cheese.glow = Make("Glow", cheese.transform, 0, 0).transform;
        cheese.glow.gameObject.AddComponent<Renderer>();
        Trigger<CheckForWin>("Exit", null, 6, 2);

        TurnOffAlarm alarmLever = Trigger<TurnOffAlarm>("Alarm lever", null, -6, 4);
        alarmLever.alarm = Trigger<AlarmGuard>("Alarm", null, -5, 2);
        alarmLever.poluga = Make("Alarm handle", alarmLever.transform, 0, 0).transform;

        // The camera sits at y 9; its look targets lie 5 below at x -2 and 2, which is world (-2,
        // 4) and (2, 4).
        SecurityCamera camera = Make("Security camera", null, 0, 9).AddComponent<SecurityCamera>();
        GameObject body = Make("Camera body", camera.transform, 0, 0);
        camera.movingPartPivot = Make("Pivot", body.transform, 0, 0).transform;
        camera.lookAtA = Make("Look A", camera.transform, -2, -5).transform;
        camera.LookAtB = Make("Look B", camera.transform, 2, -5).transform;
        // The vision trigger is a child of the pivot, 3 below it, and its target is the camera's
        // transform.
        Trigger<CollisionDispatch>("Camera vision", camera.movingPartPivot, 0, -3).target = camera.transform;
        TurnOffCamera cameraLever = Trigger<TurnOffCamera>("Camera lever", null, 6, 5);
        // The lever holds the Camera body object, not the SecurityCamera's own object.
        cameraLever.camera = body;
        cameraLever.poluga = Make("Camera handle", cameraLever.transform, 0, 0);

        GameObject catObject = Make("Cat", null, 0, 0);
        CatGuard cat = catObject.AddComponent<CatGuard>();
        Animated(catObject, cat.idle = Clip("idle", 1), cat.shock = Clip("shock", 0.5f), cat.walk = Clip("walk", 1), cat.run = Clip("run", 1));
        // Patrol points are separate root objects at x -3 and 3; run speed is twice walk speed.
        cat.moveLeft = Make("Patrol left", null, -3, 0).transform;
        cat.moveRight = Make("Patrol right", null, 3, 0).transform;
        cat.walkSpeed = 1;
        cat.runSpeed = 2;
        cat.shockAudio = Sound("shock");
        Trigger<CollisionDispatch>("Cat vision", cat.transform, -1, 1).target = cat.transform;
        ShockTrigger trap = Trigger<ShockTrigger>("Noise trap", null, 1, 1);
        trap.guard = cat;
        trap.triggerSound = Sound("noise");

        Make("Esc", null, 0, 0).AddComponent<OnEsc>();
        Music("level");
    }

    private static void End(string scene)
    {
        // Win and Lose share this layout: the screen object is named after the scene, and its
        // single 1 s clip starts at once.
        GameObject screen = Make(scene, null, 0, 0);
        Animated(screen, Clip(scene, 1)).Play(scene);
        // Added after Play, so its Awake sees the clip already playing.
        screen.AddComponent<OnFinishAnimation>();
        Make("Next", screen.transform, 0, 0).AddComponent<OpenLevel>();
    }

    /// <summary>
    /// Each button is a trigger object carrying T, plus a hidden "&lt;name&gt; hover" child handed
    /// to OnMouseHover.
    /// </summary>
    private static T MenuButton<T>(string name, float y) where T : Component
    {
        T button = Trigger<T>(name, null, 0, y);
        GameObject hover = Make(name + " hover", button.transform, 0, 0);
        hover.SetActive(false);
        button.gameObject.AddComponent<OnMouseHover>().hover = hover;
        return button;
    }

    private static void Music(string name)
    {
        // Each scene gets its own Camera object; the clip is named "<name> music".
        GameObject camera = Make("Camera", null, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<PlayMusic>().music = Sound(name + " music");
    }

    private static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject go = new GameObject(name);
        // The parent is set before localPosition, so x and y are relative to the parent; a null
        // parent makes a root object.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    private static T Trigger<T>(string name, Transform parent, float x, float y) where T : Component
    {
        GameObject go = Make(name, parent, x, y);
        // The Collider is added before T, so T's Awake can already find it.
        go.AddComponent<Collider>();
        return go.AddComponent<T>();
    }

    private static Animation Animated(GameObject go, params AnimationClip[] clips)
    {
        Animation animation = go.AddComponent<Animation>();
        foreach (AnimationClip clip in clips)
            animation.AddClip(clip, clip.name);
        return animation;
    }

    private static AnimationClip Clip(string name, float length)
    {
        return new AnimationClip { name = name, length = length };
    }

    private static AudioClip Sound(string name)
    {
        // Every sound lasts half a second of frame time.
        return new AudioClip { name = name, length = 0.5f };
    }
}
