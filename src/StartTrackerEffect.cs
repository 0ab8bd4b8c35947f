/*
 * Effect that starts the target tracker when activated.
 */
using UnityEngine;

//start tracker
public class StartTrackerEffect : Effect
{
    public Tracker target;

    protected override void AddOnActivateEffect()
    {
        base.AddOnActivateEffect();

        target.StartTracker();
    }
}
