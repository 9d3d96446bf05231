/*
 * Moves a Unity object in step with the DHFixedUpdator lockstep, in one of four modes picked by an
 * Initialize call. Awake registers with the singleton updater and keeps the returned ID so
 * OnDestroy can unregister. Each FixedStep does nothing until StartMoving sets the active flag. It
 * then holds still, copies a target's pose with a vertical offset, moves at a fixed velocity, or
 * homes in on a target at a fixed speed, scaling motion by the updater's currentStepDelta and
 * turning to face the direction of travel.
 */
using UnityEngine;

public class DHColliderMover : MonoBehaviour, DHIFixedUpdatee {

    /// <summary>
    /// If a mover keeps following target with specified speed, there may be a special criteria for mover to be destroyed.
    /// Since we never use other criteria, loop type indicate this criterion. To detect this close tolerance, the mover
    /// should have message ReachedTooCloseToTarget() defined.
    /// </summary>
    public const float MAX_CLOSE_TOLERANCE = 0.010000001f;

    /*------------------------------------------------------------*/

    private const string stringNameOfUpdatee = "DHColliderMover";

    float speedFloatPerSec;
    Vector3 speedVecPerSecond = Vector3.zero;

    /// <summary>
    /// Stays -1 until Awake registers; OnDestroy hands this ID back to remove the entry.
    /// </summary>
    int lockstepID = -1;
    bool isActive = false;

    enum MoverType {
        Invalid = 0,
        StayingStill,
        Attached,
        MoveWithSpeed,
        FollowTargetWithSpeed,
    }
    /// <summary>
    /// Defaults to Invalid, which no case in FixedStep matches, so an active but uninitialized
    /// mover stays put.
    /// </summary>
    MoverType currentMoverType;
    Transform attachedTarget;
    float yOffset;

    Transform selfTransform;

    /*------------------------------------------------------------*/

    #region MonoBehaviour

    public void Awake() {

        selfTransform = transform;

        // lockstep registration
        lockstepID = DHFixedUpdator.Singleton.AddUpdatee(this);
    }

    public void OnDestroy()
    {
        DHFixedUpdator.Singleton.RemoveUpdatee(lockstepID);        
    }

    #endregion

    #region Don't Change!
    /// <summary>
    /// Derived classes may use NameOfUpdatee(), but they can't override it.
    /// </summary>
    public string NameOfUpdatee() { return stringNameOfUpdatee; }
    #endregion

    public void FixedStep(DHFixedUpdator Global) {

        // The Initialize methods only choose the mode; StartMoving must also be called before
        // anything moves.
        if (isActive == false) return;

        switch (currentMoverType) {
            case MoverType.StayingStill:

                break;
            case MoverType.Attached:

                // Example: a target at (0,0,0) with yOffset 1.5 puts the mover at (0,1.5,0).
                selfTransform.position = attachedTarget.position + Vector3.up * yOffset;
                selfTransform.rotation = attachedTarget.rotation;

                break;
            case MoverType.MoveWithSpeed:

                selfTransform.position += speedVecPerSecond * DHFixedUpdator.currentStepDelta;
                selfTransform.LookAt(selfTransform.position + speedVecPerSecond);

                break;
            case MoverType.FollowTargetWithSpeed:

                Vector3 displacement = attachedTarget.position - selfTransform.position;

                // Squared length is compared, so the threshold distance is about 0.1 units; the
                // message repeats every step while inside it, and this step's movement still goes
                // ahead.
                if (Vector3.SqrMagnitude(displacement) < MAX_CLOSE_TOLERANCE) {

                    SendMessage("ReachedTooCloseToTarget", SendMessageOptions.DontRequireReceiver);
                }

                // After normalizing, the step length is speed times delta whatever the distance:
                // speed 5 and delta 0.02 give 0.1 units.
                displacement.Normalize();
                displacement *= speedFloatPerSec;

                selfTransform.position += displacement * DHFixedUpdator.currentStepDelta;
                selfTransform.LookAt(selfTransform.position + displacement);

                break;
        }
    }

    public virtual void LateFixedStep(DHFixedUpdator Global) {
    }

    public void TurnStarting(DHFixedUpdator Global) { }

    public void TurnFinished(DHFixedUpdator Global) { }

    public void TurnPaused(DHFixedUpdator Global) {}

    public void UpdateeDestroyed(DHFixedUpdator Global) {}


    public void InitializeWithStayingStillType() {

        currentMoverType = MoverType.StayingStill;


    }
    public void InitializeWithAttachedType(Transform Target, float YOffset) {

        currentMoverType = MoverType.Attached;

        attachedTarget = Target;

        yOffset = YOffset;
    }
    /// <summary>
    /// Vector3 is a struct, so the field keeps a copy and later changes to the caller's vector have
    /// no effect.
    /// </summary>
    public void InitializeWithMoveType(ref Vector3 SpeedVecPerSecond) {

        currentMoverType = MoverType.MoveWithSpeed;

        speedVecPerSecond = SpeedVecPerSecond;
    }
    public void InitializeWithFollowingType(Transform Target, float SpeedValue) {

        currentMoverType = MoverType.FollowTargetWithSpeed;

        attachedTarget = Target;

        speedFloatPerSec = SpeedValue;
    }





    /// <summary>
    /// Only toggles whether FixedStep acts; the mode and its parameters are kept across stop and
    /// start.
    /// </summary>
    public void StartMoving() { isActive = true; }
    public void StopMoving() { isActive = false; }

}
