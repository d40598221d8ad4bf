/*
 * Plays Animator states by name while tracking the current name, one queued name and a
 * no-interrupt flag. The flag and the queue are released only when the caller invokes
 * handleFinished, since nothing here watches the Animator.
 */
using UnityEngine;

public class cUnityAnimationHelper {
    public Animator mAnimator;

    string  mCurrentlyPlayingAnimation = string.Empty;
    string  mQueuedAnimationName = string.Empty;
    bool    mDoNotInteruptUntilFinished;

    public cUnityAnimationHelper( Animator animatorIn ) {
        mAnimator = animatorIn;
    }

    public bool isPlaying() {
        return true;
    }

    public void setSpeed( float speedIn ) {
        mAnimator.speed = speedIn;
    }

    public void handleFinished() {
        // Handle Queued Animation
        mDoNotInteruptUntilFinished = false;

        playQueued();
    }

    public void play( string animNameIn, bool dontPlayIfAlreadyPlaying = true, bool cantBeInterupted = false ) {
        // A locked animation blocks every play call, including the one from playQueued, until
        // handleFinished clears the flag.
        if ( dontPlayIfAlreadyPlaying && mCurrentlyPlayingAnimation == animNameIn ) {
            return;
        }

        if ( mDoNotInteruptUntilFinished ) {
            return;
        }

        mDoNotInteruptUntilFinished = cantBeInterupted;

        mCurrentlyPlayingAnimation = animNameIn;

        mAnimator.Play( animNameIn );
    }

    public void playQueued() {
        if ( mQueuedAnimationName != string.Empty ) {
            // Passes false so a queued name plays even when it matches the current one; the queued
            // name is cleared whether or not play ran.
            play( mQueuedAnimationName, false, false );

            mQueuedAnimationName = string.Empty;
        }
    }

    public void queue( string animationIn ) {
        mQueuedAnimationName = animationIn;
    }

    public void clearQueue() {
        mQueuedAnimationName = string.Empty;
    }
}
