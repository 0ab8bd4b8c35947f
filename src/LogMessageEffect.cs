/*
 * Effect that writes message to the Unity console on activation, at the level chosen by logType.
 * The component is passed as context, so selecting the entry selects the component.
 */
using UnityEngine;

public class LogMessageEffect : Effect
{
    public enum LogType
    {
        Debug,
        Warning,
        Error
    }

    public string message;
    public LogType logType;

    protected override void AddOnActivateEffect()
    {
        base.AddOnActivateEffect();

        switch(logType)
        {
            case LogType.Debug:
                Debug.Log(message,this);
                break;
            case LogType.Warning:
                Debug.LogWarning(message,this);
                break;
            case LogType.Error:
                Debug.LogError(message,this);
                break;
        }
    }
}
