/*
 * Audio data types: a clip file path with an optional cached AudioClip, a group of variations that
 * picks one at random without an immediate repeat and may own an SFX AudioSource, and small
 * collections naming the groups for entities, items and map objects. Groups are filled either by
 * music_SetSize then music_Add, or by sfx_Set, optionally followed by sfx_AddMore.
 */
using UnityEngine;

public class cAudioClip
{
    public AudioClip mStoredAudioClip;
    public cAudioClipGroup mParentAudioClipGroup;
    public string mFileName_IncludingPath = string.Empty;
    public float mVolumeMult = 1f;

    public cAudioClip(cAudioClipGroup parentGroupIn, string fileNameIn, float volumeMultIn = 1f)
    {
        this.mParentAudioClipGroup = parentGroupIn;
        this.mFileName_IncludingPath = fileNameIn;
        this.mVolumeMult = volumeMultIn;
    }

    /// <summary>
    /// Loads on each call and keeps nothing.
    /// </summary>
    public AudioClip getUnityAudioClip_DontStore()
    {
        return cUtil.audioClip_LoadFromResources(ref this.mFileName_IncludingPath);
    }

    public AudioClip getUnityAudioClip_Store()
    {
        // Loads once, then reuses the stored clip.
        if (this.mStoredAudioClip == null)
        {
            this.mStoredAudioClip = cUtil.audioClip_LoadFromResources(ref this.mFileName_IncludingPath);
        }
        return this.mStoredAudioClip;
    }
}

public class cAudioClipGroup
{
    public cAudioClip[] mClip;
    public int mTotal = 0;
    public int mWorkingInt = 0;
    /// <summary>
    /// -1 means no variation recorded yet; single-clip groups never change it.
    /// </summary>
    public int mLastPlayedVariation = -1;

    /// <summary>
    /// Created only by sfx_Set; music groups leave it null, and the ambience sync then does
    /// nothing.
    /// </summary>
    public AudioSource mAudioSource_SFXOnly;
    /// <summary>
    /// Used by cAudioAmbienceManager to gather nearness volume between syncs.
    /// </summary>
    public bool mAmbienceSpecific_JustBeenSynced;
    public float mAmbienceSpecific_VolumePoints;

    public cAudioClipGroup()
    {

    }

    public cAudioClip getClip()
    {
        // An empty group returns null, which cAudioMusic.play treats as a stop.
        if (this.mTotal == 0)
        {
            return null;
        }
        if (this.mTotal == 1)
        {
            return this.mClip[0];
        }
        this.mWorkingInt = cUtil.randomInt(0, this.mTotal);
        // A repeat of the last index moves on by one and wraps: with 3 clips, last 2 and a draw of
        // 2, the result is 0.
        if (this.mLastPlayedVariation == this.mWorkingInt)
        {
            this.mWorkingInt++;
            if (this.mWorkingInt >= this.mTotal)
            {
                this.mWorkingInt = 0;
            }
        }
        this.mLastPlayedVariation = this.mWorkingInt;
        return this.mClip[this.mWorkingInt];
    }

    public void music_SetSize(int sizeIn)
    {
        // Resets the group; music_Add then fills slots in order, so the size must cover every
        // later add.
        this.mClip = new cAudioClip[sizeIn];
        this.mTotal = 0;
    }

    public void music_Add(string fileNameIn, float volumeMultIn = 1f)
    {
        this.mClip[this.mTotal] = new cAudioClip(this, cGameSettings.PATH_AUDIO_MUSIC + fileNameIn, volumeMultIn);
        this.mTotal = this.mTotal + 1;
    }

    public void sfx_Set(string fileNameIn, float volumeMultIn = 1f, int sizeIn = 1, int surplusSizeIn_UsedWhenWantToAddMoreLater = -1)
    {
        // A positive surplus size reserves room for sfx_AddMore; otherwise the array holds exactly
        // sizeIn clips.
        this.mClip = new cAudioClip[surplusSizeIn_UsedWhenWantToAddMoreLater>0 ? surplusSizeIn_UsedWhenWantToAddMoreLater : sizeIn];
        this.mTotal = 0;
        this.mAudioSource_SFXOnly = cSpawnManager.spawnAudioSourceSFX().GetComponent<AudioSource>();
        this.mAudioSource_SFXOnly.transform.SetParent(cAudioSFX.mInstance.transform);
        // One clip uses the name as given; several get a suffix padded below 10, giving name00,
        // name01 and so on, then name10.
        if (sizeIn == 1)
        {
            this.mClip[this.mTotal] = new cAudioClip(this, cGameSettings.PATH_AUDIO_SFX + fileNameIn, volumeMultIn);
            this.mTotal = this.mTotal + 1;
        }
        else
        {
            for (int i = 0; i < sizeIn; i++)
            {
                this.mClip[this.mTotal] = new cAudioClip(this, cGameSettings.PATH_AUDIO_SFX + fileNameIn + (i<10? "0"+i : string.Empty + i), volumeMultIn);
                this.mTotal = this.mTotal + 1;
            }
        }
    }

    public void sfx_AddMore(string fileNameIn, float volumeMultIn = 1f, int sizeIn = 1)
    {
        // Appends after the existing clips, with suffixes again starting at 00; the surplus size
        // given to sfx_Set must leave room.
        for (int i = 0; i < sizeIn; i++)
        {
            this.mClip[this.mTotal] = new cAudioClip(this, cGameSettings.PATH_AUDIO_SFX + fileNameIn + (i<10 ? "0"+i : string.Empty + i), volumeMultIn);
            this.mTotal = this.mTotal + 1;
        }
    }
}

public class cAudioCollection_Entity
{
    public cAudioClipGroup mHurt;
    public cAudioClipGroup mDeath;

    public cAudioCollection_Entity(cAudioClipGroup hurtIn, cAudioClipGroup deathIn)
    {
        this.mHurt = hurtIn;
        this.mDeath = deathIn;
    }
}
public class cAudioCollection_Item
{
    public cAudioClipGroup mUse;
    public cAudioClipGroup mDrop;

    public cAudioCollection_Item(cAudioClipGroup use, cAudioClipGroup drop)
    {
        this.mUse = use;
        this.mDrop = drop;
    }
}
public class cAudioCollection_MapObject
{
    public cAudioClipGroup mUse;
    public cAudioClipGroup mBreak;
    public cAudioClipGroup mHit;
    public int mAmbienceType;

    /// <summary>
    /// Only mUse is needed; ambience type -1 falls outside the ambience array, which
    /// volumePoints_Add ignores.
    /// </summary>
    public cAudioCollection_MapObject(cAudioClipGroup use, cAudioClipGroup breakIn = null, cAudioClipGroup hit = null, int ambienceTypeIn = -1)
    {
        this.mUse = use;
        this.mBreak = breakIn;
        this.mHit = hit;
        this.mAmbienceType = ambienceTypeIn;
    }
}
