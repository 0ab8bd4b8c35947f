/*
 * Effect that, when activated, calls the method named functionName on target through Unity's
 * Invoke with no delay. It logs an error instead when the target or the name is missing.
 */
using UnityEngine;

//Invoke gives the power to invoke any function on any mono-behaviour object
public class InvokeEffect : Effect
{
    public MonoBehaviour target;
    public string functionName;

    protected override void AddOnActivateEffect()
    {
        base.AddOnActivateEffect();

        if (target)
        {
            if (!string.IsNullOrEmpty(functionName))
            {
                target.Invoke(functionName, 0.0f);
            }
            else
            {
                Debug.LogError("Function name not set!", this);
            }
        }
        else
        {
            Debug.LogError("Target not set!", this);
        }
    }
}
