/*
 * Trigger that startles a CatGuard. When a Player-tagged collider enters, it raises onObjectEnter,
 * sends the guard to runToPoint through SomethingCrashed and plays triggerSound. Exits that pass
 * the triggerTags filter raise onObjectExit, and plain collisions only play the sound.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ShockTrigger : Tracker
{
    public string[] triggerTags;

    public CatGuard guard;

    public Transform runToPoint;

    //when the condition is true, invoke 
    public Action onObjectEnter;

    //when the condition is true, invoke 
    public Action onObjectExit;

    //try invoke actions on collision enter (as trigger, just same velocity)
    public bool fireOnCollisionAsTrigger = false;

    public bool autostart = true;

    public AudioClip triggerSound;
    
    private void OnCollisionEnter(Collision collision)
    {
        if (triggerSound)
        {
            SoundManager.Get.PlaySound(triggerSound);
        }
    }

    private void OnCollisionExit(Collision collision)
    {
    }

    private void OnTriggerEnter(Collider otherCollider)
    {
        // Entry checks the Player tag directly rather than going through triggerTags.
        if (otherCollider.tag=="Player")
        {
            Action.InvokeAction(onObjectEnter);
            guard.SomethingCrashed(runToPoint);

            if (triggerSound)
            {
                SoundManager.Get.PlaySound(triggerSound);
            }


        }
    }

    private void OnTriggerExit(Collider otherCollider)
    {
        GameObject go = otherCollider.gameObject;
        if (CanTrigger(go))
        {
            Action.InvokeAction(onObjectExit);
            //invoke on exit
        }
    }

    protected override void AddOnStart()
    {
        if (autostart)
        {
            EnableTracker();
        }

        // With no point set, the guard runs to this trigger's own position.
        if (runToPoint == null)
        {
            runToPoint = transform;
        }
    }

    //check if we can trigger
    protected bool CanTrigger(GameObject o)
    {
        // No tags means every object passes; otherwise the tag must match one entry exactly. For
        // example, tags Box and Crate accept Crate but not crate.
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
}
