using UnityEngine;
using System;
using UnityEngine.U2D;


/// <summary>
/// One terrain type. A tile refers to it and picks a sprite variation from it.
/// </summary>
public class cTerrainData
{
    public int mIndexInContainer = -1;

    public int mBaseType = 0;
    public int mSubType = 0;
    public int mAnimationType = 0;
    public byte mCollisionTypeBYTE = 0;
    
    public bool mDoesVisiblyBlock = false;


    public int mSortingLayerCalculated = 0;
    public String mName = String.Empty;

    public String mSpriteName = String.Empty;
    public Sprite[] mSpriteData = null;
    public int mSpriteVarations = 1; //the sprite is divided in several variations, so that they can glitch-out with less similarity
    public String mSortingLayerName = String.Empty;

    public cColor mRenderColor = new cColor(); //this is used for the 'liquid in the tile' effect

    /// <summary>
    /// variationIn is expected in [0,1). Example: 0.6 with 3 variations gives index 1. A value of
    /// exactly 1 indexes one past the end.
    /// </summary>
    public Sprite resolveSprite(float variationIn = 0)
    {
        if (mSpriteData != null && mSpriteData.Length > 0)
            return mSpriteData[(int)(variationIn * mSpriteVarations)];
        else
            return null;
    }
}
