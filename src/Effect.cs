using UnityEngine;

/// <summary>
/// Base for delayed effects. The owner has to call UpdateEffect every frame. The effect starts once
/// delay has elapsed and then gets the per-frame update.
/// </summary>
public class Effect : MonoBehaviour
{
    //time to delay effect after invoke
    public float delay;

    //was effect invoked?
    private bool mActivated;

    //was effect started (if delay was used)
    private bool mStarted;

    //wait time that was set using delay property
    private float mWaitTime;

    /// <summary>
    /// Rearms the effect, so calling it again restarts the delay.
    /// </summary>
    public void ActivateEffect()
    {
        mActivated = true; 
        mStarted = false;

        mWaitTime = delay;
    }

    //function that gets invoked when effect acctualy runs
    protected virtual void AddOnActivateEffect()
    {
    }

    //update effect invoking all callbacks 
    public void UpdateEffect(float dt)
    {
        if (!mActivated)
        {
            return;
        }

        // With delay 0.5 and dt 0.6, the effect starts this frame and AddOnUpdateEffect receives
        // the 0.1 overshoot.
        if (mWaitTime > 0)
        {//if wait, count down
            mWaitTime -= dt;

            // If the countdown lands on exactly 0, the effect starts through the else branch on
            // the next frame.
            if (mWaitTime < 0)
            {//when diff is greather, than run, add diff to start callback
                AddOnActivateEffect();
                mStarted = true;

                AddOnUpdateEffect(-mWaitTime);
            }
        }
        else
        {
            if (!mStarted)
            {//first update time in effect run, so start second
                AddOnActivateEffect();
                mStarted = true;
            }

            AddOnUpdateEffect(dt);
        }
    }

    //active update effect, called when after delay is passed
    public virtual void AddOnUpdateEffect(float dt)
    {
    }

    public bool IsActive()
    {
        return mActivated;
    }

    public void Enable()
    {
        mActivated = true;
    }

    public void Disable()
    {
        mActivated = false;
    }
}
