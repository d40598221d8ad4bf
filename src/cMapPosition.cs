//
//CLASS
//This class manages a map index and a set of float X & Y tile coordinates.

using UnityEngine;

public class cMapPosition
{
    public int mMapIndex;
    public float mX;
    public float mY;

    public cMapPosition(float xIn = 0.0f, float yIn = 0.0f, int mapIndexIn = 0)
    {
        mX = xIn;
        mY = yIn;
        mMapIndex = mapIndexIn;
    }
    /// <summary>
    /// Copies all three fields through set, so the new position shares no reference with the
    /// source.
    /// </summary>
    public cMapPosition(cMapPosition copyFromIn) { set(copyFromIn); }
    /// <summary>
    /// The Vector2 widens to a Vector3 with z of zero, which setFromUnityPosition ignores; the map
    /// index is assigned afterwards because that setter leaves it untouched.
    /// </summary>
    public cMapPosition(Vector2 unityPosIn, int mapIndexIn = 0) { setFromUnityPosition(unityPosIn); mMapIndex = mapIndexIn; }
    //So everything goes through the setter.
    public void setMapIndex(int mapIndexIn) { mMapIndex = mapIndexIn; }
    public void set(float xIn, float yIn) { mX = xIn; mY = yIn; }
    public void set(float xIn, float yIn, int mapIndexIn) { mX = xIn; mY = yIn; mMapIndex = mapIndexIn; }
    /// <summary>
    /// Tile Y grows downward while Unity Y grows upward, so y is negated before dividing by tile
    /// height. With a tile width of 2, a Unity x of 7 gives mX 3.5.
    /// </summary>
    public void setFromUnityPosition(Vector3 v3In) { mX = v3In.x / cGameSettings.UNITY_TILEW; mY = -v3In.y / cGameSettings.UNITY_TILEH; }
    public void set(cMapPosition mapPositionIn) { mMapIndex = mapPositionIn.mMapIndex; mX = mapPositionIn.mX; mY = mapPositionIn.mY; }

    public Vector2 getUnityPosition()
    {
        // Exact inverse of setFromUnityPosition: mX 3.5 with a tile width of 2 gives x 7, and mY 3
        // gives a negative y, placing lower rows further down in world space.
        return new Vector2(mX * cGameSettings.UNITY_TILEW, -mY * cGameSettings.UNITY_TILEH);
    }
    public Vector2 getUnityPosition(float tileOffsetXIn, float tileOffsetYIn)
    {
        // The offsets are added in tile units before scaling, so an offset of 0.5 shifts by half a
        // tile whatever the tile size.
        return new Vector2((mX + tileOffsetXIn) * cGameSettings.UNITY_TILEW, -(mY + tileOffsetYIn) * cGameSettings.UNITY_TILEH);
    }
    public Vector3 getUnityPosition_Vector3()
    {
        return new Vector3(mX * cGameSettings.UNITY_TILEW, -mY * cGameSettings.UNITY_TILEH, 0.0f);
    }
    public Vector3 getUnityPosition_Vector3(float zValueIn)
    {
        return new Vector3(mX * cGameSettings.UNITY_TILEW, -mY * cGameSettings.UNITY_TILEH, zValueIn);
    }

    //Some logic that uses the Camera in cMapPresenter.
    public bool isInCameraScope()
    {
        // Both tile coordinates are truncated with an int cast and compared per axis against the
        // presenter's half-visible tile counts around the last synced camera tile, so the test is
        // a box, not a circle.
        if (cUtil.getPositiveInt(cMapPresenter.mSync_LastSyncedCameraTileX - ((int)mX)) <= cMapPresenter.mTilesOnShowMidpointX)
        {
            if (cUtil.getPositiveInt(cMapPresenter.mSync_LastSyncedCameraTileY - ((int)mY)) <= cMapPresenter.mTilesOnShowMidpointY)
            {
                return true;
            }
        }
        return false;
    }
    public bool isInCameraScope(int camTileXIn, int camTileYIn)
    {
        if (cUtil.getPositiveInt(camTileXIn - ((int)mX)) <= cMapPresenter.mTilesOnShowMidpointX) { if (cUtil.getPositiveInt(camTileYIn - ((int)mY)) <= cMapPresenter.mTilesOnShowMidpointY) { return true; } }return false;
    }
    public bool isInCameraScope_SurplusXY(int camTileXIn, int camTileYIn, int surplusIn)
    {
        // The surplus widens both axes by the same number of tiles, inclusive at the edge.
        if (cUtil.getPositiveInt(camTileXIn - ((int)mX)) <= cMapPresenter.mTilesOnShowMidpointX + surplusIn) { if (cUtil.getPositiveInt(camTileYIn - ((int)mY)) <= cMapPresenter.mTilesOnShowMidpointY + surplusIn) { return true; } } return false;
    }

    public bool isInRange(cMapPosition mapPositionIn, float tilesX, float tilesY)
    {
        // A rectangular check in fractional tiles, inclusive on both axes.
        if (cUtil.getPositiveFloat(mapPositionIn.mX - mX) <= tilesX)
        {
            if (cUtil.getPositiveFloat(mapPositionIn.mY - mY) <= tilesY)
            {
                return true;
            }
        }
        return false;
    }
    public bool isInRangeRadius(cMapPosition mapPositionIn, float radiusIn)
    {
        // Straight-line distance, inclusive: positions (0,0) and (3,4) are 5 apart, so a radius of
        // 5 passes.
        if (Mathf.Sqrt((mapPositionIn.mX - mX) * (mapPositionIn.mX - mX) + (mapPositionIn.mY - mY) * (mapPositionIn.mY - mY)) <= radiusIn)
        {
            return true;
        }
        return false;
    }

    public string toString() { return "(" + mX + "/" + mY + ")"; }
    /// <summary>
    /// The int cast truncates toward zero, so -0.5 prints as 0.
    /// </summary>
    public string toString_ForceInt() { return "(" + (int)mX + "/" + (int)mY + ")"; }

    public static float convertMapPositionToUnityPositionX(float valIn) { return valIn * cGameSettings.UNITY_TILEW; }
    public static float convertMapPositionToUnityPositionY(float valIn) { return -valIn * cGameSettings.UNITY_TILEH; }
    public static Vector2 convertMapPositionToUnityPosition(float tileXIn, float tileYIn)
    {
        return new Vector2(tileXIn * cGameSettings.UNITY_TILEW, -tileYIn * cGameSettings.UNITY_TILEH);
    }

    //Save & Load
    public void toSaveString(ref string stringIn)
    {
        // Writes x, y, then map index, each followed by the same delimiter; parseFromSaveString
        // reads that same order, so the two must change together.
        cUtil.subDataFloat(ref stringIn, mX, 'ï');
        cUtil.subDataFloat(ref stringIn, mY, 'ï');
        cUtil.subData(ref stringIn, mMapIndex, 'ï');
    }
    public void parseFromSaveString(ref string stringIn)
    {
        mX = cUtil.parseSubFloat(ref stringIn, "ï"); mY = cUtil.parseSubFloat(ref stringIn, "ï"); mMapIndex = cUtil.parseSubInt(ref stringIn, "ï");
    }
}
