/*
 * Works out which tiles around the camera can be seen. The bake methods store a
 * visibility-blocking flag on each tile of the map grid, taken from terrain or from switch-based
 * and window map objects. recalc copies those flags into the presenter grid around the last synced
 * camera tile and flood-fills from the grid midpoint through non-blocking tiles. It then runs a
 * corner pass that reveals blocking tiles touching visible floor diagonally, and always reveals
 * the 3x3 block around the midpoint. When line of sight is disabled, every presenter tile is
 * simply marked visible.
 */
using UnityEngine;


public class cLOSManager
{
    /// <summary>
    /// Loops over the whole MAPPING_TILESINMAP square: every cell of the tile grid must be non-null.
    /// </summary>
    public static void bake_VisibleBlockMap()
    {
        cTile t = null;
        for (int tx = 0; tx < cGameSettings.MAPPING_TILESINMAP; tx++)
        {
            for (int ty = 0; ty < cGameSettings.MAPPING_TILESINMAP; ty++)
            {
                t = cMapManager.mTileData[tx, ty];

                // A tile without terrain data never blocks sight.
                if (t.mTerrainData != null)
                {
                    t.mIsVisibilityBlock = t.mTerrainData.mDoesVisiblyBlock;
                }
                else
                {
                    t.mIsVisibilityBlock = false;
                }
            }
        }
    }

    /// <summary>
    /// Only the tile under the object's truncated map position changes; if getTileSafe returns no
    /// tile, nothing happens.
    /// </summary>
    public static void bake_HandleMapObject_Changed_Or_ComeIntoScope(cMapObject mo)
    {
        cTile t = cMapManager.getTileSafe((int)mo.mMapPosition.mX, (int)mo.mMapPosition.mY);
        if (t == null)
        {
            return;
        }

        

        // The first switch-based type blocks sight only while its placeholder is alive, the second
        // only once it is no longer alive, and a window never does. Any other value leaves the tile's
        // current flag unchanged.
        if (mo.mMapObjectData.mVisibleBlockType == DBMapObject.VISIBLEBLOCKTYPE_SWITCHBASED_BLOCKWHEN_STATE_0)
        {
            t.mIsVisibilityBlock = mo.mLinkedPlaceholder.mCurrentState == cMapObjectPlaceholder.STATE_ALIVE?true:false;
        }
        else if (mo.mMapObjectData.mVisibleBlockType == DBMapObject.VISIBLEBLOCKTYPE_SWITCHBASED_BLOCKWHEN_STATE_1)
        {
            t.mIsVisibilityBlock = mo.mLinkedPlaceholder.mCurrentState == cMapObjectPlaceholder.STATE_ALIVE ? false : true;
        }
        else if (mo.mMapObjectData.mVisibleBlockType == DBMapObject.VISIBLEBLOCKTYPE_WINDOW)
        {
            t.mIsVisibilityBlock = false;
        }
    }

    /// <summary>
    /// Tile the flood fill is about to visit. Each caller sets it before recursing, and the callee
    /// reads its own tile from here rather than indexing with x and y.
    /// </summary>
    private static cMapPresenterTile mWorkingMapPresenterTile_Current = null;
    public static void recalc()
    {
        cMapPresenterTile mapPresenterT = null;
        // With line of sight off, each tile counts as visited and visible, but it still takes its
        // baked blocking flag.
        if (cGameSettings.MAPPING_LOSENABLED == false)
        {
            for (int tx = 0; tx < cMapPresenter.mTilesOnShowX; tx++)
            {
                for (int ty = 0; ty < cMapPresenter.mTilesOnShowY; ty++)
                {
                    mapPresenterT = cMapPresenter.mMapPresenterTile[tx, ty];
                    mapPresenterT.mLOS_HasBeenDone = true;
                    mapPresenterT.mLOS_IsBlack = false;
                    mapPresenterT.mLOS_IsBlack_Final = false;
                    // Presenter cell (tx, ty) maps to world tile camera + tx - midpoint; with a
                    // midpoint of 10 and camera tile 50, cell 0 reads tile 40 and cell 10 reads
                    // tile 50.
                    mapPresenterT.mLOS_BakedValue = cMapManager.getTileSafe_GETDOESVISBLYBLOCK(
                        cMapPresenter.mSync_LastSyncedCameraTileX + tx - cMapPresenter.mTilesOnShowMidpointX,
                        cMapPresenter.mSync_LastSyncedCameraTileY + ty - cMapPresenter.mTilesOnShowMidpointY);
                }
            }
            return;
        }


        // Every tile is reset to unvisited and dark, so tiles the fill never reaches stay black.
        for (int tx = 0; tx < cMapPresenter.mTilesOnShowX; tx++)
        {
            for (int ty = 0; ty < cMapPresenter.mTilesOnShowY; ty++)
            {
                mapPresenterT = cMapPresenter.mMapPresenterTile[tx, ty];
                mapPresenterT.mLOS_HasBeenDone = false;
                mapPresenterT.mLOS_IsBlack = true;
                mapPresenterT.mLOS_IsBlack_Final = true;
                mapPresenterT.mLOS_BakedValue = cMapManager.getTileSafe_GETDOESVISBLYBLOCK(
                    cMapPresenter.mSync_LastSyncedCameraTileX + tx - cMapPresenter.mTilesOnShowMidpointX,
                    cMapPresenter.mSync_LastSyncedCameraTileY + ty - cMapPresenter.mTilesOnShowMidpointY);
            }
        }



        cMapPresenter.mMapPresenterTile[cMapPresenter.mTilesOnShowMidpointX, cMapPresenter.mTilesOnShowMidpointY].mLOS_BakedValue = false; //set current tile to not be counted as baked, so we can see our current tile if we dont have a wall infront of us.

        mWorkingMapPresenterTile_Current = cMapPresenter.mMapPresenterTile[cMapPresenter.mTilesOnShowMidpointX, cMapPresenter.mTilesOnShowMidpointY];
        // The fill must run first, because the corner pass reads its mLOS_IsBlack results to
        // decide which walls to reveal.
        los_FloodFill_ScanlineStack(cMapPresenter.mTilesOnShowMidpointX, cMapPresenter.mTilesOnShowMidpointY);
        los_FloodFill_Final();
        // Reveals the 3x3 block around the viewer after the corner pass. It indexes midpoint-1 and
        // midpoint+1 directly, so the grid must extend at least one tile past the midpoint on each
        // side.
        for (int tx = -1; tx < 2; tx++)
        {
            for (int ty = -1; ty < 2; ty++)
            {
                cMapPresenter.mMapPresenterTile[tx + cMapPresenter.mTilesOnShowMidpointX, ty + cMapPresenter.mTilesOnShowMidpointY].mLOS_IsBlack_Final = false;
            }
        }

       
    }

    /// <summary>
    /// Recursive four-way fill. A blocking tile is marked visible but stops the spread, so walls
    /// bordering visible floor show. A dark non-blocking tile is made visible and its unvisited
    /// neighbours are visited. Recursion depth can reach the number of shown tiles.
    /// </summary>
    private static void los_FloodFill_ScanlineStack(int x, int y)
    {
        cMapPresenterTile mapPresenterT_Cur = mWorkingMapPresenterTile_Current;
        mapPresenterT_Cur.mLOS_HasBeenDone = true;

        if (mapPresenterT_Cur.mLOS_BakedValue)
        {
            mapPresenterT_Cur.mLOS_IsBlack = false;
            return; //nothing else continues from here!!
        }

        if (mapPresenterT_Cur.mLOS_IsBlack == false)
        {
            return;
        }

        mapPresenterT_Cur.mLOS_IsBlack = false;
        
        //adjacent
        mWorkingMapPresenterTile_Current = cMapPresenter.getMapPresenterTileSafe(x - 1, y);
        // A null neighbour is skipped, and the mLOS_HasBeenDone check keeps each tile to one
        // visit.
        if (mWorkingMapPresenterTile_Current != null && mWorkingMapPresenterTile_Current.mLOS_HasBeenDone == false)
        {
            los_FloodFill_ScanlineStack(x - 1, y);
        }
        mWorkingMapPresenterTile_Current = cMapPresenter.getMapPresenterTileSafe(x + 1, y);
        if (mWorkingMapPresenterTile_Current != null && mWorkingMapPresenterTile_Current.mLOS_HasBeenDone == false)
        {
            los_FloodFill_ScanlineStack(x + 1, y);
        }
        mWorkingMapPresenterTile_Current = cMapPresenter.getMapPresenterTileSafe(x, y - 1);
        if (mWorkingMapPresenterTile_Current != null && mWorkingMapPresenterTile_Current.mLOS_HasBeenDone == false)
        {
            los_FloodFill_ScanlineStack(x, y - 1);
        }
        mWorkingMapPresenterTile_Current = cMapPresenter.getMapPresenterTileSafe(x, y + 1);
        if (mWorkingMapPresenterTile_Current != null && mWorkingMapPresenterTile_Current.mLOS_HasBeenDone == false)
        {
            los_FloodFill_ScanlineStack(x, y + 1);
        }
    }

    /// <summary>
    /// Copies mLOS_IsBlack into mLOS_IsBlack_Final for every tile, then checks the in-bounds
    /// diagonal neighbours of each dark blocking tile. For example, a wall corner whose only
    /// visible contact is a diagonal floor tile gets revealed.
    /// </summary>
    private static void los_FloodFill_Final()
    {
        //add the corners back in for uncovered corners that are actually visible
        cMapPresenterTile mapPresenterT_Cur = null;
        for (int tx = 0; tx < cMapPresenter.mTilesOnShowX; tx++)
        {
            for (int ty = 0; ty < cMapPresenter.mTilesOnShowY; ty++)
            {
                mapPresenterT_Cur = cMapPresenter.mMapPresenterTile[tx, ty];
                mapPresenterT_Cur.mLOS_IsBlack_Final = mapPresenterT_Cur.mLOS_IsBlack;

                if(mapPresenterT_Cur.mLOS_IsBlack)
                {

                    if (mapPresenterT_Cur.mLOS_BakedValue) //we are a baked solid, look for any corners that need to be shown
                    {
                        if (tx >= 1 && ty >= 1)
                        {
                            los_CheckCorner(mapPresenterT_Cur, cMapPresenter.mMapPresenterTile[tx - 1, ty - 1]);
                        }
                        if (tx < cMapPresenter.mTilesOnShowX - 1 && ty >= 1)
                        {
                            los_CheckCorner(mapPresenterT_Cur, cMapPresenter.mMapPresenterTile[tx + 1, ty - 1]);
                        }
                        if (tx < cMapPresenter.mTilesOnShowX - 1 && ty < cMapPresenter.mTilesOnShowY - 1)
                        {
                            los_CheckCorner(mapPresenterT_Cur, cMapPresenter.mMapPresenterTile[tx + 1, ty + 1]);
                        }
                        if (tx >= 1 && ty < cMapPresenter.mTilesOnShowY - 1)
                        {
                            los_CheckCorner(mapPresenterT_Cur, cMapPresenter.mMapPresenterTile[tx - 1, ty + 1]);
                        }
                    }
                }


            }
        }
    }

    private static void los_CheckCorner(cMapPresenterTile mapPresenterTileIn, cMapPresenterTile cornerMapPresenterTileIn)
    {

        // Only a visible, non-blocking neighbour reveals the tile. Because this reads mLOS_IsBlack
        // and writes only mLOS_IsBlack_Final, reveals never chain from wall to wall.
        if (cornerMapPresenterTileIn.mLOS_IsBlack == false && cornerMapPresenterTileIn.mLOS_BakedValue == false)
        {
            mapPresenterTileIn.mLOS_IsBlack_Final = false; //we reveal this corner tile, reveal me!
        }
    }
}
