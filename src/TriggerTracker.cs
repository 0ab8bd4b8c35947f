using System;
using UnityEngine;

//TriggerTracker implements simple events for collision callbacks
//very customizable and useful for testing
//maybe it should be extracted more when used in release as it is used just for invoking one option
[RequireComponent(typeof(Collider))]
public class TriggerTracker : Tracker
{
    public string[] triggerTags;
    //when the condition is true, invoke 
    public Action onObjectEnter;

    //when the condition is true, invoke 
    public Action onObjectExit;

    //try invoke actions on collision enter (as trigger, just same velocity)
    public bool fireOnCollisionAsTrigger = false;

    public bool autostart = true;

    private void OnCollisionEnter(Collision collision)
    {
        GameObject go = collision.gameObject;
        // The action runs before the subclass hook on both enter and exit.
        if (CanTrigger(go))
        {
            Action.InvokeAction(onObjectEnter);
            AddOnObjectEnter();
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        GameObject go = collision.gameObject;
        if (CanTrigger(go))
        {
            Action.InvokeAction(onObjectExit);
            AddOnObjectExit();
        }
    }

    private void OnTriggerEnter(Collider otherCollider)
    {
        GameObject go = otherCollider.gameObject;
        if (CanTrigger(go))
        {
            Action.InvokeAction(onObjectEnter);
            AddOnObjectEnter();
        }
    }

    private void OnTriggerExit(Collider otherCollider)
    {
        GameObject go = otherCollider.gameObject;
        if (CanTrigger(go))
        {
            Action.InvokeAction(onObjectExit);
            AddOnObjectExit();
        }
    }

    protected override void AddOnStart()
    {
        if (autostart)
        {
            EnableTracker();
        }
    }

    //check if we can trigger
    protected bool CanTrigger(GameObject o)
    {
        // A null or empty tags list lets every object trigger.
        if (triggerTags == null || triggerTags.Length == 0)
            return true;

        string goTag = o.tag; 
        foreach (string tag in triggerTags)
        {
            if (goTag.Equals(tag))
            {
                return true;
            }
        }

        return false;
    }

    protected virtual void AddOnObjectEnter()
    {
    }

    protected virtual void AddOnObjectExit()
    {
    }
}
