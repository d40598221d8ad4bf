/*
 * Plays sound effects. The static fields group clips by category, one component instance persists
 * across scene loads, and two static helpers do the playback. play picks one clip from a group and
 * plays it as a one-shot on that group's SFX source. The volume is the product of the caller's
 * multiplier, the clip's own multiplier and two global SFX settings. playFromDistance first scales
 * that multiplier down with distance from the camera, then calls play.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;


public class cAudioSFX : MonoBehaviour
{

    /// <summary>
    /// Set by the first Awake and used only to refuse a second instance.
    /// </summary>
    public static cAudioSFX mInstance = null;

    public static bool mHasBeenInit = false;

    //Entity Audio Clips
    public static cAudioClipGroup sEntity_MonsterDie = new cAudioClipGroup();
    public static cAudioClipGroup sEntity_Leap = new cAudioClipGroup();
    public static cAudioClipGroup sEntity_Move_Fly = new cAudioClipGroup();
    public static cAudioClipGroup sEntity_Move_FootStep = new cAudioClipGroup();
    public static cAudioClipGroup sEntity_Hurt = new cAudioClipGroup();
    public static cAudioClipGroup sEntity_HurtPlayer = new cAudioClipGroup();
    public static cAudioClipGroup sEntity_LevelUp = new cAudioClipGroup();
    public static cAudioClipGroup sEntity_MagicalPower = new cAudioClipGroup();
    public static cAudioClipGroup sEntity_SpecialAttack = new cAudioClipGroup();
    public static cAudioClipGroup sEntity_Sleep = new cAudioClipGroup();
    public static cAudioClipGroup sEntity_SetSpawn = new cAudioClipGroup();

    //Inv and item related
    public static cAudioClipGroup sItem_ConsumeGeneric = new cAudioClipGroup();
    public static cAudioClipGroup sItem_CannotUse = new cAudioClipGroup();
    public static cAudioClipGroup sItem_PickedUp = new cAudioClipGroup();
    public static cAudioClipGroup sItem_Equip = new cAudioClipGroup();
    public static cAudioClipGroup sItem_Unequipped = new cAudioClipGroup();
    public static cAudioClipGroup sGUI_DragAndDrop_Activate = new cAudioClipGroup();

    //GUI Clips
    public static cAudioClipGroup sGUI_ButtonAccept = new cAudioClipGroup();
    public static cAudioClipGroup sGUI_ButtonBack = new cAudioClipGroup();
    public static cAudioClipGroup sGUI_PageTurn = new cAudioClipGroup();

    //MO clips
    public static cAudioClipGroup sMO_BreakableWallFall = new cAudioClipGroup();
    public static cAudioClipGroup sMO_BreakableWallHit = new cAudioClipGroup();
    public static cAudioClipGroup sMO_Chest = new cAudioClipGroup();
    public static cAudioClipGroup sMO_Ladder = new cAudioClipGroup();
    public static cAudioClipGroup sMO_Break = new cAudioClipGroup();
    public static cAudioClipGroup sMO_Hit = new cAudioClipGroup();
    public static cAudioClipGroup sMO_BreakGeneric = new cAudioClipGroup();
    public static cAudioClipGroup sMO_Switch = new cAudioClipGroup();
    public static cAudioClipGroup sMO_Leap = new cAudioClipGroup();



    /// <summary>
    /// Singleton guard. A second instance destroys its own object at once, so only the first
    /// survives scene changes.
    /// </summary>
    public void Awake()
    {
        if (mInstance != null)
        {
            DestroyImmediate(gameObject);
            return;
        }

        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    public virtual void init()
    {
    }

	/// <summary>
	/// A null group, or a group whose getClip yields null, plays nothing.
	/// </summary>
	public static void play(cAudioClipGroup clipGroupIn, float volumeMultIn=1f)
	{
		if(clipGroupIn == null)
		{
			return;
		}
		cAudioClip clip = clipGroupIn.getClip();
		if(clip == null)
		{
			return;
		}
        // Example: a caller multiplier of 0.5, a clip multiplier of 0.8 and both settings at 1
        // give a one-shot volume of 0.4.
        clipGroupIn.mAudioSource_SFXOnly.PlayOneShot(clip.getUnityAudioClip_Store(), volumeMultIn * clip.mVolumeMult * cGameSettings.AUDIO_VOLUMEMULT_SFX * cGameSettings.AUDIO_VOLUMEMULT_SFX_EXTRA);
	}

    public static void playFromDistance(cAudioClipGroup clipGroupIn, cMapPosition posIn, float volumeMultIn = 1f)
    {
        // Uses the camera position that cCamera stores each time it moves, shake included.
        Vector2 distToObjectFrom = posIn.getUnityPosition() - cCamera.mCurrentTransformPosition_AsVector2;
        // Distance as a fraction of the hearing range. Example: 5 units with a range of 10 gives
        // 0.5.
        float dist = distToObjectFrom.magnitude / cGameSettings.AUDIO_MAXHEARINGDISTANCE_UNITYUNITS;
        // Turns the fraction into loudness: 0.5 becomes 0.5, and anything at or beyond the range
        // becomes 0.
        dist = 1 - Mathf.Clamp(dist, 0, 1);
        // The 1.2 boost means any sound within the nearest sixth of the range reaches 1 or more
        // and so plays at full volume after the cap below. At 0.5 the result is 0.6.
        dist *= 1.2f;
        // Out-of-range sounds end here and are never played.
        if(dist <= 0)
        {
            return;
        }
        play(clipGroupIn, Mathf.Min(dist, 1f) * volumeMultIn);
    }




}
