using System;

//TimeTracker invokes given callback effect after specified amount of time has passed
//by its looping property it can invoke repeatedly or just once
public class TimeTracker : Tracker
{
    //when the condition is true, invoke 
    public Action onTimeElapsed;

    public float time = 1.0f;
    public bool loop = true;

    //time to wait for time has passed
    protected float mWaitTime = 0.0f;

    /// <summary>
    /// Each StartTracker restarts the full countdown.
    /// </summary>
    protected override void AddOnStartTracker()
    {
        base.AddOnStartTracker();

        mWaitTime = time;
    }

    protected override void AddOnStopTracker()
    {
        base.AddOnStopTracker();
    }

    protected override void AddOnUpdate()//should check when time passed
    {
        base.AddOnUpdate();

        //call event when time has passed
        if (mWaitTime > 0.0f)
        {
            mWaitTime -= UnityEngine.Time.deltaTime;
        }
        else
        {//invoke callback
            Action.InvokeAction(onTimeElapsed);

            //if not loop, terminate
            if (loop)
            {
                mWaitTime = time;
            }
            else
            {
                // Non-looping trackers stop after one firing and disable the component.
                this.StopTracker();
            }
        }
    }
}
