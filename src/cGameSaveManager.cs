/*
 * Static holder for the game save slots, a pool of loaded entities and an autosave countdown. init
 * fills the slot array from the game-specific functions instance. setCurrentGameSaveIndex must
 * then pick a slot before saving, loading or deleting the current game. autoSave_Update counts
 * down a fixed step per call and saves when the countdown runs out. It resets the countdown after
 * a successful save or when saving isn't allowed.
 */
using System;
using System.Linq;
using UnityEngine;

public class cGameSaveManager
{
	/// <summary>
	/// Starts at 10 whatever the settings say, until the first reset.
	/// </summary>
	private static float autoSave_SecondsTillAutoSave = 10; //We count down from the delay, as that avoid conflictes between GameSettings changes. 
	public static void autoSave_ResetCount()
	{
		autoSave_SecondsTillAutoSave = cGameSettings.AUTOSAVE_DELAY_SECONDS;
	}

	public static void autoSave_Update()
	{
		// The step is a fixed 0.016 rather than frame time, so the delay is in real seconds only
		// at about 60 calls per second. A value of 10 takes 625 calls.
		autoSave_SecondsTillAutoSave -= 0.016f;

		if(autoSave_SecondsTillAutoSave <= 0)
		{
			if(cGameSettings.AUTOSAVE_ENABLED && cGameSpecificFunctions.mInstance.gameSave_CanSaveGame())
			{
				// A failed save leaves the countdown at or below zero, so the next call tries to
				// save again.
				saveCurrentGame(true);
			}
			else
			{
				autoSave_ResetCount();
			}
		}
	}

	public static void init()
	{
		mGameSaveData = cGameSpecificFunctions.mInstance.gameSave_CreateHeaderData();
	}

	public static cGameSaveData[] mGameSaveData = null;
	public static cGameSaveData mCurrentGameSave = null;

	public static void setCurrentGameSaveIndex(int indexIn)
	{
		// There is no range check here; the index must lie within mGameSaveData.
		mCurrentGameSave = mGameSaveData[indexIn];
	}

	public static void deleteCurrentGame()
	{
		// Both flags are cleared before the save file is renamed for deletion.
		mCurrentGameSave.mHasHeaderBeenLoaded = false;
		mCurrentGameSave.mHasValidSaveData = false;
		mCurrentGameSave.delete_RenameFileForDeletion();
	}

	//Loaded Entities  
	public static cEntity[] mLoadedEntities = new cEntity[1];
	public static int mLoadedEntities_Total = 0;

	public static void entity_Reset_PrepareForGameLoad()
	{
		// Only the first mLoadedEntities_Total entries are deactivated. The objects stay in the
		// array so entity_GetNext can reuse them.
		for(int i=0;i<mLoadedEntities_Total;i++)
		{
			mLoadedEntities[i].setActive(false);
		}
		mLoadedEntities_Total = 0;
	}

	public static cEntity entity_Get(int indexIn)
	{
		return mLoadedEntities[indexIn];
	}

	public static cEntity entity_GetSafe(int indexIn)
	{
		// The check is against the array length, not the count in use, so this can return unused
		// or null entries past the total.
		if(indexIn >= 0 && indexIn < mLoadedEntities.Length)
		{
			return mLoadedEntities[indexIn];
		}
		
		return null;
	}

	public static cEntity entity_GetNext()
	{
		//Grow our entities if we're about to exceed the total.
		if(mLoadedEntities_Total >= mLoadedEntities.Length)
		{
			// Grows by five entries at a time; a length of 1 becomes 6.
			System.Array.Resize(ref mLoadedEntities,mLoadedEntities.Length + 5);
		}
		
		if(mLoadedEntities[mLoadedEntities_Total] == null)
		{
			// A new player entity is spawned only for an empty entry; entries left by an earlier
			// load are reused.
			mLoadedEntities[mLoadedEntities_Total] = cEntity.container_SpawnNew_AsPlayer(null);
		}
		
		mLoadedEntities_Total += 1;
		
		return mLoadedEntities[mLoadedEntities_Total-1];
	}


	
	//Save
	public static bool saveCurrentGame(bool showSaveAnimation)
	{
		// A failed save shows no animation and leaves the autosave countdown as it is.
		if(!mCurrentGameSave.save())
		{
			return false;
		}

		if(showSaveAnimation && cWindow_SaveAnimation.mSpecificClassInstance != null)
		{
			// The save animation plays only when its window instance exists.
			cWindow_SaveAnimation.mSpecificClassInstance.request_Play();
		}
		
		autoSave_ResetCount();
		
		return true;
	}

	//Load
	public static void load_HeaderData(int indexIn, bool forceLoad=false)
	{
		mGameSaveData[indexIn].load(true,forceLoad);
	}

	public static bool load_CurrentGameFully()
	{
		return mCurrentGameSave.load(false,false);
	}
}
