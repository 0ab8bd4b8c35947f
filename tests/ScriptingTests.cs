/*
 * Checks the scripting system: an Action's DoAction turns on the Effects beside it, each of which
 * waits out its delay, starts once and then updates every frame, while Conditions decide whether
 * the action may run. Further tests cover the tween, invoke, log, sound and tracker effects,
 * TimeTracker, TriggerTracker and Test. Host.Frame is called directly where uneven frame times are
 * needed.
 */
using System;
using UnityEngine;
using Xunit;

public class ScriptingTests : EngineTest
{
    // Tells when the effect starts and how much time its updates were given.
    private class Probe : Effect
    {
        /// <summary>
        /// starts counts activations; time adds up every dt passed to the updates.
        /// </summary>
        public int starts;
        public float time;

        protected override void AddOnActivateEffect()
        {
            starts++;
        }

        public override void AddOnUpdateEffect(float dt)
        {
            time += dt;
        }
    }

    /// <summary>
    /// The action and its effect share one new GameObject, which is what ties them together here.
    /// </summary>
    private static T Effect<T>(out Action action) where T : Effect
    {
        GameObject go = new GameObject("Action");
        action = go.AddComponent<Action>();
        return go.AddComponent<T>();
    }

    [Fact]
    public void ActionNeverDoneDisablesItselfAndOnceDoneActivatesAndTicksItsEffects()
    {
        Action action;
        LogMessageEffect log = Effect<LogMessageEffect>(out action);
        log.message = "ticked";
        log.delay = 0.5f;
        Effect other = action.gameObject.AddComponent<Effect>();
        Frames(1);
        // An action not yet done disables itself in its first frame.
        Assert.False(action.enabled);

        action.DoAction();
        // DoAction enables the action again and activates both effects.
        Assert.True(action.enabled && log.IsActive() && other.IsActive());
        // the delay counts down to exactly 0 on the second frame; the effect starts on the third
        Assert.Equal(0, Count(Log(() => Frames(2)), "ticked"));
        // Count splits the captured output on the message, so 1 means it was written once.
        Assert.Equal(1, Count(Log(() => Frames(1)), "ticked"));
    }

    [Fact]
    public void ConditionsAllowByAndOrOrThenNegationAndNoneAlwaysAllows()
    {
        Action action;
        Effect effect = Effect<Effect>(out action);
        // A default Condition and one set to false: with AND the action is refused.
        action.gameObject.AddComponent<Condition>();
        Condition no = action.gameObject.AddComponent<Condition>();
        no.state = false;
        Frames(1);

        action.DoAction();
        Assert.False(action.enabled || effect.IsActive());
        action.useOR = true;
        // With OR the true condition is enough.
        Assert.True(action.IsDoable());
        action.negation = true;
        // The action's own negation flips the combined result.
        Assert.False(action.IsDoable());
        action.useOR = action.negation = false;
        no.negation = true;
        // Negating the false condition makes both conditions pass under AND.
        Assert.True(action.IsDoable());

        Action always;
        Effect<Effect>(out always);
        always.negation = true;
        // An action with no conditions is doable even when negated.
        Assert.True(always.IsDoable());
    }

    [Fact]
    public void EffectStartsOnceItsDelayHasPassedWithTheOvershootThenUpdatesEveryFrame()
    {
        Action action;
        Probe probe = Effect<Probe>(out action);
        probe.delay = 0.5f;
        action.DoAction();
        Host.Frame(0.25f);
        // 0.25 s of the 0.5 s delay has passed.
        Assert.Equal(0, probe.starts);
        Host.Frame(0.35f);
        Assert.Equal(1, probe.starts);
        // 0.25 + 0.35 = 0.6 passes the delay by 0.1, and that overshoot is the first update's
        // time; the next frame adds 0.25 for 0.35.
        Assert.Equal(0.1f, probe.time, 3);
        Host.Frame(0.25f);
        Assert.Equal(0.35f, probe.time, 3);

        probe.Disable();
        // A disabled effect gets no updates.
        Host.Frame(0.25f);
        Assert.Equal(0.35f, probe.time, 3);
        probe.Enable();
        Host.Frame(0.25f);
        // Enabling resumes updates without a second start.
        Assert.Equal(0.6f, probe.time, 3);
        Assert.Equal(1, probe.starts);
    }

    [Fact]
    public void TweenEffectsTweenTheirTargetsAndGoInactiveWhenDone()
    {
        Action action;
        FadeToColorEffect fade = Effect<FadeToColorEffect>(out action);
        MoveToEffect move = action.gameObject.AddComponent<MoveToEffect>();
        LookAtEffect look = action.gameObject.AddComponent<LookAtEffect>();
        Transform point = new GameObject("Point").transform;
        point.position = new Vector3(0, 1, 0);
        fade.targets = new[] { new GameObject("Faded").AddComponent<Renderer>().transform };
        fade.color = new Color(1, 0, 0, 1);
        move.targets = new[] { new GameObject("Moved").transform };
        move.moveTo = point;
        look.target = new GameObject("Turned").transform;
        look.lookTo = point;
        // Each tween takes 0.5 s, so three frames (0.75 s) finish them all.
        fade.time = move.time = look.time = 0.5f;

        action.DoAction();
        Frames(3);
        Assert.Equal(fade.color, fade.targets[0].GetComponent<Renderer>().material.color);
        Assert.Equal(point.position, move.targets[0].position);
        // From the origin toward (0, 1) is atan2(1, 0) = 90°.
        Assert.Equal(90, look.target.eulerAngles.z, 3);
        Assert.False(fade.IsActive() || move.IsActive() || look.IsActive());
    }

    [Fact]
    public void InvokeEffectCallsTheNamedMethodAndLogsAMissingTargetOrName()
    {
        Action action;
        InvokeEffect call = Effect<InvokeEffect>(out action);
        TimeTracker tracker = new GameObject("Tracker").AddComponent<TimeTracker>();
        call.target = tracker;
        call.functionName = "StartTracker";
        // The second effect has no function name and the third no target; each logs its error
        // while the complete one still calls StartTracker.
        action.gameObject.AddComponent<InvokeEffect>().target = tracker;
        action.gameObject.AddComponent<InvokeEffect>().functionName = "StartTracker";

        action.DoAction();
        string log = Log(() => Frames(1));
        Assert.True(tracker.IsStarted());
        Assert.Contains("Error: Function name not set!", log);
        Assert.Contains("Error: Target not set!", log);
    }

    [Fact]
    public void LogMessageEffectLogsAtItsLevel()
    {
        Action action = new GameObject("Action").AddComponent<Action>();
        foreach (LogMessageEffect.LogType type in Enum.GetValues(typeof(LogMessageEffect.LogType)))
        {
            LogMessageEffect effect = action.gameObject.AddComponent<LogMessageEffect>();
            effect.message = "said";
            effect.logType = type;
        }
        action.DoAction();
        // One effect per LogType value, logged in that order with its prefix; newlines become "|"
        // to compare in one string.
        Assert.Equal("said|Warning: said|Error: said|", Log(() => Frames(1)).Replace(Environment.NewLine, "|"));
    }

    [Fact]
    public void SoundEffectsPlayThroughTheSoundManager()
    {
        Scenes.Sounds();
        Action action;
        PlayMusicEffect music = Effect<PlayMusicEffect>(out action);
        music.musicClip = new AudioClip { name = "tune", length = 1 };
        action.gameObject.AddComponent<PlaySoundEffect>().audioClip = new AudioClip { name = "ding", length = 1 };
        // One frame first, so the effects have started up before DoAction.
        Frames(1);
        action.DoAction();
        Frames(1);
        Assert.Same(music.musicClip, SoundManager.Get.music.playingClip);
        Assert.True(Playing("ding"));
    }

    [Fact]
    public void TrackerEffectsStartAndStopATrackerAndInvokeItsActions()
    {
        TimeTracker tracker = new GameObject("Tracker").AddComponent<TimeTracker>();
        Effect started = Seen(out tracker.onStartTracker);
        Effect stopped = Seen(out tracker.onStopTracker);
        Action start, stop;
        Effect<StartTrackerEffect>(out start).target = tracker;
        Effect<StopTracker>(out stop).target = tracker;

        start.DoAction();
        Frames(1);
        Assert.True(tracker.IsStarted() && tracker.enabled && started.IsActive());
        Assert.False(stopped.IsActive());
        stop.DoAction();
        Frames(1);
        Assert.False(tracker.IsStarted() || tracker.enabled);
        Assert.True(stopped.IsActive());
    }

    [Fact]
    public void TimeTrackerInvokesAgainAndAgainWithLoopAndOnceWithout()
    {
        TimeTracker tracker = new GameObject("Tracker").AddComponent<TimeTracker>();
        tracker.time = 0.5f;
        Effect<LogMessageEffect>(out tracker.onTimeElapsed).message = "elapsed";
        tracker.StartTracker();
        // With loop on, nine frames log the message three times; with loop off a fresh start logs
        // it once and the tracker stops.
        Assert.Equal(3, Count(Log(() => Frames(9)), "elapsed"));

        tracker.loop = false;
        tracker.StartTracker();
        Assert.Equal(1, Count(Log(() => Frames(9)), "elapsed"));
        Assert.False(tracker.IsStarted());
    }

    [Fact]
    public void TriggerTrackerInvokesForAllowedTagsFromTriggersAndCollisions()
    {
        GameObject player = new GameObject("Mouse");
        player.tag = "Player";
        GameObject go = new GameObject("Tracker");
        go.AddComponent<Collider>();
        TriggerTracker tracker = go.AddComponent<TriggerTracker>();
        Effect entered = Seen(out tracker.onObjectEnter);
        Effect left = Seen(out tracker.onObjectExit);
        tracker.triggerTags = new[] { "Player" };

        // Only the tags in triggerTags count, so the untagged cat is ignored while the Player's
        // trigger is taken.
        go.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Cat") });
        Assert.False(entered.IsActive());
        go.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
        Assert.True(entered.IsActive());
        // With a null tag list any object counts, here a collision exit.
        tracker.triggerTags = null;
        go.SendMessage("OnCollisionExit", new Collision { gameObject = new GameObject("Cat") });
        Assert.True(left.IsActive());
    }

    [Fact]
    public void TestInvokesItsActionOnce()
    {
        Test test = new GameObject("Test").AddComponent<Test>();
        Effect<LogMessageEffect>(out test.test).message = "tested";
        // Over three frames the action runs only once.
        Assert.Equal(1, Count(Log(() => Frames(3)), "tested"));
    }
}
