/*
 * Builds a static table of terrain records, indexed in creation order, after setArraySize has
 * sized it. The sprite-name overload of cr looks up numbered variation sprites in the terrain
 * atlas and stores them in the new record. The copy overload creates a new entry that reuses
 * another record's sprites and type but has its own render color. copyFromPrevious links the two:
 * it copies the record most recently built by the sprite-name overload.
 */
using System;
using UnityEngine;
using UnityEngine.U2D;


public class DBTerrain
{
    /// <summary>
    /// Set only by the sprite-name overload, so several copyFromPrevious calls in a row all copy
    /// the same source record.
    /// </summary>
    static cTerrainData mPreviouslySetTerrainData = null;

    static public cTerrainData[] mData = null;
    static public int mTotal = 0;
    static public DBTerrain mInstance = null;

    virtual public void loadDatabase()
    {
    }

    //const
    //CAREFUL WHEN CHANGING THESE VALUES
    public const int BASETYPE_GROUND = 0;
    public const int BASETYPE_WALL = 1;
    public const int BASETYPE_WATER = 2;
    public const int BASETYPE_WATER_TRANSITION = 3; 
    public const int BASETYPE_PIT = 4;
    public const int BASETYPE_COLLISIONNOSHADOW = 5;

    public const int SUBTYPE_NONE = 0;
    public const int SUBTYPE_LAVA = 1;


    static public void setArraySize(int sizeIn)
    {
        if (mData == null)
            mData = new cTerrainData[sizeIn];
    }
    static public cTerrainData get(int indexIn)
    {
        return mData[indexIn];
    }
    static public cTerrainData getSafe(int indexIn)
    {
        if (indexIn >= 0 && indexIn < mData.Length)
            return mData[indexIn];
        return null;
    }

    /// <summary>
    /// Scratch buffer reused by every sprite-name cr call while probing variations; the found
    /// sprites are then copied into an array of exactly the right size.
    /// </summary>
    static Sprite[] mSpritesForLoading = new Sprite[50];
    static int mSpriteVariations = 0;
    //MAIN CREATION

    static public cTerrainData cr(ref cTerrainData refIn, String spriteNameIn = "", int baseTypeIn = BASETYPE_GROUND, int subTypeIn = SUBTYPE_NONE)
    {
        refIn = new cTerrainData();
        mData[mTotal] = refIn;
        refIn.mSpriteName = spriteNameIn;
        refIn.mBaseType = baseTypeIn;
        refIn.mIndexInContainer = mTotal;
        // Only walls block sight; ground, water, pits and the collision-without-shadow type do
        // not.
        refIn.mDoesVisiblyBlock = (baseTypeIn == BASETYPE_WALL);
        refIn.mSubType = subTypeIn;

        if (spriteNameIn != String.Empty)
        {
            //get the variation sprites
            mSpriteVariations = 0;
            SpriteAtlas atlas = cGameSettings.mSpriteAtlas_GameTerrain;
            
            // Probes names with a two-digit suffix: for name "x" it asks for x_00, x_01 and so on,
            // then x_10 from ten upward. The first lookup that returns null ends the search, so
            // the numbering must have no gaps.
            for (; ; )
            {
                if (mSpriteVariations < 10)
                    mSpritesForLoading[mSpriteVariations] = atlas.GetSprite(spriteNameIn + "_0" + mSpriteVariations);
                else
                    mSpritesForLoading[mSpriteVariations] = atlas.GetSprite(spriteNameIn + "_" + mSpriteVariations);
                if (mSpritesForLoading[mSpriteVariations] == null)
                    break;
                mSpriteVariations++;
            }

            // If even the _00 sprite is missing, the record gets an empty array and zero
            // variations.
            refIn.mSpriteData = new Sprite[mSpriteVariations];
            refIn.mSpriteVarations = mSpriteVariations;

            for (int n = 0; n < mSpriteVariations; n++)
            {
                refIn.mSpriteData[n] = mSpritesForLoading[n];
            }
        }

        mTotal++;
        mPreviouslySetTerrainData = refIn;

        return refIn;
    }

    static public cTerrainData cr(ref cTerrainData refIn, cTerrainData copyFrom, cColor colIn)
    {
        refIn = new cTerrainData();
        mData[mTotal] = refIn;

        refIn.mBaseType = copyFrom.mBaseType;
        refIn.mIndexInContainer = mTotal;
        refIn.mDoesVisiblyBlock = (refIn.mBaseType == BASETYPE_WALL);
        refIn.mSubType = copyFrom.mSubType;

        // The sprite array is shared by reference with the source record, not copied.
        refIn.mSpriteData = copyFrom.mSpriteData;
        refIn.mSpriteName = copyFrom.mSpriteName;
        refIn.mSpriteVarations = copyFrom.mSpriteVarations;

        refIn.mRenderColor = colIn;

        mTotal++;

        return refIn;
    }

    static public void copyFromPrevious(ref cTerrainData refIn, cColor colIn)
    {
        // Needs an earlier sprite-name cr call; before one, the source passed on is null.
        cr(ref refIn, mPreviouslySetTerrainData, colIn);
    }

}
