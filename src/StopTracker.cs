/*
 * Effect that stops the target tracker when activated.
 */
using UnityEngine;

//stop tracker
public class StopTracker : Effect
{
    public Tracker target;

    protected override void AddOnActivateEffect()
    {
        base.AddOnActivateEffect();

        target.StopTracker();
    }
}
