/*
 * Drives level changes. loadMap_RequestWithFade stores the target index, starts a fade to black
 * carrying a change-map action, and fades the music out. loadLevel_RequestWithFade_Fulfil copies
 * the save manager's loaded entities into the carry-over list, calls loadLevel and resets the
 * target to -1. loadLevel clears projectiles and HP bars, resets the players, looks up the level
 * record and loads its scene. postLoadProcess then moves each carried entity to the resolved entry
 * position, snaps the camera, and applies the level's darkness with a soft transition.
 */
using UnityEngine;
using System;

public class cLevelManager : MonoBehaviour
{
	//----
	public static int mCurrentLevelIndex = 0;
	public static cLevelData mCurrentLevelData = null;
	public static cInventory mInventory = new cInventory(null,null);
    

	public static int mMapInventory_LastUpdatedInventoryIndex = 0;

	//----
	public static void playLevelMusic()
    {
	}

	//----
	public static Vector2 mResolvedLevelEntryPosition;
	public static void setLevelEntryPosition(Vector2 v)
    {
		mResolvedLevelEntryPosition = v;
    }

    //---
    public static int mChangingMapWithFade_TargetLevelIndex = -1;

    public static cEntity[] mCarryOverEntityList = new cEntity[3];
    public static int mCarryOverEntityList_Total = 0;
    public static void carryOverEntityList_Reset()
    {
        mCarryOverEntityList_Total = 0;
    }
    /// <summary>
    /// Replaces the list rather than appending to it: the list is reset first, and null entries in
    /// the source are skipped.
    /// </summary>
    public static void carryOverEntityList_Add_CopyFromArray(cEntity[] entities)
    {
        carryOverEntityList_Reset();
        for (int i = 0; i < entities.Length; i++)
        {
            if (entities[i] != null)
            {
                carryOverEntityList_Add(entities[i]);
            }
        }
    }
    public static void carryOverEntityList_Add(cEntity e)
    {
        // Grows by 10 slots when full, so the fourth add to the initial 3-slot array resizes it to
        // 13.
        if (mCarryOverEntityList_Total >= mCarryOverEntityList.Length)
        {
            Array.Resize(ref mCarryOverEntityList, mCarryOverEntityList.Length + 10);
        }

        mCarryOverEntityList[mCarryOverEntityList_Total] = e;
        mCarryOverEntityList_Total++;
    }

    //----
    public static void resetLevel_PrepareForLoading()
    {
        cProjectile.container_ClearAll();
        cMapHPBar.container_ClearAll();
        
        cPlayer.allPlayers_ResetClassManagersFromMapChange();// players forget movement balls, reset timers etc.
    }

    public static void loadMap_RequestWithFade(int levelIndexIn)
    {
        mChangingMapWithFade_TargetLevelIndex = levelIndexIn;
        cFadeManager.request_FadeToBlack(1,new cAction(cActionManager.GAME_2DPLATFORMER_CHANGEMAPREQUESTFULFIL,0), null, false);
        cAudioMusic.fade_RequestFadeToSilent(cGameSettings.AUDIO_MUSIC_FADESPEED_MULTWHENFADINGOUTDURINGCHANGINGMAP); 
    }
    public static void loadLevel_RequestWithFade_Fulfil()
    {
        carryOverEntityList_Add_CopyFromArray(cGameSaveManager.mLoadedEntities); //so loadLevel/postLoadProcess knows about it, and can put the entity in the right place!

        loadLevel(mChangingMapWithFade_TargetLevelIndex);
        mChangingMapWithFade_TargetLevelIndex = -1;
    }

    public static void loadLevel(int levelIndexIn)
    {
        resetLevel_PrepareForLoading();
        mCurrentLevelIndex = levelIndexIn;
        // getSafe yields null for an index outside the level table.
        mCurrentLevelData = DBLevel.getSafe(levelIndexIn);

            cUtil.scene_Load("level_" + cUtil.intToFormattedString_AddZerosInfront(levelIndexIn, 3));
    }

    //----
    public static void postLoadProcess()
    {
        cUtil.log("TOTAL ENTITIES=" + mCarryOverEntityList_Total);
        for(int i = 0; i < mCarryOverEntityList_Total; i++)
        {
            cUtil.log("Set entity position at=" + mResolvedLevelEntryPosition.ToString());
            // Every carried entity lands on the same entry position and has its automove removed.
            mCarryOverEntityList[i].transform.position = mResolvedLevelEntryPosition;
            mCarryOverEntityList[i].automove_Delete();
        }

        cCamera.followTarget_TeleportToInstantly();
        cLightManager.setDarknessAlpha(mCurrentLevelData.mDarknessVal_HigherIsDarker,true);
        playLevelMusic();
    }


	//---
	public static void updateManual()
    {
		
	}
}
