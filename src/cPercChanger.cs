using UnityEngine;

/// <summary>
/// Eases mCurrent toward mTarget; each update method returns whether a step was taken, so callers
/// can skip work once the value is stable.
/// </summary>
public class cPercChanger {
    //	BYTES:		4:4:4:4 = 16 bytes

    // Targeted for floats between 0f-1f (0%-100%)
    public float mCurrent;
    public float mTarget;

    public float mSpeed = 0.5f;

    //	DampeningTime is not used in C_PercChanger.updateLinear()
    public float mDampeningTime = 0.5f;

    /// <summary>
    /// With the default dampening of 0, updateLerp makes no progress on its first call because Lerp
    /// with t=0 returns the start value.
    /// </summary>
    public cPercChanger(float bothCurrentAndTargetIn, float speedIn, float dampeningTimeIn = 0 ) {
        mCurrent = bothCurrentAndTargetIn;
        mTarget = bothCurrentAndTargetIn;
        mSpeed = speedIn;
        mDampeningTime = dampeningTimeIn;
    }

    //	Setters

    public void set( float bothCurrentAndTargetIn ) {
        mCurrent = bothCurrentAndTargetIn;
        mTarget = bothCurrentAndTargetIn;
    }

    public void set( float bothCurrentAndTargetIn, float speedIn ) {
        mCurrent = bothCurrentAndTargetIn;
        mTarget = bothCurrentAndTargetIn;
        mSpeed = speedIn;
    }

    public void setCurrentAndTarget( float currIn, float targetIn ) {
        mCurrent = currIn;
        mTarget = targetIn;
    }

    public void setCurrentAndTarget_AsSame( float valIn ) {
        mCurrent = valIn;
        mTarget = valIn;
    }

    public void setCurrent( float valIn ) {
        mCurrent = valIn;
    }

    public void setTarget( float valIn ) {
        mTarget = valIn;
    }

    /// <summary>
    /// Resetting to 0 restarts updateLerp's ramp, so each new target eases in from a standstill
    /// instead of jumping.
    /// </summary>
    public void setTarget_AndResetDampeningTime( float valIn ) {
        mTarget = valIn;
        mDampeningTime = 0f;
    }

    //	Updates

    //	Returns 'true' if we are changing. 'False' if we are "Stable".
    public bool updateLinear( float dTimeIn ) {
        // Exact equality is reachable because every path below snaps mCurrent onto mTarget when it
        // gets close or overshoots.
        if ( mCurrent == mTarget) return false;

        if ( mCurrent < mTarget ) { // Going Up
            mCurrent += mSpeed * dTimeIn;
            
            // Clamping stops a large dTime from overshooting, e.g. 0.9 + 0.5*0.4 = 1.1 becomes
            // 1.0.
            if ( mCurrent > mTarget ) { // We are done
                mCurrent = mTarget;
            }

        } else if ( mCurrent > mTarget ) { // Going Down
            mCurrent -= mSpeed * dTimeIn;

            if ( mCurrent < mTarget ) { // We are done
                mCurrent = mTarget;
            }

        }

        return true;
    }

    //	Params:
    //	  delta: Must use Time.deltaTime
    //	Returns 'true' if we are changing. 'False' if we are "Stable".
    public bool updateLerp( float delta ) {
        if ( mCurrent == mTarget) return false;

        // mDampeningTime is the Lerp fraction here and grows each frame, so the step gets larger
        // over time; once it reaches 1, Lerp lands exactly on the target.
        mCurrent = Mathf.Lerp( mCurrent, mTarget, mDampeningTime );

        // Growth is scaled by mSpeed, e.g. speed 0.5 at 60 fps adds about 0.0083 per frame.
        mDampeningTime += delta * mSpeed;

        // Without this snap, Lerp with a small fraction only approaches the target and the
        // equality check above would never end the easing.
        if ( Mathf.Approximately( mCurrent, mTarget )) {
            mCurrent = mTarget;
        }

        return true;
    }

    //	Returns 'true' if we are changing. 'False' if we are "Stable".
    public bool updateDampening() {
        if ( mCurrent == mTarget) return false;

        // SmoothDamp writes its velocity back into mSpeed by ref, so in these methods mSpeed is
        // velocity state rather than a fixed rate.
        mCurrent = Mathf.SmoothDamp( mCurrent, mTarget, ref mSpeed, mDampeningTime );

        if ( Mathf.Approximately( mCurrent, mTarget )) {
            mCurrent = mTarget;
        }

        return true;
    }

    //	Good for Hit Effect Tints
    //	Returns 'true' if we are changing. 'False' if we are "Stable".
    public bool updateDampening_InstantIfCurrentIsLessThanTarget() {
        if ( mCurrent == mTarget) return false;

        // A rise is applied at once and only a fall is eased, giving a tint that flashes in and
        // then fades out.
        if ( mCurrent < mTarget)
        {
            mCurrent = mTarget;
            return true;
        }

        mCurrent = Mathf.SmoothDamp( mCurrent, mTarget, ref mSpeed, mDampeningTime );

        if ( Mathf.Approximately( mCurrent, mTarget )) {
            mCurrent = mTarget;
        }

        return true;
    }

    //	Useful while BosMineCart is crashing, so that Wa-ha-ha is clearly seen
    public bool updateDampening_FastIfCurrentIsLessThanTarget() {
        if ( mCurrent == mTarget) return false;

        if ( mCurrent < mTarget ) // Fast to Up
        {
            // A smooth time of one fifth makes rising much quicker than falling; e.g. 0.5 becomes
            // 0.1.
            mCurrent = Mathf.SmoothDamp( mCurrent, mTarget, ref mSpeed, mDampeningTime * 0.2f );
        }
        else // Slow to Down
        {
            mCurrent = Mathf.SmoothDamp( mCurrent, mTarget, ref mSpeed, mDampeningTime );
        }

        if ( Mathf.Approximately( mCurrent, mTarget )) {
            mCurrent = mTarget;
        }

        return true;
    }
    
    public bool updateDampening_ReturnTrueIfCrossedOver0() // Useful for Chromatic Aberration hit blotch effect
    {
        if ( mCurrent == mTarget) return false;

        if ( mCurrent < 0f ) // We are Negative!
        {
            mCurrent = Mathf.SmoothDamp( mCurrent, mTarget, ref mSpeed, mDampeningTime );

            if ( Mathf.Approximately( mCurrent, mTarget )) {
                mCurrent = mTarget;
            }

            // True is returned on every frame spent at or above 0, not only on the frame that
            // crossed, so repeated true values are possible.
            if ( mCurrent >= 0f ) // We crossed 0, become Positive! Return true (MEANING CrossOver)
            {
                return true;
            }

        }
        else // We are already Positive, or at 0
        {
            mCurrent = Mathf.SmoothDamp( mCurrent, mTarget, ref mSpeed, mDampeningTime );

            if ( Mathf.Approximately( mCurrent, mTarget )) {
                mCurrent = mTarget;
            }

            if ( mCurrent <= 0f ) // We crossed 0, become Negative! Return true (MEANING CrossOver)
            {
                return true;
            }

        }

        return false;
    }
}
