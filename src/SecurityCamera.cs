using System;
using UnityEngine;

/// <summary>
/// Sweeps between lookAtA and LookAtB, pausing wait seconds between sweeps. While the player is in
/// view it tracks them every frame.
/// </summary>
public class SecurityCamera : MonoBehaviour, Melvonia.ICallOnCollide
{
    public Transform movingPartPivot;
    public Transform lookAtA;
    public Transform LookAtB;
    
    /// <summary>
    ///is security camera right? 
    /// </summary>
    public bool right;

    //remaining hold time before next sweep
    private float mWait;
    
    public float maxX;
    public float minX;

    private Transform lookingAt;
    private bool mBlocked;

    //seen player transform will see at
    private Transform playerSeen;

    public Action onPlayerSeen;

    //rotation tween time
    public float time = 1.0f;

    //rotation tween time
    public float playerFollowTime = 0.3f;

    //hold time between sweeps
    public float wait = 2.0f;

    public AnimationCurve ease = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

    private void Start()
    {
        // minX and maxX are worked out from the look points on Start, overwriting any inspector
        // values.
        maxX = lookAtA.position.x;
        minX = LookAtB.position.x;

        //maybe points are swaped
        if (maxX < minX)
        {//swap
            float tmp = maxX;
            maxX = minX;
            minX = tmp;
        }
    }

    public void Update()
    {
        // mBlocked stays true while a rotation tween runs, so a new sweep never starts mid-tween.
        if (!mBlocked)
        {
            // While the player is seen, a tween starts each time the last one ends, and
            // onPlayerSeen is raised on each of those frames.
            if (playerSeen)
            {//chase player
                Tween(playerSeen, playerFollowTime);
                Action.InvokeAction(onPlayerSeen);
            }
            else if (mWait <= 0)
            {//simple frawl A - B
                // The sweep alternates: after lookAtA it goes to LookAtB, and from anything else
                // it goes to lookAtA.
                if (lookingAt != lookAtA)
                {
                    Tween(lookAtA, time);
                }
                else
                {
                    Tween(LookAtB, time);
                }
            }
            else
            {//hold
                mWait -= Time.deltaTime;
            }
        }
    }

    public void Tween(Transform t, float tweenTime)
    {//smootly move A - B - A - B - B - A - A - B - A - ...
        lookingAt = t;
        mBlocked = true;
        mWait = wait;

        Vector3 pos = t.position;
        // Targets outside the minX..maxX span are refused and unblock at once, with mWait already
        // reset.
        if ((minX > pos.x) || (maxX < pos.x))
        {
            Debug.Log("Pos out of range, min: " + minX + " max: " + maxX);
            mBlocked = false;
            return;
        }

        // Points from the target back to the pivot. A right-side camera negates the vector so that
        // it faces the other way.
        Vector3 dir = movingPartPivot.position - t.position;
        if (right)
            dir = -dir;
        //2d
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        Vector3 goTo = new Vector3(0, 0, angle);

        // The hold countdown starts only after unblock, once the rotation has finished.
        LeanTween.rotate(movingPartPivot.gameObject, goTo, tweenTime)
            .setEase(ease).onComplete = unblock;
    }

    //enable new move
    public void unblock()
    {
        mBlocked = false;
    }

    protected static string playerTag = "Player";

    //public functions for external extension (messaging) 
    public void RecieveOnTriggerEnter(Collider col)
    {
        // Keeps the player's transform so Update can keep tracking it until it leaves.
        if (col.tag.Equals(playerTag))
        {
            playerSeen = col.transform;
            
            //we have to notify vision!
            Action.InvokeAction(onPlayerSeen);
        }
    }

    public void RecieveOnTriggerExit(Collider col)
    {
        if (col.tag.Equals(playerTag))
        {
            playerSeen = null;
        }
    }
}
