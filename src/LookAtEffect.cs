/*
 * Effect that turns target in 2D to face lookTo by tweening its z rotation, then marks itself
 * inactive.
 */
using UnityEngine;

public class LookAtEffect : Effect
{
    public Transform target;
    public Transform lookTo;

    //tween entity
    private LTDescr mTween;

    public float time = 1;
    public AnimationCurve ease = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

    protected override void AddOnActivateEffect()
    {
        base.AddOnActivateEffect();

        //enable effect
        Enable();

        //2d
        Vector3 lookAtDir = lookTo.position - target.position;
        // Angle of the direction in degrees from the x axis. For example, lookTo directly above
        // gives atan2(1, 0) = 90.
        float angle = Mathf.Atan2(lookAtDir.y, lookAtDir.x) * Mathf.Rad2Deg;

        Vector3 goTo = new Vector3(0, 0, angle);

        mTween = LeanTween.rotate(target.gameObject, goTo, time);
        mTween.setEase(ease).onComplete = MoveDone;
    }

    protected void MoveDone()
    {
        //disable from active
        Disable();
    }
}
