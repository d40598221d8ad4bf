/*
 * Plays music through one persistent AudioSource with a fade level and a do-not-interrupt rule.
 * play starts a clip, records its group and whether to auto-play again. A protected play blocks
 * later requests, which then only record their group as a queue. Update watches for the source
 * going from playing to stopped, and musicStopped_Handle then lifts the block and, if auto-play is
 * set, fades up and plays another clip from the recorded group. Volume is the music setting times
 * the fade level, refreshed whenever the fade changes.
 */
using UnityEngine;

public class cAudioMusic : MonoBehaviour
{
    public static cAudioMusic mInstance = null;
    public static bool mHasBeenInit = false;
    public static AudioSource mAudioSource;
    /// <summary>
    /// Fade level used as the volume share, moved linearly toward its target in Update.
    /// </summary>
    public static cPercChanger mPercChanger_Fade = new cPercChanger(1f, 1f, 0f);
    public static bool mIsPlaying_Previous = false, mAutoPlayAgainWhenStopped = false, mDoNotInterupt_QueueInstead = false;
    public static cAudioClipGroup mLastPlayedGroup = null;

    public static cAudioClipGroup mMusic_Title = new cAudioClipGroup();
    public static cAudioClipGroup mMusic_Death = new cAudioClipGroup();
    public static cAudioClipGroup mMusic_Overworld = new cAudioClipGroup();
    public static cAudioClipGroup mMusic_Dungeon = new cAudioClipGroup();

    public cAudioMusic()
    {

    }

    public void Awake()
    {
        if (cAudioMusic.mInstance != null)
        {
            GameObject.DestroyImmediate(this.gameObject);
            return;
        }
        cAudioMusic.mInstance = this;
        GameObject.DontDestroyOnLoad(this.gameObject);
        cAudioMusic.mAudioSource = this.GetComponent<AudioSource>();
    }

    public virtual void init()
    {
        
    }

    public static void syncVolume()
    {
        // A music multiplier of 0.8 with a fade level of 0.5 gives a volume of 0.4.
        cAudioMusic.mAudioSource.volume = cGameSettings.AUDIO_VOLUMEMULT_MUSIC * cAudioMusic.mPercChanger_Fade.mCurrent;
    }

    public static void fade_RequestFadeToSilent(float fadeSpeedMultIn = 1f)
    {
        // Only sets the goal; Update moves the level and applies the volume as it changes.
        cAudioMusic.mPercChanger_Fade.setTarget(0f);
        cAudioMusic.mPercChanger_Fade.mSpeed = cGameSettings.AUDIO_MUSIC_FADESPEEDBASE * fadeSpeedMultIn;
    }

    public static void fade_RequestFadeToMax(float fadeSpeedMultIn = 1f)
    {
        cAudioMusic.mPercChanger_Fade.setTarget(1f);
        cAudioMusic.mPercChanger_Fade.mSpeed = cGameSettings.AUDIO_MUSIC_FADESPEEDBASE * fadeSpeedMultIn;
    }

    public static void fade_Clear_SetTo(float volIn)
    {
        // Jumps straight to volIn with no fade and applies it at once.
        cAudioMusic.mPercChanger_Fade.setCurrentAndTarget_AsSame(volIn);
        cAudioMusic.syncVolume();
    }

    public static void musicStopped_Handle()
    {
        // The block protects only the track that set it, so it is lifted when that track stops,
        // and this play is not queued again.
        mDoNotInterupt_QueueInstead = false;
        if (mLastPlayedGroup != null && cAudioMusic.mAutoPlayAgainWhenStopped)
        {
            fade_RequestFadeToMax();
            cAudioMusic.play(mLastPlayedGroup.getClip(), false, true);
        }
    }

    public static void play(cAudioClip clipIn, bool loopIn, bool autoPlayAgain, bool doNotInteruptIn = false)
    {
        if (mDoNotInterupt_QueueInstead && !doNotInteruptIn)
        {
            // The queued group replaces any earlier one and auto-plays once the protected track
            // ends.
            if (clipIn != null)
            {
                mLastPlayedGroup = clipIn.mParentAudioClipGroup;
                mAutoPlayAgainWhenStopped = true;
            }
            return;
        }
        mAutoPlayAgainWhenStopped = autoPlayAgain;
        mDoNotInterupt_QueueInstead = doNotInteruptIn;
        if (clipIn != null)
        {
            mLastPlayedGroup = clipIn.mParentAudioClipGroup;
            cAudioMusic.mAudioSource.clip = clipIn.getUnityAudioClip_DontStore();
            cAudioMusic.mAudioSource.loop = loopIn;
            cAudioMusic.mAudioSource.Play();
        }
        else
        {
            // A null clip, such as one from an empty group, stops playback and forgets the group.
            mLastPlayedGroup = null;
            cAudioMusic.mAudioSource.Stop();
        }
    }

    public static void playTitleMusic(bool setVolToMax = true)
    {
        if (setVolToMax)
        {
            cAudioMusic.fade_Clear_SetTo(1f);
        }
        cAudioMusic.play(mMusic_Title.getClip(), true, true);
    }

    public static void playDeathMusic()
    {
        // Death music is protected and neither loops nor auto-plays, so requests made while it
        // plays are queued until it ends.
        cAudioMusic.play(mMusic_Death.getClip(), false, false, true);
    }

    public static void playOverworld()
    {
        // Not looped, so when a track ends, Update triggers another clip from the same group.
        cAudioMusic.play(mMusic_Overworld.getClip(), false, true);
    }

    public static void playDungeon()
    {
        cAudioMusic.play(mMusic_Dungeon.getClip(), false, true);
    }

    public void Update()
    {
        if (cAudioMusic.mAudioSource == null)
        {
            return;
        }
        // Checked before the previous flag is updated, so the stop is caught on the first frame
        // after playback ends.
        if (cAudioMusic.mAudioSource.isPlaying == false && mIsPlaying_Previous)
        {
            cAudioMusic.musicStopped_Handle();
        }
        cAudioMusic.mIsPlaying_Previous = cAudioMusic.mAudioSource.isPlaying;

        if (cAudioMusic.mPercChanger_Fade.updateLinear(Time.deltaTime))
        {
            cAudioMusic.syncVolume();
        }
    }
}
