/*
 * Drives scripted movement for one entity while the extension is attached. Callers configure it
 * with set, and the entity's FixedUpdate calls movement_Update each tick in place of input. A
 * false return means the move ended, and the entity then drops the extension.
 */
using UnityEngine;

public class cEntityExtension_Automove {
    public const int TYPE_WALKTO = 0;
    public const int TYPE_LEAP = 1;
    public const float TIMEOUT_WALK_5s = 5F;
    cEntity mLinkedEntity;

    public int mType;
    public float mTimeLeft;
    /// <summary>
    /// An absolute target position for TYPE_WALKTO, or a direction for TYPE_LEAP, which is
    /// normalized each tick.
    /// </summary>
    public Vector3 mTargetPositionOrDirection = new Vector3();
    public float mSpeedMult = 1f;

    public cEntityExtension_Automove(cEntity entityIn) { mLinkedEntity = entityIn; }

    public void set(int typeIn, Vector3 targetOrDirectionIn, float speedMultIn, float timeLeft) {
        mTargetPositionOrDirection = targetOrDirectionIn;
        mType = typeIn;
        mTimeLeft = timeLeft;
        mSpeedMult = speedMultIn;
    }

    /// <summary>
    /// For a walk, time is counted down first, and the move stops when it runs out or when the
    /// target is within one pixel width. Otherwise the direction is normalized and the body moved
    /// by speed times deltaTime. The map position is then synced from the transform, with facing
    /// and sorting updated, and walk animation set.
    /// </summary>
    public bool movement_Update(Vector3 currentPositionIn) {
        if (mType == TYPE_WALKTO) {
            
            //timeout
            mTimeLeft -= Time.deltaTime;
            if (mTimeLeft <= 0f) { mLinkedEntity.animation_SetMoving(false); return false; }

            //direction            
            Vector3 direction = mTargetPositionOrDirection - currentPositionIn;

            //finishing            
            float mag = direction.magnitude;
            if (mag <= cGameSettings.UNITY_PIXELW) {
                mLinkedEntity.animation_SetMoving(false);
                return false;
            }

            //movement
            direction /= mag;
            if (mLinkedEntity.mPlayerData != null)
            {
                // Player and non-player speeds differ only in which speed getter is used;
                // mSpeedMult is passed as the extra multiplier.
                mLinkedEntity.mRigidbody2D.MovePosition(currentPositionIn + (direction * Time.deltaTime * mLinkedEntity.getMovementSpeed_Player(mSpeedMult)));
            }
            else {
                mLinkedEntity.mRigidbody2D.MovePosition(currentPositionIn + (direction * Time.deltaTime * mLinkedEntity.getMovementSpeed_NonPlayer(mSpeedMult)));
            }

            //map position update
            mLinkedEntity.mMapPosition.setFromUnityPosition(mLinkedEntity.transform.position);

            //flip if moving left
            mLinkedEntity.flip_Set(direction.x < 0);

            //sorting order update
            mLinkedEntity.setSortingOrder();

            //animation
            mLinkedEntity.animation_SetMoving(true);

            //default return
            return true;
        } else if (mType == TYPE_LEAP) {

            //timeout
            mTimeLeft -= Time.deltaTime;
            // A leap ends only on timeout and sets no animation or facing here.
            if (mTimeLeft <= 0f) { return false; }

            if (mLinkedEntity.mPlayerData != null)
            {
                mLinkedEntity.mRigidbody2D.MovePosition(currentPositionIn + (mTargetPositionOrDirection.normalized * Time.deltaTime * mLinkedEntity.getMovementSpeed_Player(mSpeedMult)));
            }
            else
            {
                mLinkedEntity.mRigidbody2D.MovePosition(currentPositionIn + (mTargetPositionOrDirection.normalized * Time.deltaTime * mLinkedEntity.getMovementSpeed_NonPlayer(mSpeedMult)));
            }

            //set map position from transform
            mLinkedEntity.mMapPosition.setFromUnityPosition(mLinkedEntity.transform.position);

            //sorting order update
            mLinkedEntity.setSortingOrder();

            //default return
            return true;
        }
        // Any other type ends at once, so the entity deletes the extension on the next tick.
        return false;
    }
}
