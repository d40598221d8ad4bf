using UnityEngine;

#pragma warning disable 0649

/// <summary>
/// Pools wall-shadow objects in a static array. container_SpawnNew reuses the first inactive entry,
/// or creates one from the spawn manager's prefab and parents it under the map's wall-shadow node,
/// and then activates it. mStaticArrayTotalInUse marks how far container_ClearAll must look.
/// Clearing only hides entries, which stay in the array for reuse.
/// </summary>
public class cMapPresenterWallShadow : MonoBehaviour
{
    public bool mIsActive = false;

    /// <summary>
    /// Keeps the flag and the GameObject's active state in step; the pool searches by the flag.
    /// </summary>
    public void setAtctive(bool valIn)
    {
        mIsActive = valIn;
        gameObject.SetActive(valIn);
    }

    static public cMapPresenterWallShadow container_SpawnNew()
    {
        cMapPresenterWallShadow r = container_FindFree();
        r.setAtctive(true);
        return r;
    }

    static public cMapPresenterWallShadow container_FindFree()
    {
        for(int i = 0; i < mStaticArrayTotal; i ++)
        {
            if(mStaticArray[i].mIsActive == false)
            {
                // Raising the in-use mark makes sure ClearAll reaches this entry.
                if (i >= mStaticArrayTotalInUse)
                    mStaticArrayTotalInUse = i + 1;
                return mStaticArray[i];
            }
        }

        // Grows by 50 slots when full.
        if (mStaticArrayTotal >= mStaticArray.Length)
            System.Array.Resize(ref mStaticArray, mStaticArray.Length + 50);
        
        cMapPresenterWallShadow r = cSpawnManager.spawnMapWallTile().GetComponent<cMapPresenterWallShadow>();
        r.transform.parent = cMapPresenter.mParentNode_WallShadows;

        if(cGameSettings.MAPPING_TERRAINRENDERORDER_USEPREDEFINEDGROUPS == true)
        {
            // The sorting order is set only when an entry is created; reused entries keep it.
            r.GetComponent<SpriteRenderer>().sortingOrder = cGameSettings.MAPPING_TERRAINRENDERORDER_USEPREDEFINEDGROUPS_RESOLVEDWALLSHADOWINDEX_SETINTERRAINDATABASE;
        }

        mStaticArray[mStaticArrayTotal] = r;
        mStaticArrayTotal++;
        mStaticArrayTotalInUse = mStaticArrayTotal;
        return r;
    }
    static public void container_ClearAll()
    {
        for(int i = 0; i < mStaticArrayTotalInUse; i ++)
        {
            mStaticArray[i].setAtctive(false);
        }
        mStaticArrayTotalInUse = 0;
    }

    static public cMapPresenterWallShadow[] mStaticArray = new cMapPresenterWallShadow[100];
    static public int mStaticArrayTotal = 0;
    static public int mStaticArrayTotalInUse = 0;
}
