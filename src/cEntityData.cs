/*
 * Holds one entity type's template: prefab, stats, AI type, sprites, drops, audio and triggers.
 * Entities read it by reference through their placeholder, and resolveSprite turns a fraction into
 * a sprite index.
 */
using UnityEngine;

public class cEntityData
{
    public GameObject mPrefab = null;
    public int mIndexInContainer;
    public string mName;
    public int mBaseType;
    public int mLevel = 0;

    //ai
    public int mAIType;

    //projectile type        
    public cItemData mProjectileItemData;

    //sprite
    public Sprite[] mSpriteData;
    /// <summary>
    /// Shadow offsets in pixels, applied on top of the shared base offset; a positive Y moves the
    /// shadow down.
    /// </summary>
    public int mShadowOffsetX = 0;
    public int mShadowOffsetY = 0;

    //drops
    public cItemDrop[] mDropData;

    //audio
    public cAudioCollection_Entity mAudioCollection;

    //status
    public float mSpeedMult = 1;
    public int mStatTHP = 10;
    public float mAttackProjectile = 10;
    public float mAttackMelee = 10;
    public int mDefence = 10;
    public float mAttackCooldown = 0.4f;

    //ai
    public float mLeapingChanceMult = 1;
    public float mProjectileChanceMult = 1;
    public float mJumpVelocityMult = 1;

    //other
    public int mSpriteVarations = 1; //1 by default        
    /// <summary>
    /// Defaults to opaque white.
    /// </summary>
    public cColor mRenderColor = new cColor(1f, 1f, 1f, 1f);

    //triggers
    public cAction mAction_OnDeath = null;

    /// <summary>
    /// Maps a fraction to an index: with 3 variations, 0.5 gives (int)1.5 = 1. The fraction must
    /// stay below 1 for the index to stay in range.
    /// </summary>
    public Sprite resolveSprite(float variationIn = 0) {
        return (mSpriteData[(int)(variationIn * mSpriteVarations)]);
    }
}
