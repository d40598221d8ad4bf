/*
 * Keeps a fixed grid of terrain tile presenters centred on the camera and redraws it from map data
 * when the camera enters a new tile or a resync is requested. init must run after Awake: it finds
 * the parent nodes, measures tile size from the map tile prefab, sizes an odd grid and spawns one
 * presenter per cell. sync_Main records the camera tile, clears shadows, spawns or releases pooled
 * entities, map objects and items by distance, recalculates line of sight, then redraws every
 * cell. Switch and treasure changes are pushed to on-screen map objects.
 */
using UnityEngine;
using Spine.Unity;
using Spine;


/// <summary>
/// A representative of the game map state. 
/// Displaying game map states. Handling updates on the map. terrains, items, entities, and even the camera.
/// A set of Unity Game object is one Presenter container class.
/// </summary>
public class cMapPresenter : MonoBehaviour
{


    /// <summary>
    /// Set in Awake; init reads its children, so init can only run once this object has woken.
    /// </summary>
    public static GameObject mGameObjectInstance = null;
    //Camera *supposedly* stays the same distance from the tilemap.
    public static int mTilesOnShowX;
    public static int mTilesOnShowY;
    /// <summary>
    /// Half the grid size rounded down; the grid column and row at the midpoints line up with the
    /// camera tile. With 15 rows, the midpoint is 7.
    /// </summary>
    public static int mTilesOnShowMidpointX;
    public static int mTilesOnShowMidpointY;

    public static Transform mParentNode_Terrain = null;
    public static Transform mParentNode_WallShadows = null;
    public static Transform mParentNode_MapObject = null;
    public static Transform mParentNode_Entity = null;
    public static Transform mParentNode_Projectile = null;
    public static Transform mParentNode_LOSShadows = null;
    public static Transform mParentNode_MapItem = null;
    public static Transform mParentNode_MapText = null;

    /// <summary>
    /// Indexed [column, row]; row 0 is the top of the view, because init places each higher row
    /// index lower on screen.
    /// </summary>
    public static cMapPresenterTile[,] mMapPresenterTile = null;
    /// <summary>
    /// Set by sync_Request and cleared at the start of sync_Main. While it is set, the next
    /// sync_FromCameraMovement resyncs even if the camera tile has not changed.
    /// </summary>
    public static bool mSync_Requested;
    /// <summary>
    /// Camera tile from the last sync_Main; every scope check in the spawn methods measures from
    /// here, not from the live camera.
    /// </summary>
    public static int mSync_LastSyncedCameraTileX;
    public static int mSync_LastSyncedCameraTileY;

    /// <summary>
    /// Pool of line-of-sight shadow objects. Only the first mLOSShadowContainer_Total slots are
    /// filled, and inactive ones are free for reuse.
    /// </summary>
    public static GameObject[] mLOSShadowContainer;
    public static int mLOSShadowContainer_Total;

    //on awake cannot replace with init, since init is only called once manually for overall database initialization. Awake, is initialized per Scene/GameObject, so can be called multiple times.
    void Awake()
    {
        mGameObjectInstance = gameObject;
    }

    public static void init()
    {
        // Each parent node is looked up by child name, so the scene object needs children with
        // exactly these names.
        mParentNode_Terrain = mGameObjectInstance.transform.Find("Terrain");
        mParentNode_WallShadows = mGameObjectInstance.transform.Find("WallShadows");
        mParentNode_MapObject = mGameObjectInstance.transform.Find("MapObject");
        mParentNode_Entity = mGameObjectInstance.transform.Find("Entity");
        mParentNode_Projectile = mGameObjectInstance.transform.Find("Projectile");
        mParentNode_LOSShadows = mGameObjectInstance.transform.Find("LOSShadows");
        mParentNode_MapItem = mGameObjectInstance.transform.Find("MapItem");
        mParentNode_MapText = mGameObjectInstance.transform.Find("MapText");


        // Tile size in Unity units comes from the sprite bounds of the map tile prefab; pixel size
        // then divides it by the designed tile size in pixels.
        var aSpriteRenderer = cSpawnManager.mPrefab_MapTile.GetComponent<SpriteRenderer>();
        cGameSettings.UNITY_TILEW = aSpriteRenderer.bounds.size.x;
        cGameSettings.UNITY_TILEH = aSpriteRenderer.bounds.size.y;
        cGameSettings.UNITY_TILEWHALF = cGameSettings.UNITY_TILEW; //hacked to correspond with every tile being whole.
        cGameSettings.UNITY_TILEHHALF = cGameSettings.UNITY_TILEH;

        cGameSettings.UNITY_PIXELW = cGameSettings.UNITY_TILEW / cGameSettings.MAPPING_TILEDESIGNEDW;
        cGameSettings.UNITY_PIXELH = cGameSettings.UNITY_TILEH / cGameSettings.MAPPING_TILEDESIGNEDH;

        mTilesOnShowY = 14;
        // Rows are fixed at 14, while columns follow the screen aspect ratio plus a margin of 5: a
        // truncated product of 20 gives 25 columns.
        mTilesOnShowX = (int)(cGameSettings.MAPPING_TARGETTILESH * (cUtil.mUnityW / cUtil.mUnityH)) + 5;


        //our camera scope (anything off the screen) must also update to be effective
        if (mTilesOnShowX % 2 == 0) mTilesOnShowX++;
        // Both counts are forced odd so that one column and one row sit exactly on the camera
        // tile: 14 rows become 15.
        if (mTilesOnShowY % 2 == 0) mTilesOnShowY++;

        mTilesOnShowMidpointX = mTilesOnShowX / 2;
        mTilesOnShowMidpointY = mTilesOnShowY / 2;

        // The half extents use the truncated half count. With 15 columns, aHalfWidth is 7 tile
        // widths and column 7 sits at x = 0 under the terrain node. Rows run from +7 tile heights
        // at the top down to -7.
        float aHalfWidth = ((int)(mTilesOnShowX * 0.5f) * cGameSettings.UNITY_TILEW);
        float aHalfHeight = ((int)(mTilesOnShowY * 0.5f) * cGameSettings.UNITY_TILEH);

        mMapPresenterTile = new cMapPresenterTile[mTilesOnShowX, mTilesOnShowY];
        GameObject aNewMapTile = null;

        for (int x = 0; x < mTilesOnShowX; ++x) //keep in mind the order.
        {
            for (int y = 0; y < mTilesOnShowY; ++y)
            {
                aNewMapTile = cSpawnManager.spawnMapTile();
                mMapPresenterTile[x, y] = aNewMapTile.GetComponent<cMapPresenterTile>();
                aNewMapTile.transform.parent = mParentNode_Terrain;
                aNewMapTile.transform.position = new Vector3(-(aHalfWidth) + x * cGameSettings.UNITY_TILEW, (aHalfHeight) + (y * -cGameSettings.UNITY_TILEH), 0);
            }
        }

        // Hearing ranges scale with the half view: the general range uses the half column count
        // and ambience uses the half row count, each times its own multiplier.
        cGameSettings.AUDIO_MAXHEARINGDISTANCE_UNITYUNITS = (cGameSettings.UNITY_TILEW * mTilesOnShowMidpointX) * cGameSettings.AUDIO_MAXHEARINGDISTANCE_UNITYUNITS_CALCMULT;
        cGameSettings.AUDIO_MAXHEARINGDISTANCE_UNITYUNITS_AMBIENCE = (cGameSettings.UNITY_TILEW * mTilesOnShowMidpointY) * cGameSettings.AUDIO_MAXHEARINGDISTANCE_UNITYUNITS_AMBIENCE_CALCMULT;

        // Initial capacity of the shadow pool; losShadow_SetAt grows it when full.
        mLOSShadowContainer = new GameObject[200];
    }

    /// <summary>
    /// Takes grid coordinates, not map coordinates; returns null outside the view grid.
    /// </summary>
    public static cMapPresenterTile getMapPresenterTileSafe(int x, int y)
    {
        if (x < 0 || y < 0 || x >= mTilesOnShowX || y >= mTilesOnShowY) return null;
        return mMapPresenterTile[x, y];
    }

    /// <summary>
    /// Walks only the current map's inventory. Active items within camera scope plus a surplus of 2
    /// tiles get a pooled cMapItem if they lack one. Items outside scope have theirs deactivated
    /// and unlinked so the pool can reuse it.
    /// </summary>
    public static void mapItem_SpawnAllNearby()
    {
        cItem aLoopItem = null;
        var aInventory = cMapManager.mMapInventory[cMapManager.mCurrentMapIndex];
        for (int a = 0; a < aInventory.mTotal; ++a)
        {
            aLoopItem = aInventory.mItem[a];

            if (!aLoopItem.mPooled_IsActive) continue;

            if (aLoopItem.mMapPosition.isInCameraScope_SurplusXY(mSync_LastSyncedCameraTileX, mSync_LastSyncedCameraTileY,2)) //AUDIO: we want a little extra room for audio.
            {
                //In Scope
                if (aLoopItem.mLinkedMapItem == null)
                {
                    aLoopItem.mLinkedMapItem = cMapItem.container_SpawnNew();
                    aLoopItem.mLinkedMapItem.initFromNewData(aLoopItem);
                }
            }
            else
            {
                if (aLoopItem.mLinkedMapItem != null)
                {
                    aLoopItem.mLinkedMapItem.setActive(false);
                    aLoopItem.mLinkedMapItem = null;
                }
            }
        }
    }

    public static void mapItem_DeactivateAll()
    {
        cMapItem.container_ClearAll();
    }

    /// <summary>
    /// The graphic is not linked to any inventory item, so mapItem_SpawnAllNearby never releases
    /// it; container_ClearAll does.
    /// </summary>
    public static void mapItem_SpawnNewAsMapGraphic(cItemData itemDataIn, cMapPosition mapPositionIn)
    {
        cMapItem aMapItem = cMapItem.container_SpawnNew();
        aMapItem.initFromNewData_AsMapGraphic(itemDataIn, mapPositionIn);
    }

    /// <summary>
    /// The text fades and hides itself through cMapText.Update; a null colour means white.
    /// </summary>
    public static void mapText_Spawn(cMapPosition mapPositionIn, string textIn, cColor colIn = null)
    {
        cMapText aMapText = cMapText.container_SpawnNew();
        aMapText.initFromNewData(ref textIn, colIn, mapPositionIn);
    }

    public static void mapText_DeactivateAll()
    {
        cMapText.container_ClearAll();
    }

    /// <summary>
    /// Uses the same 2-tile surplus as items, but each object comes from the pool of the
    /// placeholder's own prefab entry. Placeholders still playing their delete animation are left
    /// alone, and deleted ones drop any object still linked.
    /// </summary>
    public static void mapObject_SpawnAllNearby()
    {
        cMapObjectPlaceholder aLoopPlaceholder = null;

        for (int a = 0; a < cMapObjectPlaceholder.mStaticArrayTotal; ++a)
        {
            aLoopPlaceholder = cMapObjectPlaceholder.mStaticArray[a];

            //only use highest from animated current state, or current state.
            if (aLoopPlaceholder.mCurrentState == cMapObjectPlaceholder.STATE_DELETINGANIMATION) continue; //let animatoin handle us..
            
            if (aLoopPlaceholder.mCurrentState == cMapObjectPlaceholder.STATE_DELETED)
            {
                //ensure no map object is left de-synced from its data placeholder.
                if ((bool)aLoopPlaceholder.mLinkedMapObject && aLoopPlaceholder.mCurrentState == cMapObjectPlaceholder.STATE_DELETED)
                {
                    aLoopPlaceholder.mLinkedMapObject.setActive(false);
                    aLoopPlaceholder.mLinkedMapObject = null;
                }
                continue;
            }

            if (aLoopPlaceholder.mMapPosition.isInCameraScope_SurplusXY(mSync_LastSyncedCameraTileX, mSync_LastSyncedCameraTileY,2))
            {
                //In Scope
                if (aLoopPlaceholder.mLinkedMapObject == null)
                {
                    aLoopPlaceholder.mLinkedMapObject = cMapObject.container_SpawnNew(aLoopPlaceholder.mMapObjectData.mUniquePrefabData);
                    aLoopPlaceholder.mLinkedMapObject.initFromNewData(aLoopPlaceholder);
                }
            }
            else
            {
                if (aLoopPlaceholder.mLinkedMapObject)
                {
                    aLoopPlaceholder.mLinkedMapObject.setActive(false);
                    aLoopPlaceholder.mLinkedMapObject = null;
                }
            }
        }
    }

    public static void mapObject_DeactivateAll()
    {
        cMapObject.container_ClearAll();
    }

    /// <summary>
    /// Entities use the plain camera scope with no extra margin, and dead placeholders are skipped.
    /// </summary>
    public static void entity_SpawnAllNearby()
    {
        cEntityPlaceholder aLoopPlaceholder = null;

        for (int a = 0; a < cEntityPlaceholder.mStaticArrayTotal; ++a)
        {
            aLoopPlaceholder = cEntityPlaceholder.mStaticArray[a];

            if (aLoopPlaceholder.isDead()) continue; 

            if (aLoopPlaceholder.mMapPosition.isInCameraScope(mSync_LastSyncedCameraTileX, mSync_LastSyncedCameraTileY))
            {
                //In Scope
                if (aLoopPlaceholder.mLinkedEntity == null)
                {
                    aLoopPlaceholder.mLinkedEntity = cEntity.container_SpawnNew();
                    aLoopPlaceholder.mLinkedEntity.initFromNewData(aLoopPlaceholder, true);
                }
            }
            else
            {
                if (aLoopPlaceholder.mLinkedEntity)
                {
                    aLoopPlaceholder.mLinkedEntity.setActive(false);
                    aLoopPlaceholder.mLinkedEntity = null;
                }
            }
        }
    }

    public static void entity_DeactivateAll()
    {
        for (int a = 0; a < cEntity.mStaticArrayTotal; ++a)
        {
            cEntity.mStaticArray[a].setActive_FalseIfNotPlayer();
        }
    }

    /// <summary>
    /// Hides every pooled shadow without destroying it, leaving the objects for losShadow_SetAt to
    /// reuse.
    /// </summary>
    public static void losShadow_Reset()
    {
        for (int a = 0; a < mLOSShadowContainer_Total; ++a)
        {
            mLOSShadowContainer[a].SetActive(false);
        }
    }

    /// <summary>
    /// Takes the first inactive shadow. When none is free it spawns a new one, first growing the
    /// array by 90 slots if it is full (200 becomes 290). The shadow is then placed at the tile's
    /// world position and shown.
    /// </summary>
    public static void losShadow_SetAt(cMapPresenterTile tileIn)
    {
        GameObject aNewShadowTile = null;

        for (int a = 0; a < mLOSShadowContainer_Total; ++a)
        {
            if (!mLOSShadowContainer[a].activeSelf)
            {
                aNewShadowTile = mLOSShadowContainer[a];
                break;
            }
        }

        if (aNewShadowTile == null)
        {
            if (mLOSShadowContainer_Total >= mLOSShadowContainer.Length)
            {
                System.Array.Resize(ref mLOSShadowContainer, mLOSShadowContainer_Total+90);
            }
            aNewShadowTile = cSpawnManager.spawnMapLOSTile();
            aNewShadowTile.transform.parent = mParentNode_LOSShadows;
            mLOSShadowContainer[mLOSShadowContainer_Total] = aNewShadowTile;
            mLOSShadowContainer_Total++;
        }

        aNewShadowTile.transform.position = tileIn.transform.position;
        aNewShadowTile.SetActive(true);
    }

    /// <summary>
    /// Copies each view cell's variation from the cell shifted by the camera move, so terrain keeps
    /// its look while scrolling. Cells whose source lies off the map get a new random value between
    /// 0 and 1. Moving right by 2 gives a difference of 2, so cell 0 takes its value from cell 2
    /// and cell 1 from cell 3.
    /// </summary>
    public static void terrain_CopyTerrainVariationsFromCameraMovement(int newXIn, int newYIn, int oldXIn, int oldYIn)
    {
        int aDifferenceX = newXIn - oldXIn;
        int aDifferenceY = newYIn - oldYIn;

        cTile aSearchTile;
        int adjustedX = 0;
        int adjustedY = 0;

        // On each axis the loop runs ascending when the shift is zero or positive and descending
        // when it is negative. Each source cell is therefore read before the loop reaches and
        // overwrites it, which matters when both index the same grid. With a shift of -2, the loop
        // starts at the last column, which reads two columns to its left.
        if(aDifferenceX >= 0)
        {
            for (int x = 0; x < mTilesOnShowX; ++x) //keep in mind the order.
            {
                if (aDifferenceY >= 0)
                {
                    for (int y = 0; y < mTilesOnShowY; ++y)
                    {
                        aSearchTile = cMapManager.getTileSafe(x + aDifferenceX, y + aDifferenceY);
                        if (aSearchTile != null)
                        {
                            cMapManager.mTileData[x, y].mVariation = aSearchTile.mVariation;
                        }
                        else
                        {
                            cMapManager.mTileData[x, y].mVariation = cUtil.randomFloat(0.0f, 1.0f);
                        }
                    }
                }
                else
                {
                    for (int y = 0; y < mTilesOnShowY; ++y)
                    {
                        adjustedY = (mTilesOnShowY - 1-y);
                        aSearchTile = cMapManager.getTileSafe(x + aDifferenceX, adjustedY + aDifferenceY);
                        if (aSearchTile != null)
                        {
                            cMapManager.mTileData[x, adjustedY].mVariation = aSearchTile.mVariation;
                        }
                        else
                        {
                            cMapManager.mTileData[x, adjustedY].mVariation = cUtil.randomFloat(0.0f, 1.0f);
                        }
                    }
                }
            }
        }
        else
        {
            for (int x = 0; x < mTilesOnShowX; ++x) //keep in mind the order.
            {
                adjustedX = ( mTilesOnShowX-1-x);
                if (aDifferenceY >= 0)
                {
                    for (int y = 0; y < mTilesOnShowY; ++y)
                    {
                        aSearchTile = cMapManager.getTileSafe(adjustedX + aDifferenceX, y + aDifferenceY);
                        if (aSearchTile != null)
                        {
                            cMapManager.mTileData[adjustedX, y].mVariation = aSearchTile.mVariation;
                        }
                        else
                        {
                            cMapManager.mTileData[adjustedX, y].mVariation = cUtil.randomFloat(0.0f, 1.0f);
                        }
                    }
                }
                else
                {
                    for (int y = 0; y < mTilesOnShowY; ++y)
                    {
                        adjustedY = (mTilesOnShowY - 1 - y);
                        aSearchTile = cMapManager.getTileSafe(adjustedX + aDifferenceX, adjustedY + aDifferenceY);
                        if (aSearchTile != null)
                        {

                            cMapManager.mTileData[adjustedX, adjustedY].mVariation = aSearchTile.mVariation;
                        }
                        else
                        {
                            cMapManager.mTileData[adjustedX, adjustedY].mVariation = cUtil.randomFloat(0.0f, 1.0f);
                        }
                    }
                }
            }


        }
    }

    /// <summary>
    /// Clears wall shadows and hides LOS shadows; the tile loop in sync_Main rebuilds both for the
    /// new view.
    /// </summary>
    public static void sync_Reset_PrepareForSync()
    {
        cMapPresenterWallShadow.container_ClearAll();
        losShadow_Reset();
    }


    /// <summary>
    /// Only sets the flag; the redraw happens on the next sync_FromCameraMovement call.
    /// </summary>
    public static void sync_Request()
    {
        mSync_Requested = true;
    }

    /// <summary>
    /// A pending request resyncs without shifting variations. Otherwise a resync happens only when
    /// the camera tile differs from the last synced one, after the variations are shifted by the
    /// move.
    /// </summary>
    public static void sync_FromCameraMovement(int mapTileXIn, int mapTileYIn)
    {
        if (mSync_Requested)
        {
            sync_Main();
        }
        else if (mapTileXIn != mSync_LastSyncedCameraTileX || mapTileYIn != mSync_LastSyncedCameraTileY)
        {
            terrain_CopyTerrainVariationsFromCameraMovement(mapTileXIn, mapTileYIn, mSync_LastSyncedCameraTileX, mSync_LastSyncedCameraTileY);
            sync_Main();
        }
    }

    /// <summary>
    /// The camera tile is recorded before spawning because every spawn scope check reads it.
    /// cLOSManager.recalc runs before the tile loop, which reads mLOS_IsBlack_Final to place
    /// shadows.
    /// </summary>
    public static void sync_Main()
    {
        mSync_Requested = false;

        mSync_LastSyncedCameraTileX = (int)cCamera.mMapPosition.mX;
        mSync_LastSyncedCameraTileY = (int)cCamera.mMapPosition.mY;

        sync_Reset_PrepareForSync();
        entity_SpawnAllNearby();
        mapObject_SpawnAllNearby();
        mapItem_SpawnAllNearby();

        cLOSManager.recalc();

        // Places the terrain node at the centre of the camera tile, so the grid's middle cell
        // lines up with it.
        mParentNode_Terrain.transform.position =
            new Vector2(
                cMapPosition.convertMapPositionToUnityPositionX(mSync_LastSyncedCameraTileX + 0.5f),
                cMapPosition.convertMapPositionToUnityPositionY(mSync_LastSyncedCameraTileY + 0.5f)
                );

        cTile aSearchTile = null;
        cMapPresenterTile aCurrentMapTile = null;

        for (int x = 0; x < mTilesOnShowX; ++x)
        {
            for (int y = 0; y < mTilesOnShowY; ++y)
            {
                // Cell (x, y) shows the map tile at camera minus midpoint plus offset. With the
                // camera at (40, 20) and midpoints of 7, cell (0, 0) shows tile (33, 13) and cell
                // (14, 14) shows tile (47, 27). When that tile is off the map, the coordinates are
                // clamped to 0..999 and read again.
                aSearchTile = cMapManager.getTileSafe(mSync_LastSyncedCameraTileX - mTilesOnShowMidpointX + x, mSync_LastSyncedCameraTileY - mTilesOnShowMidpointY + y);
                if(aSearchTile == null)
                {
                    aSearchTile = cMapManager.getTile(Mathf.Clamp(mSync_LastSyncedCameraTileX - mTilesOnShowMidpointX + x, 0, 999), Mathf.Clamp(mSync_LastSyncedCameraTileY - mTilesOnShowMidpointY + y, 0, 999));

                }
                aCurrentMapTile = mMapPresenterTile[x, y];

                if (aSearchTile != null && aSearchTile.mTerrainData != null)
                {
                    aCurrentMapTile.mCurrentLinkedTerrainData = aSearchTile.mTerrainData;

                    // Water and water-transition terrain animate on the shared 250ms counter instead of
                    // the per-tile variation.
                    if (aSearchTile.mTerrainData.mBaseType == DBTerrain.BASETYPE_WATER || aSearchTile.mTerrainData.mBaseType == DBTerrain.BASETYPE_WATER_TRANSITION)
                    {
                        aCurrentMapTile.mSpriteRenderer.sprite = aSearchTile.mTerrainData.resolveSprite(cUtil.mUniversalTimeLeft_Counter_250ms);
                        aCurrentMapTile.setBehaviourType(cMapPresenterTile.BEHAVIOURTYPE_2D_WATERANIMATION);
                    }
                    else
                    {
                        aCurrentMapTile.mSpriteRenderer.sprite = aSearchTile.mTerrainData.resolveSprite(aSearchTile.mVariation);
                        aCurrentMapTile.setBehaviourType(cMapPresenterTile.BEHAVIOURTYPE_NULL);

                    }

                    // Terrain without a render colour draws untinted white.
                    aCurrentMapTile.mSpriteRenderer.color = (aSearchTile.mTerrainData.mRenderColor != null) ? aSearchTile.mTerrainData.mRenderColor.mColor : Color.white;

                    // Walls also get a wall shadow at the cell position, and each base type sets
                    // the cell's layer.
                    if (aSearchTile.mTerrainData.mBaseType == DBTerrain.BASETYPE_WALL)
                    {
                        //wall
                        if (!cGameSettings.MAPPING_TERRAINRENDERORDER_USEPREDEFINEDGROUPS)
                        {
                            aCurrentMapTile.mSpriteRenderer.sortingOrder = 2;
                        }
                        aCurrentMapTile.gameObject.layer = cGameSettings.LAYER_TERRAIN_WALL;

                        cMapPresenterWallShadow aNewWallShadow = cMapPresenterWallShadow.container_SpawnNew();
                        aNewWallShadow.transform.position = aCurrentMapTile.transform.position;
                    }
                    else if (aSearchTile.mTerrainData.mBaseType == DBTerrain.BASETYPE_WATER)
                    {
                        //water
                        if (!cGameSettings.MAPPING_TERRAINRENDERORDER_USEPREDEFINEDGROUPS)
                        {
                            aCurrentMapTile.mSpriteRenderer.sortingOrder = 0;
                        }
                        aCurrentMapTile.gameObject.layer = cGameSettings.LAYER_TERRAIN_WATER;
                    }
                    else
                    {
                        //ground
                        if (!cGameSettings.MAPPING_TERRAINRENDERORDER_USEPREDEFINEDGROUPS)
                        {
                            aCurrentMapTile.mSpriteRenderer.sortingOrder = 0;
                        }
                        aCurrentMapTile.gameObject.layer = cGameSettings.LAYER_TERRAIN_GROUND;
                    }

                    // With predefined groups enabled, the order precomputed on the terrain data is
                    // used instead of the fixed 2 or 0.
                    if (cGameSettings.MAPPING_TERRAINRENDERORDER_USEPREDEFINEDGROUPS)
                    {
                        aCurrentMapTile.mSpriteRenderer.sortingOrder = aSearchTile.mTerrainData.mSortingLayerCalculated;
                    }

                    if (aCurrentMapTile.mLOS_IsBlack_Final)
                    {
                        losShadow_SetAt(aCurrentMapTile);
                    }

                }
                else
                {
                    // Cells with no tile or no terrain data unlink their terrain and stop any
                    // animation behaviour.
                    aCurrentMapTile.mCurrentLinkedTerrainData = null;
                    aCurrentMapTile.setBehaviourType(cMapPresenterTile.BEHAVIOURTYPE_NULL);
                }
            }
        }
    }

    /// <summary>
    /// Updates every active object in every prefab pool that carries flag info and whose
    /// placeholder flag equals the switch index.
    /// </summary>
    public static void sync_UpdateMapFromSwitchChange(cSwitchData switchIn)
    {
        cMapObject aLoopMapObject;
        //We can use the placeholders instead, but simply just reference the instantiated entities instead.
        for (int a = 0; a < DBMapObject.mUniquePrefabData_Total; a++)
        {
            for (int b = 0; b < DBMapObject.mUniquePrefabData[a].mMapPresenterTotalInUse; ++b)
            {
                aLoopMapObject = DBMapObject.mUniquePrefabData[a].mMapPresenter_MapObject[b];
                if (!aLoopMapObject.mIsActive) continue;

                if (!aLoopMapObject.mMapObjectData.mContainsFlagInfo) continue;

                if (aLoopMapObject.mLinkedPlaceholder.mFlagInt != switchIn.mIndexInDatabase) continue;

                aLoopMapObject.state_SyncToSwitchChanged_AlreadyCheckedSwitchMatches(switchIn);
            }
        }
    }

    /// <summary>
    /// Same filtering as the switch version, matched against the treasure index instead.
    /// </summary>
    public static void sync_UpdateMapFromTreasureChange(cTreasureData treasureIn)
    {
        cMapObject aLoopMapObject;

        for (int a = 0; a < DBMapObject.mUniquePrefabData_Total; a++)
        {
            for (int b = 0; b < DBMapObject.mUniquePrefabData[a].mMapPresenterTotalInUse; ++b)
            {
                aLoopMapObject = DBMapObject.mUniquePrefabData[a].mMapPresenter_MapObject[b];
                if (!aLoopMapObject.mIsActive) continue;

                if (!aLoopMapObject.mMapObjectData.mContainsFlagInfo) continue;

                if (aLoopMapObject.mLinkedPlaceholder.mFlagInt != treasureIn.mIndexInDatabase) continue;
                aLoopMapObject.state_SyncToTreasureChanged_AlreadyCheckedTreasureMatches(treasureIn);
            }
        }
    }

}
