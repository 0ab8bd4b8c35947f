using UnityEngine;

public class Condition : MonoBehaviour
{
    //if true, condition is yes
    public bool state = true;

    //inverse the value
    public bool negation = false;
    
    /// <summary>
    /// Gives the evaluated state, flipped when negation is set.
    /// </summary>
    public bool IsDoable()
    {
        bool result = IsReallyDoable();
        if (negation)
            result = !result;
        return result;
    }

    /// <summary>
    /// Subclasses override this to supply the real test. Negation is still applied by IsDoable.
    /// </summary>
    protected virtual bool IsReallyDoable()
    {
        return state;
    }
}
