/*
 * Sets up one continuous fire loop at volume 0 and, on every frame after that, syncs each
 * continuous sound's volume. About once a second it may also play a random dungeon ambience clip.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class cAudioAmbienceManagerTQ : cAudioAmbienceManager
{

    /// <summary>
    /// Sizes mContinuousSFX, so every index constant such as AMBIENCE_FIRELOOP must stay below it.
    /// </summary>
    private const int AMBIENCE_MAXCONTINUOUSSOUNDS = 1;

    public const int AMBIENCE_FIRELOOP = 0;



    public cAudioAmbienceManagerTQ()
    {

    }

    public override void init()
    {
        mContinuousSFX = new cAudioClipGroup[AMBIENCE_MAXCONTINUOUSSOUNDS];

        mContinuousSFX[AMBIENCE_FIRELOOP] = cAudioSFXTQ.sAmbience_FireLoop;

        mContinuousSFX[AMBIENCE_FIRELOOP].mAudioSource_SFXOnly.volume = 0;
    }


    public void LateUpdate()
    {
        // Nothing runs until init has created the array.
        if (mContinuousSFX == null) { return; }

        for (int i = 0; i < mContinuousSFX.Length; i++)
        {
            syncVolume(mContinuousSFX[i]);
        }

        // The 1% roll happens only on frames where the 1000 ms timer fires. That gives roughly one
        // dungeon sound per 100 seconds, at a random volume from 0.1 to 1.0.
        if (!cUtil.isUniversalTimeActiveThisFrame_1000ms()) { return; }

        if (!cUtil.randomChance(0.01f)) { return; }

        if (cCore.mAppState_QuickBool_IsInGame && cMapManager.mCurrentMapData != null)
        {

            // Only dungeon maps get random ambience.
            if (cMapManager.mCurrentMapData.mBaseType == DBMap.BASETYPE_DUNGEON)
            {
                cAudioSFX.play(cAudioSFXTQ.sAmbience_DungeonSounds, cUtil.randomFloat(0.1f, 1.0f));
            }
        }

        
    }
}
