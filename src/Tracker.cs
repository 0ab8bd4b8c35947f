using System;
using UnityEngine;

/// <summary>
/// Base for start/stop components. Update runs AddOnUpdate only once started. Otherwise the
/// component disables itself on its first Update.
/// </summary>
public class Tracker : MonoBehaviour 
{
    //when the condition is true, invoke 
    public Action onStartTracker;

    //when the condition is false, invoke 
    public Action onStopTracker;

    private bool mStarted;

    private void Start()
    {
        AddOnStart();
    }

    private void Update()
    {
        if (mStarted)
        {
            AddOnUpdate();
        }
        else
        {
            // An enabled but unstarted tracker switches itself off, so EnableTracker alone lasts
            // only until the next frame.
            DisableTracker();
        }
    }

    protected virtual void AddOnStart()
    {

    }

    protected virtual void AddOnStartTracker()
    {

    }

    protected virtual void AddOnStopTracker()
    {

    }

    protected virtual void AddOnUpdate()
    {

    }

    /// <summary> wakeup from idle
    public void EnableTracker()
    {
        enabled = true;
    }

    /// <summary> idle
    public void DisableTracker()
    {
        enabled = false;
    }

    /// <summary> Start collider tracking
    public void StartTracker()
    {
        // The flag is set before the hooks, so that AddOnStartTracker and listeners see IsStarted
        // as true.
        mStarted = true; 
        EnableTracker();
        AddOnStartTracker();

        Action.InvokeAction(onStartTracker);
    }

    /// <summary> stop collider tracking
    public void StopTracker()
    {
        // The flag is cleared before the callbacks, so a listener may call StartTracker again.
        mStarted = false;
        DisableTracker();
        AddOnStopTracker();

        Action.InvokeAction(onStopTracker);
    }

    public bool IsStarted()
    {
        return mStarted;
    }
}
