/*
 * Wraps either a SkeletonAnimation or a SkeletonGraphic behind one set of play, queue, speed and
 * clear calls on Spine animation tracks. Each constructor fills only its own component field, and
 * the track methods branch on whether mSkeleton_Animation is null to reach the matching
 * AnimationState. play reads the track's current entry before replacing it, so it can skip a
 * restart, and records the last name started on track 0.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class cSpineHelper {
    public GameObject       mGameObject;
    public SkeletonAnimation mSkeleton_Animation;
    public SkeletonGraphic  mSkeleton_Graphic;
    public Spine.Skeleton   mSkeleton;
    public MeshRenderer     mMeshRenderer;

    /// <summary>
    /// Updated only by play on track 0, just before the new animation is set.
    /// </summary>
    public string           mLastPlayedAnimation_TRACK0 = string.Empty;

    public cSpineHelper( SkeletonAnimation skeletonIn, Spine.AnimationState.TrackEntryEventDelegate eventHandlerFunctionIn ) {
        mGameObject = skeletonIn.gameObject;

        mSkeleton_Animation = skeletonIn;
        // Initialized before the skeleton and AnimationState are read, so the fields below and the
        // event subscription refer to the set-up instances.
        mSkeleton_Animation.Initialize( true );
        mSkeleton = mSkeleton_Animation.skeleton;

        if ( eventHandlerFunctionIn != null ) {
            // A null handler subscribes nothing.
            mSkeleton_Animation.AnimationState.Event += eventHandlerFunctionIn;
        }

        mMeshRenderer = mSkeleton_Animation.GetComponent<MeshRenderer>();
    }

    public cSpineHelper( SkeletonGraphic skeletonIn, Spine.AnimationState.TrackEntryEventDelegate eventHandlerFunctionIn ) {
        mGameObject = skeletonIn.gameObject;

        mSkeleton_Graphic = skeletonIn;
        mSkeleton_Graphic.Initialize( true );
        mSkeleton = mSkeleton_Graphic.Skeleton;

        if ( eventHandlerFunctionIn != null ) {
            mSkeleton_Graphic.AnimationState.Event += eventHandlerFunctionIn;
        }

        mMeshRenderer = mSkeleton_Graphic.GetComponent<MeshRenderer>();
    }

    public bool isPlaying( int trackIn ) {
        if ( mSkeleton_Animation != null ) {
            // GetCurrent returns null for an empty track, and the null-conditional turns that into
            // false.
            return ( mSkeleton_Animation.AnimationState.GetCurrent( trackIn )?.Animation != null );
        }

        return ( mSkeleton_Graphic.AnimationState.GetCurrent( trackIn )?.Animation != null );
    }

    public void setSkin( ref string skinNameIn ) {
        mSkeleton.SetSkin( skinNameIn );
    }

    //  G_TimeManager handles the current track timeScale; G_TimeManager never sets it to 1.0, rather, it is set back to
    //  the previous value that it had.
    //  That is what allows us to combine time speed (via TimeManager) & individual slow-mo events together.
    public void setCurrentSpeed( float speedIn, int trackIn = 0 ) {
        TrackEntry t;

        if ( mSkeleton_Animation != null ) {
            t = mSkeleton_Animation.AnimationState.GetCurrent( trackIn );
        } else {
            t = mSkeleton_Graphic.AnimationState.GetCurrent( trackIn );
        }

        // With nothing on the track this does nothing, and only the current entry changes, not
        // entries queued behind it.
        if ( t != null ) {
            t.TimeScale = speedIn;
        }
    }

    public void resetToInitialState( int trackIn = 0, float mixTimeIn = 0f ) {
        if ( mSkeleton_Animation != null ) {
            // Mixes the track out toward the setup pose over mixTimeIn seconds; zero gives an
            // immediate change.
            mSkeleton_Animation.AnimationState.SetEmptyAnimation( trackIn, mixTimeIn );
        } else {
            mSkeleton_Graphic.AnimationState.SetEmptyAnimation( trackIn, mixTimeIn );
        }
    }

    public void play( string animNameIn, bool loopIn, int trackIn = 0, bool dontPlayIfAlreadyPlaying = true, bool forceSkipToEnd = false, bool clearQueueNow = true, float speedIn = 1f ) {
        TrackEntry t;

        if ( mSkeleton_Animation != null ) {
            t = mSkeleton_Animation.AnimationState.GetCurrent( trackIn );
        } else {
            t = mSkeleton_Graphic.AnimationState.GetCurrent( trackIn );
        }

        string currentAnimName = string.Empty;

        if ( t != null ) {
            if ( t.Animation != null ) {
                currentAnimName = t.Animation.Name;
            }
        }

        // The restart is skipped only when the same name is on the track and that entry has not
        // completed, e.g. play of walk while walk is still running; forceSkipToEnd, or
        // dontPlayIfAlreadyPlaying set to false, always restarts.
        if ( dontPlayIfAlreadyPlaying && forceSkipToEnd == false && currentAnimName == animNameIn && t.IsComplete == false ) {
            return;
        }

        if ( trackIn == 0 ) {
            mLastPlayedAnimation_TRACK0 = animNameIn;
        }

        if ( mSkeleton_Animation != null ) {
            t = mSkeleton_Animation.AnimationState.SetAnimation( trackIn, animNameIn, loopIn );
        } else {
            t = mSkeleton_Graphic.AnimationState.SetAnimation( trackIn, animNameIn, loopIn );
        }

        // Applied to the new entry, so any speed an earlier setCurrentSpeed left on the previous
        // entry does not carry over.
        t.TimeScale = speedIn;

        if ( forceSkipToEnd ) {
            t.TrackTime = t.Animation.Duration; // Skips the animation by making the skeleton act as if it played to the end
        }

        // Done after SetAnimation so it acts on the track that now holds the new entry.
        if ( clearQueueNow ) {
            if ( mSkeleton_Animation != null ) {
                mSkeleton_Animation.AnimationState.ClearQueuedTracksForCurrentTrack( trackIn );
            } else {
                mSkeleton_Graphic.AnimationState.ClearQueuedTracksForCurrentTrack( trackIn );
            }
        }
    }

    public void queue( string animNameIn, bool loopIn, int trackIn = 0 ) {

        if ( mSkeleton_Animation != null ) {
            // A non-positive delay is measured from the end of the previous entry on the track, so
            // the queued animation starts slightly before that entry would finish.
            mSkeleton_Animation.AnimationState.AddAnimation( trackIn, animNameIn, loopIn, -0.1f );
        } else {
            mSkeleton_Graphic.AnimationState.AddAnimation( trackIn, animNameIn, loopIn, -0.1f );
        }
    }

    public void clearTrack( int indexIn ) {
        if ( mSkeleton_Animation != null ) {
            mSkeleton_Animation.AnimationState.ClearTrack( indexIn );
        } else {
            mSkeleton_Graphic.AnimationState.ClearTrack( indexIn );
        }
    }
}
