using UnityEngine;

public class cMapManager : MonoBehaviour
{
    public static cTile[,] mTileData = null;

    // The index of the currently loaded map.
    public static int mCurrentMapIndex = 0;
    // The loaded data of your current map.
    public static cMapData mCurrentMapData = null;

    // Inventories that spawn and clear with maps.
    public static cInventory[] mMapInventory = null;
    public static int mMapInventory_LastUpdatedInventoryIndex = 0;

    // This is just an arrayed tile is you want to do a little bit of read work on a tile and you're near a lot of others.  Setting them from this array does nothing.
    public static cTile mWorkingTile_Ref = null;

    public static cMapPosition mChangingMapWithFade_TargetMapPosition = null;

    public static cEntity[] mCarryOverEntityList = new cEntity[3];
    public static int mCarryOverEntityList_Total = 0;

    private static int mTilesInMapCopy;

    /// <summary>
    /// Call this once before any map load. It allocates a fixed 1000x1000 tile grid that every map
    /// reuses, so loadMap does not clear terrain the new file leaves unwritten.
    /// </summary>
    public static void init()
    {
        // This must match both dimensions of mTileData below, because the safe getters bound their
        // checks by it.
        mTilesInMapCopy = cGameSettings.MAPPING_TILESINMAP;

        mTileData = new cTile[cGameSettings.MAPPING_TILESINMAP, cGameSettings.MAPPING_TILESINMAP];
        for (int i = 0; i < cGameSettings.MAPPING_TILESINMAP; i++)
        {
            for (int r = 0; r < cGameSettings.MAPPING_TILESINMAP; r++)
            {
                mTileData[i, r] = new cTile();
            }
        }

        mMapInventory = new cInventory[cGameSettings.MAPPING_MAXMAPS];
        for (int i = 0; i < mMapInventory.Length; i++)
        {
            mMapInventory[i] = new cInventory(null, null);
        }
    }

    /// <summary>
    /// This has no bounds check; an index outside 0..999 throws. Use getTileSafe for coordinates
    /// that may be off the map.
    /// </summary>
    public static cTile getTile(int x, int y) { return mTileData[x, y]; }
    /// <summary>
    /// These checks use mTilesInMapCopy, not the grid's actual lengths, so the bound must stay
    /// equal to the 1000x1000 allocation made in init.
    /// </summary>
    public static cTile getTileSafe(int x, int y) { if (x >= 0 && x < mTilesInMapCopy && y >= 0 && y < mTilesInMapCopy) { return mTileData[x, y]; } else { return null; } }
    public static bool getTileSafe_GETDOESVISBLYBLOCK(int x, int y) { if (x >= 0 && x < mTilesInMapCopy && y >= 0 && y < mTilesInMapCopy) { return mTileData[x, y].mIsVisibilityBlock; } else { return false; } }
    public static bool isTile_PitOrInvalid_Safe(int x, int y)
    {
        if (x >= 0 && x < mTilesInMapCopy && y >= 0 && y < mTilesInMapCopy)
        {
            // The tile goes through the shared mWorkingTile_Ref field, so this call overwrites
            // anything another caller left in it.
            mWorkingTile_Ref = mTileData[x, y];
            if (mWorkingTile_Ref.mTerrainData != null)
            {
                // Pit terrain is treated as a pit here. A tile with no terrain data, or a
                // position off the grid, also counts, so callers can treat "true" as "cannot stand
                // here".
                return mWorkingTile_Ref.mTerrainData.mBaseType == DBTerrain.BASETYPE_PIT;
            }
        }
        return true;
    }

    public static void playMapMusic()
    {
        cAudioMusic.fade_RequestFadeToMax(1.0f);
        if (mCurrentMapData.mBaseType == DBMap.BASETYPE_OVERWORLD)
        {
            cAudioMusic.playOverworld();
        }
        else if (mCurrentMapData.mBaseType == DBMap.BASETYPE_DUNGEON)
        {
            cAudioMusic.playDungeon();
        }
        
    }
    
    //An entities_keep list void and it's supporting methods.
    //I'll use this when preparing a list of stuff to pick up after a transition to a new map.
    public static void carryOverEntityList_Reset() { mCarryOverEntityList_Total = 0; ; }
    public static void carryOverEntityList_Add_CopyFromArray(cEntity[] entities)
    {
        // The list is reset first, so this call replaces any earlier carry-over set with the
        // active entities of this array. Null entries are skipped.
        carryOverEntityList_Reset();
        for (int i = 0; i < entities.Length; i++)
        {
            if (entities[i] != null)
            {
                if (entities[i].mIsActive == true)
                {
                    carryOverEntityList_Add(entities[i]);
                }
            }
        }
    }
    public static void carryOverEntityList_Add(cEntity e)
    {
        // The list grows 10 slots at a time and never shrinks. Entries past
        // mCarryOverEntityList_Total are stale and are not read.
        if (mCarryOverEntityList_Total >= mCarryOverEntityList.Length){System.Array.Resize(ref mCarryOverEntityList, mCarryOverEntityList.Length + 10);}
        mCarryOverEntityList[mCarryOverEntityList_Total] = e;
        mCarryOverEntityList_Total++;
    }

    public static void resetMap_PrepareForLoading()
    {
        //1.  Deactivate's everything.
        //2.  Returns entity containers and map container's entities to neutral.

        //1.
        cMapPresenter.entity_DeactivateAll();
        cEntityPlaceholder.container_ClearAll();

        cMapPresenter.mapObject_DeactivateAll();
        cMapObjectPlaceholder.container_ClearAll();

        cMapPresenter.mapItem_DeactivateAll();
        cMapPresenter.mapText_DeactivateAll();

        cProjectile.container_ClearAll();

        cMapHPBar.container_ClearAll();

        cPlayer.allPlayers_ResetClassManagersFromMapChange();
    }

    public static void loadMap_RequestWithFade(float tileXIn, float tileYIn, int mapIndexIn)
    {
        mChangingMapWithFade_TargetMapPosition = new cMapPosition();
        mChangingMapWithFade_TargetMapPosition.set(tileXIn, tileYIn, mapIndexIn);

        // The map is changed later by loadMap_RequestWithFade_Fulfil, not here. Only the target
        // position is stored now.
        cFadeManager.request_FadeToBlack(1.0f, new cAction(cActionManager.GAME_RPG_CHANGEMAPREQUESTFULFIL, 0), null, false);
        cAudioMusic.fade_RequestFadeToSilent(cGameSettings.AUDIO_MUSIC_FADESPEED_MULTWHENFADINGOUTDURINGCHANGINGMAP);
    }
    public static void loadMap_RequestWithFade_Fulfil()
    {
        for (int i = 0; i < mCarryOverEntityList_Total; i++)
        {
            // Carried entities take the fade target position and are moved in the scene before
            // loadMap runs. loadMap is then given -1000 so postLoadProcess only sets their map
            // index.
            mCarryOverEntityList[i].mMapPosition.set(mChangingMapWithFade_TargetMapPosition);
            if (mCarryOverEntityList[i].mPlayerData != null)
            {
                mCarryOverEntityList[i].mPlayerData.mLastKnownSafePosition.set(mChangingMapWithFade_TargetMapPosition);
            }

            mCarryOverEntityList[i].transform.position = mCarryOverEntityList[i].mMapPosition.getUnityPosition();
        }
        loadMap(mChangingMapWithFade_TargetMapPosition.mMapIndex, -1000f, -1000f);
        // This is cleared after use, so a fulfil with no preceding request throws on the null
        // target.
        mChangingMapWithFade_TargetMapPosition = null;
    }

    public static void loadMap(int mapIndexIn, float tileXIn = -1000f, float tileYIn = -1000f)
    {
        // Everything from the previous map is deactivated and its containers emptied before the
        // new file spawns placeholders into them.
        resetMap_PrepareForLoading();

        mCurrentMapIndex = mapIndexIn;

        // This can be null for an unknown index. postLoadProcess then reads darkness and base type
        // from it and would throw.
        mCurrentMapData = DBMap.getSafe(mapIndexIn);

        //Loading the data from the existing map files.
        if (cFile.openFile_Read_FromResourceFolder(cGameSettings.PATH_MAP + mapIndexIn + string.Empty))
        {
            //TQ is the name I'll give to tile based maps - that use an old or otherwise scrapped tile architecture.
            //The current architecture involves rotations and other features.  This is because of the fighting game and it's need to support
            //different floor layouts.  TQ is the floor layout for our old maps.

            //v7 format is just Map Filetype 0bject v7.
            cFile.read_GetLineAsCurrent();
            string FILETYPE_TQMAP_VERSION = cFile.parseSub();
            // Any version other than v7, or a missing file, loads nothing. Post-load processing
            // still runs on the reset, empty containers.
            if (FILETYPE_TQMAP_VERSION == "v7")
            {
                //Read Tile Data
                /*
                 # of lines (#1)
                 10	007c182		
                 7	007d182		
                 7	4	0028	13	0001	

                 ^^^ Line formats
                 # of terrain patches in terrain block (#2)
                 TERR_ID_CHANGE_ID  ROW_ID

                chunk_Count		terrainId_insertedAfter_NewRowChar	THEN	null/spring/autumn/winter/summer/nullSeasonOverrideId		
                [A chunk of the same terrain changes.]

                Repeated:  Same as above while chunk_Count is greater than 3.

                 */

                int TOTAL_TERRAIN_PATTERN_LINE_INC = cFile.parseInt();
                // This consumes the line after the row count before the loop starts, so each loop
                // pass reads exactly one row line.
                cFile.read_GetLineAsCurrent();
                int i = 0;
                int terrainId = 0;
                int newRowChar = 0;
                cTerrainData tData = null;
                for (int j = 0; j < TOTAL_TERRAIN_PATTERN_LINE_INC; j++)
                {
                    //Get the next terrain patch line for the terrain patch.
                    cFile.read_GetLineAsCurrent();

                    i = 0;
                    // The line is read as terrain/run-length pairs until 3 or fewer characters
                    // remain, so leftover separators or a trailing blank do not count as a pair.
                    while (cFile.mWorkingString.Length > 3)
                    {
                        terrainId = cFile.parseInt();
                        newRowChar = cFile.parseInt();

                        tData = DBTerrain.getSafe(terrainId);

                        for (int z = 0; z < newRowChar; z++)
                        {
                            // Each terrain line fills one row j from column 0 rightward, one run
                            // per pair read, so row j ends up with as many tiles set as the sum of
                            // its run lengths. Nothing checks that sum against the 1000 columns; a
                            // longer row throws on the array index.
                            mTileData[i, j].mTerrainData = tData;
                            i++;
                        }
                    }
                }

                //Read Map Object Data
                /*
                 3 	- Total Map Objects
                 MAP_OBJECT_ID1	1	33
                 MAP_OBJECT_ID2	2	34
                 MAP_OBJECT_ID3	0	0
                 
                 */
                cFile.read_GetLineAsCurrent();
                int TOTAL_MAP_OBJECTS = cFile.parseInt();
                cMapObjectPlaceholder.container_EnsureSize(TOTAL_MAP_OBJECTS);
                cMapObjectPlaceholder tempMapObjectPH = null;
                for (int j = 0; j < TOTAL_MAP_OBJECTS; j++)
                {
                    cFile.read_GetLineAsCurrent();
                    tempMapObjectPH = cMapObjectPlaceholder.container_SpawnNew();
                    tempMapObjectPH.mMapObjectData = DBMapObject.get(cFile.parseInt());
                    tempMapObjectPH.mMapPosition.mMapIndex = mCurrentMapIndex;
                    // Objects and entities are stored at the centre of their tile: a file cell of
                    // 1,33 becomes the position 1.5,33.5.
                    tempMapObjectPH.mMapPosition.mX = cFile.parseInt() + 0.50f;
                    tempMapObjectPH.mMapPosition.mY = cFile.parseInt() + 0.50f;

                    if (tempMapObjectPH.mMapObjectData.mContainsFlagInfo == true)
                    {
                        // The flag value is read only when text is left on the line after x and y,
                        // so a flag-bearing object written without one keeps whatever mFlagInt it
                        // already has.
                        if (cFile.mWorkingString.Length > 1)
                        {
                            tempMapObjectPH.mFlagInt = cFile.parseInt();
                        }
                    }
                }

                //Read Entity Data
                /*
                 3 	- Total Entities
                 ENTITY1	1	33
                 ENTITY2	2	34
                 ENTITY3	0	0
                 
                 */
                cFile.read_GetLineAsCurrent();
                int TOTAL_MAP_ENTITIES = cFile.parseInt();
                cEntityPlaceholder.container_EnsureSize(TOTAL_MAP_ENTITIES);
                cEntityPlaceholder tempEntityPH = null;
                for (int j = 0; j < TOTAL_MAP_ENTITIES; j++)
                {
                    cFile.read_GetLineAsCurrent();
                    tempEntityPH = cEntityPlaceholder.container_SpawnNew();
                    tempEntityPH.mEntityData = DBEntity.get(cFile.parseInt());
                    tempEntityPH.mMapPosition.mMapIndex = mCurrentMapIndex;
                    tempEntityPH.mMapPosition.mX = cFile.parseInt() + 0.50f;
                    tempEntityPH.mMapPosition.mY = cFile.parseInt() + 0.50f;
                }
            }
        }
        cFile.closeFile();

        postLoadProcess(tileXIn, tileYIn);
        //Your entities are loaded, now you just need to assign their proper position from the transition the game is making.
        //See above in function for more details.
    }

	public static void postLoadProcess(float tileXIn = -1000f, float tileYIn = -1000f)
    {
        //Update the position of preexisting entities.
        for (int i = 0; i < mCarryOverEntityList_Total; i++)
        {
            // -1000 on both axes is the "no explicit spawn tile" marker. When it is passed,
            // carried entities keep their coordinates and only their map index changes.
            if (tileXIn != -1000f && tileYIn != -1000f)
            {
                mCarryOverEntityList[i].mMapPosition.set(tileXIn, tileYIn, mCurrentMapIndex);
                mCarryOverEntityList[i].transform.position = mCarryOverEntityList[i].mMapPosition.getUnityPosition();
            }
            else
            {
                mCarryOverEntityList[i].mMapPosition.setMapIndex(mCurrentMapIndex);
            }

            // Pending automove paths are dropped because they were planned on the previous map.
            mCarryOverEntityList[i].automove_Delete();
        }


        //Sending the camera to the new location of the entity I'm following.
        cCamera.followTarget_TeleportToInstantly();

        //Baking the visible blocks in the map for the light & los manager - a process we do every time a map is reloaded.
        cLOSManager.bake_VisibleBlockMap();

        cLightManager.setDarknessAlpha(mCurrentMapData.mDarknessVal_HigherIsDarker, true);

        cMapPresenter.sync_Main();
        cWindow_Minimap.mSpecificClassInstance.setFromMapIndex(mCurrentMapData);

        playMapMusic();
    }

    public static void updateManual()
    {
        // Only one inventory is updated per 1000ms tick, in rotation. With 5 inventories, each one
        // is refreshed every 5 seconds.
        if (cUtil.isUniversalTimeActiveThisFrame_1000ms() == true)
        {
            //This is compliant with the new inventory system.
            if (mMapInventory != null)
            {
                mMapInventory[mMapInventory_LastUpdatedInventoryIndex].update_AsMapInventory(mMapInventory.Length);
                mMapInventory_LastUpdatedInventoryIndex++;
                if (mMapInventory_LastUpdatedInventoryIndex >= mMapInventory.Length) { mMapInventory_LastUpdatedInventoryIndex = 0; }
            }
        }
    }
}
