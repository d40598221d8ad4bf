/*
 * Mixes ambience sounds by nearness to the camera. Sources call volumePoints_Add with their
 * position, which adds a distance-based share to the ambience group's points, and syncVolume turns
 * those points into the AudioSource volume. A group's just-synced flag links the two: the first
 * add after a sync clears the points, and a sync that finds the flag still set silences the group
 * because nothing was added.
 */
using UnityEngine;

public class cAudioAmbienceManager : MonoBehaviour
{
    public static cAudioAmbienceManager mInstance = null;
    public static bool mHasBeenInit = false;

    public static cAudioClipGroup[] mContinuousSFX;
    private static cAudioClipGroup mWorkingAudioClipGroup;
    private static cAudioClip mWorkingAudioClip;

    public cAudioAmbienceManager()
    {

    }
     
    /// <summary>
    /// Keeps one persistent instance; a later copy destroys its whole game object at once.
    /// </summary>
    public void Awake()
    {
        if (cAudioAmbienceManager.mInstance != null)
        {
            GameObject.DestroyImmediate(this.gameObject);
            return;
        }
        cAudioAmbienceManager.mInstance = this;
        GameObject.DontDestroyOnLoad(this.gameObject);
    }

    public virtual void init()
    {
        
    }

    public static void syncVolume(cAudioClipGroup audioIn)
    {
        if (audioIn == null)
        {
            return;
        }
        if (audioIn.mAudioSource_SFXOnly == null)
        {
            return;
        }

        // No volumePoints_Add happened since the last sync, so the group is silenced and its
        // points cleared.
        if (audioIn.mAmbienceSpecific_JustBeenSynced)
        {
            audioIn.mAmbienceSpecific_VolumePoints = 0f;
            audioIn.mAudioSource_SFXOnly.volume = 0f;
            audioIn.mAudioSource_SFXOnly.Stop();
            audioIn.mAmbienceSpecific_JustBeenSynced = true;
            return;
        }

        audioIn.mAmbienceSpecific_JustBeenSynced = true;
        // Points are clamped to 0–1 before the SFX volume multiplier is applied.
        audioIn.mAudioSource_SFXOnly.volume = cGameSettings.AUDIO_VOLUMEMULT_SFX * Mathf.Clamp(audioIn.mAmbienceSpecific_VolumePoints, 0f, 1f);

        if (audioIn.mAudioSource_SFXOnly.volume <= 0f)
        {
            audioIn.mAudioSource_SFXOnly.Stop();
            return;
        }

        if (!audioIn.mAudioSource_SFXOnly.isPlaying)
        {
            // A new clip is picked only when the source is idle, and getClip avoids repeating the
            // last variation when the group has several.
            mWorkingAudioClip = audioIn.getClip();
            audioIn.mAudioSource_SFXOnly.clip = mWorkingAudioClip.getUnityAudioClip_DontStore();
            audioIn.mAudioSource_SFXOnly.Play();
        }
        // The playing clip's volume multiplier is applied on every sync; a group of one clip
        // plays clip 0 and records no variation.
        audioIn.mAudioSource_SFXOnly.volume *= audioIn.mClip[Mathf.Max(audioIn.mLastPlayedVariation, 0)].mVolumeMult;
    }

    public static void volumePoints_Add(int ambienceType, cMapPosition mapPositionIn, float multIn = 1f)
    {
        if (ambienceType < 0 || ambienceType >= mContinuousSFX.Length)
        {
            return;
        }
        mWorkingAudioClipGroup = mContinuousSFX[ambienceType];
        if (mWorkingAudioClipGroup.mAmbienceSpecific_JustBeenSynced)
        {
            mWorkingAudioClipGroup.mAmbienceSpecific_JustBeenSynced = false;
            mWorkingAudioClipGroup.mAmbienceSpecific_VolumePoints = 0f;
        }

        // Once a group reaches 1 point, further sources add nothing until the next sync.
        if (mWorkingAudioClipGroup.mAmbienceSpecific_VolumePoints >= 1f)
        {
            return;
        }
        // Only sources within 0.6 units of the camera contribute: at 0.3 the share is 0.5 times
        // the base and multIn, and at 0.6 or beyond it is 0.
        mWorkingAudioClipGroup.mAmbienceSpecific_VolumePoints += (1f - Mathf.Min((cCamera.mCurrentTransformPosition_AsVector2-mapPositionIn.getUnityPosition()).magnitude/0.6f, 1f)) * cGameSettings.AUDIO_AMBIENCE_VOLUMEMUTBASE * multIn;
    }
}
