/*
 * One map cell; each new cell gets its own random variation between 0 and 1.
 */
using UnityEngine;


public class cTile
{
    public byte mBakedCollisionType = 0;
    public cTerrainData mTerrainData;
    public bool mIsVisibilityBlock = false;
    public float mVariation = cUtil.randomFloat(0, 1);
}
