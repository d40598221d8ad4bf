/*
 * Groups the pooled cMapObject or cEntity instances built from one prefab, recording the prefab,
 * its slot in DBMapObject.mUniquePrefabData and whether it is Spine based.
 */
using UnityEngine;

public class cUniquePrefabData
{
    public GameObject mPrefab;
    public int mIndexInContainer;
    public bool mIsSpineBased;

    public int mMapPresenterTotal;
    public int mMapPresenterTotalInUse;
    public cMapObject[] mMapPresenter_MapObject;
    public cEntity[] mMapPresenter_Entity;

    public cUniquePrefabData(int indexIn)
    {
        mIndexInContainer = indexIn;
    }

    public void init_AsMapObject(int sizeIn)
    {
        mMapPresenter_MapObject = new cMapObject[sizeIn];
    }

    public void init_AsEntity(int sizeIn)
    {
        mMapPresenter_Entity = new cEntity[sizeIn];
    }
}
