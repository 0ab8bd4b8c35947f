/*
 * Effect that tweens each target to moveTo's position, read once at activation, so later moves of
 * moveTo don't redirect the tweens. The first tween to finish disables the effect.
 */
using UnityEngine;

//MoveToEffect moves multiple observants to one point
public class MoveToEffect : Effect
{
    public Transform[] targets;
    public Transform moveTo;

    public float time = 1;
    public AnimationCurve ease = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

    protected override void AddOnActivateEffect()
    {
        base.AddOnActivateEffect();

        //enable effect
        Enable();

        Vector3 moveToPosition = moveTo.position;
        foreach (Transform t in targets)
        {
            LeanTween.move(t.gameObject, moveToPosition, time).setEase(ease).onComplete = MoveDone;
        }
    }

    protected void MoveDone()
    {
        //disable from active
        Disable();
    }
}
