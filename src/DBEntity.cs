/*
 * Holds the shared table of entity templates: setArraySize allocates mData once, then each cr call
 * builds one cEntityData, stores it at slot mTotal and advances the count, so templates get
 * indices in call order. cr fills stats from its arguments and asks cFormulaManager.mInstance for
 * the attack and total HP values. It also gathers the numbered sprite variants from the entity
 * atlas. get and getSafe read templates back by that index.
 */
using UnityEngine;


public class DBEntity
{
    public const int BASETYPE_GROUNDBASED = 0;
    public const int BASETYPE_FLYING = 1;
    public const int BASETYPE_SWIMMING = 2;

    /// <summary>
    /// Slots at mTotal and above stay null until cr fills them.
    /// </summary>
    public static cEntityData[] mData = null;
    public static int mTotal = 0;
    public static DBEntity mInstance = null;

    public static cAudioCollection_Entity mDefaultAudioCollection;

    #region FUNCTIONS
    public DBEntity()
    {

    }

    public virtual void loadDatabase() { }
    #endregion

    #region SHARED DATABASE METHODS

    /// <summary>
    /// Allocates only while mData is null; a second call with a different size is ignored, so the
    /// first size must cover every cr call.
    /// </summary>
    public static void setArraySize(int sizeIn)
    {
        if (mData == null) { mData = new cEntityData[sizeIn]; }
    }

    /// <summary>
    /// No bounds check, unlike getSafe.
    /// </summary>
    public static cEntityData get(int indexIn) { return mData[indexIn]; }
    /// <summary>
    /// Returns null outside the array, a negative index included.
    /// </summary>
    public static cEntityData getSafe(int indexIn) { return (indexIn >= 0 && indexIn < mData.Length) ? mData[indexIn] : null; }

    /// <summary>
    /// Scratch buffer shared across cr calls; each call copies the sprites it found into a
    /// right-sized array, so later calls can overwrite this one.
    /// </summary>
    static Sprite[] mSpritesForLoading = new Sprite[30];
    static int mSpriteVariations = 0;
    /// <summary>
    /// Needs setArraySize and cFormulaManager.mInstance set beforehand; the new template is written
    /// both to refIn and to mData[mTotal].
    /// </summary>
    public static void cr(ref cEntityData refIn, cItemDrop[] dropIn, string spriteNameIn, int shadowOffsetX = 0, int shadowOffsetY = 0, float speedMultIn = 1, int levelIn = 1, int baseTypeIn = BASETYPE_GROUNDBASED, int aiTypeIn = cAIManager.AITYPE_ENEMY_GENERIC,
        cItemData projectileItemDataIn = null, float projectileChanceMultIn = 1, float leapChanceMultIn_0ForNone = 1,
        bool isPlayerIn_NOTUSEDYET = false, cAudioCollection_Entity audioCollectionIn = null, cAction action_OnDeathIn = null, float jumpVelocityMultIn = 1)
    {
        refIn = new cEntityData();
        mData[mTotal] = refIn;
        refIn.mBaseType = baseTypeIn;
        refIn.mIndexInContainer = mTotal;
        refIn.mShadowOffsetX = shadowOffsetX;
        refIn.mShadowOffsetY = shadowOffsetY;
        refIn.mAIType = aiTypeIn;
        refIn.mAction_OnDeath = action_OnDeathIn;

        refIn.mProjectileItemData = projectileItemDataIn;
        refIn.mProjectileChanceMult = projectileChanceMultIn;
        refIn.mLeapingChanceMult = leapChanceMultIn_0ForNone;

        refIn.mDropData = dropIn;
        refIn.mLevel = levelIn;
        refIn.mSpeedMult = speedMultIn;
        // A null audio collection falls back to the shared default.
        refIn.mAudioCollection = (audioCollectionIn == null) ? DBEntity.mDefaultAudioCollection : audioCollectionIn;
        refIn.mJumpVelocityMult = jumpVelocityMultIn;

        // Projectile attack is computed before melee, the order the melee formula's name asks for.
        refIn.mAttackProjectile = cFormulaManager.mInstance.calcEntityDayaAttack_Enemy_Projectile(refIn);
        refIn.mAttackMelee = cFormulaManager.mInstance.calcEntityDayaAttack_Enemy_Melee_ENSURECALCPROJECTILEFIRST(refIn);
        //Graphics
        mSpriteVariations = 0;
        // Names below ten get a two-digit suffix and names from ten up use the plain number: for
        // "bat" it tries bat_00 through bat_09, then bat_10, and stops at the first missing
        // sprite, so a gap in the numbering ends the set.
        do
        {
            if (mSpriteVariations < 10) { mSpritesForLoading[mSpriteVariations] = cGameSettings.mSpriteAtlas_GameEntity.GetSprite(spriteNameIn + "_0" + mSpriteVariations); }
            else if (mSpriteVariations >= 10) { mSpritesForLoading[mSpriteVariations] = cGameSettings.mSpriteAtlas_GameEntity.GetSprite(spriteNameIn + "_" + mSpriteVariations); }
            if (mSpritesForLoading[mSpriteVariations] == null) { break; }
            mSpriteVariations++;
        } while (true);
        refIn.mSpriteData = new Sprite[mSpriteVariations];
        refIn.mSpriteVarations = mSpriteVariations;
        for (int t = 0; t < mSpriteVariations; t++) { refIn.mSpriteData[t] = mSpritesForLoading[t]; }

        // Total HP is computed last, after all other fields are filled.
        refIn.mStatTHP = cFormulaManager.mInstance.calcTHP_Enemy(refIn);

        //______________________

        mTotal++;
    }
    #endregion



}
