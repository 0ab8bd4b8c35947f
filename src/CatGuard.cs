/*
 * Drives a patrolling guard as a small state machine: idle, walk, shock and run states share the
 * guard's fields through Init and switch via ChangeState. Each frame Update advances the current
 * state, then compares the guard's x position with the movingTo target and sends EndPointReached
 * once it has passed it. Walking bounces between moveLeft and moveRight by mirroring localScale.x.
 * A shock from SomethingCrashed plays the shock clip, then runs toward the given point and idles
 * there. A player entering a forwarded trigger raises onPlayerSeen and sets the guard idle.
 */
using System;
using UnityEngine;
using Melvonia;

public class CatGuard : MonoBehaviour, ICallOnCollide
{
    public AnimationClip idle;
    public AnimationClip shock;
    public AnimationClip walk;
    public AnimationClip run;

    public Transform moveLeft;
    public Transform moveRight;

    /// <summary>
    /// Point the guard is heading to: TurnLeft and TurnRight set it to moveLeft or moveRight,
    /// SomethingCrashed sets it to the crash point, and Update compares the guard's x against it.
    /// </summary>
    private Transform movingTo;

    public float walkSpeed = 5.0f;
    public float runSpeed = 10.0f;

    public Action onPlayerSeen;

    //state enumeration major states CatGuard can switch between
    public enum StateEvent
    {
        Shock,
        EndPointReached,
        Chase,
        Idle,
        CaughtMouse
    }

    //current guard states
    private State mState;

    /// <summary>
    /// should the guard move ?
    /// </summary>
    public bool isStatic = false;

    public bool startLeft = true;
        
    /// <summary>
    /// Facing flag read by WalkState.EnterState to pick the first direction, and by Update to
    /// decide which side counts as passing movingTo.
    /// </summary>
    public bool turnedLeft = true;

    //states for state machine
    public IdleState idleState = new IdleState();
    public WalkState walkState = new WalkState();
    public ShockState shockState = new ShockState();
    public RunState runState = new RunState();
    public AudioClip shockAudio;

    public void Start()
    {
        idleState.Init(this);
        walkState.Init(this);
        shockState.Init(this);
        runState.Init(this);

        // Must run before the first ChangeState, because WalkState.EnterState reads turnedLeft to
        // choose between TurnLeft and TurnRight.
        if (!startLeft)
        {
            turnedLeft = false;
        }

        if (!isStatic)
        {//if is not static, start walking
            ChangeState(walkState);
        }
        else
        {
            ChangeState(idleState);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //update
        if (!isStatic)
        {
            mState.Update(Time.deltaTime);

            //check if destination reached by distance
            if (movingTo == moveLeft)
            {
                if (transform.position.x < moveLeft.position.x)
                {
                    mState.HandleEvent(StateEvent.EndPointReached);
                    return;
                }
            }

            if (movingTo == moveRight)
            {
                if (transform.position.x > moveRight.position.x)
                {
                    mState.HandleEvent(StateEvent.EndPointReached);
                    return;
                }
            }

            // Covers any other target, such as a crash point. Passing it in the facing direction
            // sends EndPointReached, which RunState turns into idle; states with no handler ignore
            // it.
            if (turnedLeft)
            {
                if (transform.position.x < movingTo.position.x)
                {
                    mState.HandleEvent(StateEvent.EndPointReached);
                }
            }
            else
            {
                if (transform.position.x > movingTo.position.x)
                {
                    mState.HandleEvent(StateEvent.EndPointReached);
                }
            }
        }
        else
        {
            // A static guard skips state updates and replays the idle clip every frame.
            GetComponent<Animation>().Play(idle.name);
        }
    }

    public void ChangeState(State st)
    {//exit current state
        // Null only on the first call from Start. The old state exits before mState changes, and
        // EnterState receives the previous state.
        if (mState != null)
            mState.ExitState(st);
        //change state
        State prevState = mState;
        mState = st;
        //enter state
        st.EnterState(prevState);
    }
    #region states of statemachine
    //state base
    [Serializable]
    public class State
    {
        /// <summary>
        /// Owning guard, set by Init in Start. Every state method dereferences it, so Init must run
        /// before any state is entered.
        /// </summary>
        protected CatGuard guard;

        public virtual void EnterState(State prevState)
        {
            //force -> override this
        }

        public virtual void ExitState(State nextState)
        {
            //force -> override this
        }

        public virtual void Update(float dt)
        {
            //force -> override this
        }

        public void Init(CatGuard guard)
        {
            this.guard = guard;
        }

        /// <summary>
        /// handle state event 
        /// </summary>
        public virtual void HandleEvent(StateEvent ev)
        {

        }

        /// <summary>
        /// handle state event when try to scare 
        /// </summary>
        public void HandleShock(StateEvent ev)
        {
            // Shared by subclasses: only Shock switches to shockState, and any other event is
            // dropped.
            if (ev == StateEvent.Shock)
            {
                guard.ChangeState(guard.shockState);
            }
        }

        //movement methods as mirroring etc.
        public void TurnLeft()
        {
            // A positive x scale is the left-facing pose. Only a negative scale is flipped, so
            // repeated calls don't toggle it. The call also aims movingTo at moveLeft.
            Vector3 scale = guard.transform.localScale; 
            if (scale.x < 0)
            {
                scale.x = -scale.x;
                guard.transform.localScale = scale;
            }

            guard.turnedLeft = true;
            guard.movingTo = guard.moveLeft;
        }

        public void TurnRight()
        {
            // Mirror of TurnLeft: it forces the x scale negative and aims movingTo at moveRight.
            Vector3 scale = guard.transform.localScale; 
            if (scale.x > 0)
            {
                scale.x = -scale.x;
                guard.transform.localScale = scale;
            }
            guard.turnedLeft = false;
            guard.movingTo = guard.moveRight;
        }
    }

    public class IdleState : State
    {
        public override void EnterState(State prevState)
        {
            guard.GetComponent<Animation>().Play(guard.idle.name);
        }

        public override void ExitState(State nextState)
        {

        }

        public override void Update(float dt)
        {
        }
    }

    //standard walk state
    public class WalkState : State
    {
        public override void EnterState(State prevState)
        {
            if (guard.turnedLeft)
            {
                TurnLeft();
            }
            else
            {
                TurnRight();
            }

            guard.GetComponent<Animation>().Play(guard.walk.name);
        }

        public override void ExitState(State nextState)
        {
            
        }

        public override void Update(float dt)
        {
            if (guard.turnedLeft)
            {
                // Moves along x by speed times dt, negative when facing left. GetSpeed lets
                // RunState reuse this method at runSpeed.
                guard.transform.Translate(new Vector3(-GetSpeed() * dt, 0, 0));
            }
            else
            {
                guard.transform.Translate(new Vector3(GetSpeed() * dt, 0, 0));
            }
        }

        public override void HandleEvent(StateEvent ev)
        {
            // Reaching moveLeft turns the guard right; any other endpoint turns it left.
            if (ev == StateEvent.EndPointReached)
            {
                if (guard.movingTo == guard.moveLeft)
                {
                    TurnRight();
                }
                else
                {
                    TurnLeft();
                }
            }
            else
            {
                // Events other than EndPointReached go to HandleShock, so among these states only
                // walking reacts to Shock.
                HandleShock(ev);
            }
        }

        public virtual float GetSpeed()
        {
            return guard.walkSpeed;
        }
    };

    //shock state when had been scared      
    public class ShockState : State
    {
        private float mWait;

        public override void EnterState(State prevState)
        {
            guard.GetComponent<Animation>().Play(guard.shock.name);
            SoundManager.Get.PlaySound(guard.shockAudio);
            // Countdown seeded with the clip length, so the run starts when the shock clip
            // finishes. For example, a 1.5 s clip at 60 fps takes about 90 frames.
            mWait = guard.shock.length;
        }

        public override void ExitState(State nextState)
        {

        }

        public override void Update(float dt)
        {
            if (mWait > 0)
            {
                mWait -= dt;

                if (mWait <= 0)
                {
                    // Fires only on the frame the countdown crosses zero, because the outer check
                    // stops any further decrements.
                    guard.ChangeState(guard.runState);
                }
            }
        }

        /// <summary>
        /// Empty, so both shocks and endpoints are ignored while the guard is shocked.
        /// </summary>
        public override void HandleEvent(StateEvent ev)
        {
        }
    }

    public class RunState : WalkState
    {
        public override void EnterState(State prevState)
        {
            //fast mirroring
            Transform runTarget = guard.movingTo;
            // Faces the target by comparing x positions. TurnLeft and TurnRight overwrite movingTo
            // with a patrol end, so the saved runTarget is restored afterwards.
            if (guard.movingTo.position.x < guard.transform.position.x)
            {
                TurnLeft();
            }
            else
            {
                TurnRight();
            }

            guard.movingTo = runTarget;


            guard.GetComponent<Animation>().Play(guard.run.name);
        }

        public override void ExitState(State nextState)
        {

        }

        public override void HandleEvent(StateEvent ev)
        {
            if (ev == StateEvent.EndPointReached)
            {
                // Arriving at the run target ends the chase in idle; Shock is not handled here.
                guard.ChangeState(guard.idleState);
            }
        }

        public override float GetSpeed()
        {
            return guard.runSpeed;
        }
    }
    #endregion 
    
    private static string playerTag = "Player";

    //public functions for external extension (messaging) 
    public void RecieveOnTriggerEnter(Collider col)
    {
        // Called through ICallOnCollide by a forwarding collider; only colliders tagged Player
        // count.
        if (col.tag.Equals(playerTag))
        {
            //we have to notify vision!
            Action.InvokeAction(onPlayerSeen);

            ChangeState(idleState);
        }
    }

    public void RecieveOnTriggerExit(Collider col)
    {
    }


    public void SomethingCrashed(Transform point)
    {//model receive message 
        // A static guard is first switched to walking so that the following Shock event reaches a
        // state that handles it.
        if (isStatic)
        {
            isStatic = false;
            ChangeState(walkState);
        }
        
        // Shock is sent before movingTo changes. ShockState.EnterState doesn't use movingTo, and
        // RunState later reads it as the run target. Outside walking the event is ignored, but
        // movingTo still changes.
        mState.HandleEvent(StateEvent.Shock);
        movingTo = point;
    }
}
