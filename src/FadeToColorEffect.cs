/*
 * Effect that, once its delay has passed, tweens each target's color to color over time with the
 * ease curve.
 */
using UnityEngine;

//fade to color effect (uses LeanTween)
public class FadeToColorEffect : Effect
{
    public Transform[] targets;

    public float time = 1;

    public AnimationCurve ease = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

    public Color color = Color.white;

    protected override void AddOnActivateEffect()
    {
        base.AddOnActivateEffect();

        //enable effect
        Enable();
        
        foreach (Transform t in targets)
        {
            // Each target's tween calls MoveDone, so the first one to finish disables the effect.
            LeanTween.color(t.gameObject, color, time).setEase(ease).onComplete = MoveDone;
        }
    }

    protected void MoveDone()
    {
        //disable from active
        Disable();
    }
}
