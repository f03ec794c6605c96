/*
 * Turns Unity's touch list into virtual callbacks for subclasses. Update, FixedUpdate and
 * LateUpdate each walk the touches in index order. For every touch they first call the phase hook
 * for this object's GUITexture when the touch lands on it, then the matching Anywhere hook, and
 * they call OnNoTouches when there are no touches. Before a touch's hooks run, the loop stores its
 * index in the static currentTouch, which the hooks read in place of a parameter. Subclasses
 * override only the hooks they need; every default is empty.
 */
using UnityEngine;

public class TouchLogic : GameControllerScript {
	
    /// <summary>
    /// Static, so it is shared by every subclass instance and holds the index set by whichever loop
    /// ran last; read it inside a hook, not later. It is an index into this frame's Input.touches,
    /// not a fingerId.
    /// </summary>
    public static int currentTouch;

    /// <summary>
    /// Per-instance index of the touch a subclass is following. The subclasses use 64 as the reset
    /// value, and HideInInspector keeps the field out of the Inspector.
    /// </summary>
    [HideInInspector]
    public int touchToWatch = 64;
	
    /// <summary>
    /// Overrides GameControllerScript's Update. A subclass that overrides it again must call
    /// base.Update() to keep touches dispatched.
    /// </summary>
    public override void Update()
    {
        // With no touches only OnNoTouches fires. All three loops call it, so it can run several
        // times in one frame.
        if (Input.touches.Length <= 0)
        {
            OnNoTouches();
        }
        else
        {
            // Example: with two fingers, one starting on the texture and one elsewhere, i = 0
            // calls OnTouchBegan then OnTouchBeganAnywhere, and i = 1 calls only
            // OnTouchBeganAnywhere.
            for (int i = 0; i < Input.touchCount; i++)
            {
                // Need a currentId variable because OnTouchBegan etc. don't receive
                // the actual number in the received Touch object.
                currentTouch = i;
                // GUITexture Only
                if (this.guiTexture != null)
                {
                    // HitTest takes screen coordinates, the same space as Touch.position. Objects
                    // without a GUITexture go straight to the Anywhere hooks.
                    if (this.guiTexture.HitTest(Input.GetTouch(i).position))
                    {
                        // Actions
                        switch(Input.GetTouch(i).phase)
                        {
                        // Each touch reports Began and Ended once, so one-shot actions belong in
                        // those hooks; Moved and Stationary repeat every frame the touch stays in
                        // that phase.
                        case TouchPhase.Began:
                            OnTouchBegan();
                            break;
                        case TouchPhase.Ended:
                            OnTouchEnded();
                            break;
                        case TouchPhase.Moved:
                            OnTouchMoved();
                            break;
                        case TouchPhase.Stationary:
                            OnTouchStayed();
                            break;
                        case TouchPhase.Canceled:
                            OnTouchCanceled();
                            break;
                        }
                    }
                }
                // Actions for every touch


                switch (Input.GetTouch(i).phase)
                {
                // Runs even when the texture hook has just run, so a subclass that overrides both
                // gets two calls for one touch.
                case TouchPhase.Began:
                    OnTouchBeganAnywhere();
                    break;
                case TouchPhase.Ended:
                    OnTouchEndedAnywhere();
                    break;
                case TouchPhase.Moved:
                    OnTouchMovedAnywhere();
                    break;
                case TouchPhase.Stationary:
                    OnTouchStayedAnywhere();
                    break;
                case TouchPhase.Canceled:
                    OnTouchCanceledAnywhere();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same dispatch on the physics step, calling the Fixed hooks. FixedUpdate can run zero, one or
    /// several times per rendered frame, and each run walks the same touch list.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (Input.touches.Length <= 0)
        {
            OnNoTouches();
        }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // Need a currentId variable because OnTouchBegan etc. don't receive
                // the actual number in the received Touch object.
                currentTouch = i;
                // GUITexture Only
                if (this.guiTexture != null)
                {
                    if (this.guiTexture.HitTest(Input.GetTouch(i).position))
                    {
                        // Actions
                        switch(Input.GetTouch(i).phase)
                        {
                        case TouchPhase.Began:
                            FixedOnTouchBegan();
                            break;
                        case TouchPhase.Ended:
                            FixedOnTouchEnded();
                            break;
                        case TouchPhase.Moved:
                            FixedOnTouchMoved();
                            break;
                        case TouchPhase.Stationary:
                            FixedOnTouchStayed();
                            break;
                        case TouchPhase.Canceled:
                            FixedOnTouchCanceled();
                            break;
                        }
                    }
                }
                // Actions for every touch


                switch (Input.GetTouch(i).phase)
                {
                case TouchPhase.Began:
                    FixedOnTouchBeganAnywhere();
                    break;
                case TouchPhase.Ended:
                    FixedOnTouchEndedAnywhere();
                    break;
                case TouchPhase.Moved:
                    FixedOnTouchMovedAnywhere();
                    break;
                case TouchPhase.Stationary:
                    FixedOnTouchStayedAnywhere();
                    break;
                case TouchPhase.Canceled:
                    FixedOnTouchCanceledAnywhere();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same dispatch again after every Update has run, calling the Late hooks; use them for
    /// reactions that need this frame's Update results.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (Input.touches.Length <= 0)
        {
            OnNoTouches();
        }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // Need a currentId variable because OnTouchBegan etc. don't receive
                // the actual number in the received Touch object.
                currentTouch = i;
                // GUITexture Only
                if (this.guiTexture != null)
                {
                    if (this.guiTexture.HitTest(Input.GetTouch(i).position))
                    {
                        // Actions
                        switch(Input.GetTouch(i).phase)
                        {
                        case TouchPhase.Began:
                            LateOnTouchBegan();
                            break;
                        case TouchPhase.Ended:
                            LateOnTouchEnded();
                            break;
                        case TouchPhase.Moved:
                            LateOnTouchMoved();
                            break;
                        case TouchPhase.Stationary:
                            LateOnTouchStayed();
                            break;
                        case TouchPhase.Canceled:
                            LateOnTouchCanceled();
                            break;
                        }
                    }
                }
                // Actions for every touch

                switch (Input.GetTouch(i).phase)
                {
                case TouchPhase.Began:
                    LateOnTouchBeganAnywhere();
                    break;
                case TouchPhase.Ended:
                    LateOnTouchEndedAnywhere();
                    break;
                case TouchPhase.Moved:
                    LateOnTouchMovedAnywhere();
                    break;
                case TouchPhase.Stationary:
                    LateOnTouchStayedAnywhere();
                    break;
                case TouchPhase.Canceled:
                    LateOnTouchCanceledAnywhere();
                    break;
                }
            }
        }
    }

    // Action functions for guitextures hit by touches
    public virtual void OnNoTouches() {}
    /// <summary>
    /// Called only when this object's GUITexture is hit, so overriding these has no effect on an
    /// object without one.
    /// </summary>
    public virtual void OnTouchBegan() {}
    public virtual void OnTouchMoved() {}
    public virtual void OnTouchStayed() {}
    public virtual void OnTouchEnded() {}
    public virtual void OnTouchCanceled() {}

    // Action functions for any touch
    public virtual void OnTouchBeganAnywhere() {}
    public virtual void OnTouchMovedAnywhere() {}
    public virtual void OnTouchStayedAnywhere() {}
    public virtual void OnTouchEndedAnywhere() {}
    public virtual void OnTouchCanceledAnywhere() {}

    /// <summary>
    /// The Late and Fixed sets mirror the two sets above and are called from LateUpdate and
    /// FixedUpdate.
    /// </summary>
    public virtual void LateOnTouchBegan() {}
    public virtual void LateOnTouchMoved() {}
    public virtual void LateOnTouchStayed() {}
    public virtual void LateOnTouchEnded() {}
    public virtual void LateOnTouchCanceled() {}

    public virtual void LateOnTouchBeganAnywhere() {}
    public virtual void LateOnTouchMovedAnywhere() {}
    public virtual void LateOnTouchStayedAnywhere() {}
    public virtual void LateOnTouchEndedAnywhere() {}
    public virtual void LateOnTouchCanceledAnywhere() {}

    public virtual void FixedOnTouchBegan() {}
    public virtual void FixedOnTouchMoved() {}
    public virtual void FixedOnTouchStayed() {}
    public virtual void FixedOnTouchEnded() {}
    public virtual void FixedOnTouchCanceled() {}

    /// <summary>
    /// These run per physics step, so a Began touch can be reported here more than once, or not at
    /// all, within one frame.
    /// </summary>
    public virtual void FixedOnTouchBeganAnywhere() {}
    public virtual void FixedOnTouchMovedAnywhere() {}
    public virtual void FixedOnTouchStayedAnywhere() {}
    public virtual void FixedOnTouchEndedAnywhere() {}
    public virtual void FixedOnTouchCanceledAnywhere() {}
}
