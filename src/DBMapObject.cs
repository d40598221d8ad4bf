/*
 * Holds the static table of map object definitions and the registry of prefabs that those
 * definitions spawn from. setArraySize must run first: it allocates both arrays and registers the
 * default prefab in slot 0, with an array of 150 map object slots. Each cr call then builds one
 * cMapObjectData at the next free index. It links that entry to a prefab entry, reusing an
 * existing entry for the same prefab. It then either stores a Spine skin name or gathers numbered
 * sprite variations from the game entity atlas. get and getSafe read the table back by index.
 */
using UnityEngine;
using UnityEngine.U2D;

public class DBMapObject
{
    public const int BASETYPE_GENERIC = 0;
    public const int BASETYPE_AUTODOOR = 1;
    public const int BASETYPE_WINDOW = 2;
    public const int BASETYPE_SWITCH = 3;
    public const int BASETYPE_LADDER_U = 4;
    public const int BASETYPE_LADDER_D = 5;
    public const int BASETYPE_CHEST = 6;
    public const int BASETYPE_SPAWN = 7;
    public const int BASETYPE_BREAKABLE = 8;
    public const int BASETYPE_BREAKABLESTRONG = 9;
    public const int BASETYPE_GATE = 10;
    public const int BASETYPE_ROTATINGSPINNERS = 11;
    public const int BASETYPE_ROTATINGSWITCH = 12;
    public const int BASETYPE_ROTATINGSHOOT = 13;
    public const int BASETYPE_SPIKES = 14;
    public const int BASETYPE_SPIKES_SWITCHABLE = 15;
    public const int BASETYPE_SHOOT = 16;
    public const int BASETYPE_TREE = 17;
    public const int BASETYPE_SHOP = 18;
    public const int BASETYPE_BED = 19;
    public const int BASETYE_WALLCRACK = 20;
    public const int BASETYE_SWITCH_PRESSURE = 21;
    public const int BASETYE_PORTAL = 22;
    public const int BASETYE_ORB = 23;
    public const int BASETYE_FASTTRAVEL = 24;
    public const int BASETYE_TRAP = 25;
    public const int BASETYE_TRAP_PROXIMITY = 26;
    // No entry of this game uses these two; cMapObject keeps their code paths.
    public const int BASETYPE_ADVENTUREBOARD = 20;
    public const int BASETYPE_ARROWPLATE_CREATED = 21;
    public const int MAX_BASETYPES = 27;

    public const int VISIBLEBLOCKTYPE_NONE = 0;
    public const int VISIBLEBLOCKTYPE_SWITCHBASED_BLOCKWHEN_STATE_0 = 1;
    public const int VISIBLEBLOCKTYPE_SWITCHBASED_BLOCKWHEN_STATE_1 = 2;
    public const int VISIBLEBLOCKTYPE_WINDOW = 3;

    /// <summary>
    /// Indexed by base type value, so it holds one flag for each value from 0 to MAX_BASETYPES - 1.
    /// </summary>
    public static bool[] mBaseTypesRequireUpdate = new bool[MAX_BASETYPES];
    //stores data for all map objects.
    public static cMapObjectData[] mData = null; 
    /// <summary>
    /// This is also the next free index in mData, and the value cr writes into mIndexInContainer.
    /// </summary>
    public static int mTotal = 0; //this shows the total Map Objects created so far.

    public static DBMapObject mInstance = null;

    public static cAudioCollection_MapObject mDefaultAudioCollection;

    /// <summary>
    /// Empty in this class; a subclass can override it to fill mData through cr calls.
    /// </summary>
    public virtual void loadDatabase() 
    {

    }

    /// <summary>
    /// Scratch buffer shared by every cr call, used to collect sprite variations before they are
    /// copied into an array of exact size.
    /// </summary>
    private static Sprite[] mSpritesForLoading = new Sprite[30];
    private static int mSpriteVariations = 0;

    /// <summary>
    /// Slot 0 holds the default prefab registered by setArraySize; mUniquePrefabData_Total counts
    /// the filled slots.
    /// </summary>
    public static cUniquePrefabData[] mUniquePrefabData = null;
    public static int mUniquePrefabData_Total = 0;

    public DBMapObject()
    {
        
    }

    /// <summary>
    /// Each array is allocated only while it is still null. Repeat calls keep the first sizes and
    /// do not register the default prefab again, so the default prefab lands in slot 0.
    /// </summary>
    public static void setArraySize(int sizeIn, int unqiuePrefabDataSizeIn, GameObject defaultPrefabIn)
    {
        if (mData == null)
        {
            mData = new cMapObjectData[sizeIn];
        }

        if (mUniquePrefabData == null)
        {
            mUniquePrefabData = new cUniquePrefabData[unqiuePrefabDataSizeIn];
            uniquePrefab_ResolveFromPrefab(defaultPrefabIn, 150);
        }
    }

    /// <summary>
    /// No range check: an index outside mData throws, and a slot no cr call has filled returns
    /// null.
    /// </summary>
    public static cMapObjectData get(int indexIn)
    {
        return mData[indexIn];
    }

    /// <summary>
    /// Returns null both for out-of-range indices and for slots that no cr call has filled.
    /// </summary>
    public static cMapObjectData getSafe(int indexIn)
    {
        if (indexIn >= 0 && indexIn < mData.Length) return mData[indexIn];
        return null;
    }

    /// <summary>
    /// Matches by object reference, so passing the same prefab asset again returns the same entry.
    /// A new entry takes the next slot, stores that slot as mIndexInContainer, and gets a map
    /// object pool of arraySizeInIfNew entries (10 unless given). The size is ignored when the
    /// prefab is already registered.
    /// </summary>
    public static cUniquePrefabData uniquePrefab_ResolveFromPrefab(GameObject prefabIn, int arraySizeInIfNew = 10)
    {
        for (int a = 0; a < mUniquePrefabData_Total; ++a)
        {
            if (mUniquePrefabData[a].mPrefab == prefabIn) 
            {
                return mUniquePrefabData[a];
            }
        }

        var entry = new cUniquePrefabData(mUniquePrefabData_Total);
        mUniquePrefabData[mUniquePrefabData_Total] = entry;
        mUniquePrefabData_Total++;

        entry.mPrefab = prefabIn;
        // A prefab counts as Spine based when it has a SkeletonAnimation component; cr then treats
        // the sprite name as a skin name.
        entry.mIsSpineBased = prefabIn.GetComponent<Spine.Unity.SkeletonAnimation>() != null;

        entry.init_AsMapObject(arraySizeInIfNew);

        return entry;
    }


    /// <summary>
    /// Writes the new definition into mData at mTotal and also hands it back through refIn, so the
    /// caller can keep it in its own field. The prefab and the audio collection fall back to the
    /// shared defaults when null. Index order equals call order: the third cr call gets index 2.
    /// </summary>
    public static void cr(ref cMapObjectData refIn,
        cItemDrop[] dropDataIn, int baseTypeIn,
        string spriteNameIn, GameObject uniquePrefabIn = null,
        bool isInteractiveIn = false,
        bool hasFlagInfo = false, bool isFloorObject = false, string spriteSetNodePath = null, 
        float lightMultIn = 1.0f, float zOffsetIn = 0.0f, int visibleBlockTypeIn = VISIBLEBLOCKTYPE_NONE,
        float thpIn = cGameSettings.MAPOBJECT_THP_DEFAULT, float miscDirectionIn = 0.0f, float combat_AttackMultIn = 1.0f, cItemData combat_ProjectileItemDataIn = null,
        cAudioCollection_MapObject audioCollectionIn = null, string uniquePrefabSkinNameIn = null, string userVisibleName = "")
    {
        refIn = new cMapObjectData();
        mData[mTotal] = refIn;

        if (uniquePrefabIn != null)
        {
            refIn.mUniquePrefabData = uniquePrefab_ResolveFromPrefab(uniquePrefabIn);
        }
        else
        {
            refIn.mUniquePrefabData = mUniquePrefabData[0];
        }
        refIn.mIndexInContainer = mTotal;
        refIn.mBaseType = baseTypeIn;
        refIn.mIsInteractive = isInteractiveIn;
        refIn.mContainsFlagInfo = hasFlagInfo;
        refIn.mIsFloorItem = isFloorObject;
        refIn.mVisibleBlockType = visibleBlockTypeIn;
        refIn.mDropData = dropDataIn;

        refIn.mStatTHP = thpIn;
        refIn.mMiscDirection = miscDirectionIn;

        refIn.mCombat_ProjectileItemData = combat_ProjectileItemDataIn;
        refIn.mCombat_AttackMult = combat_AttackMultIn;
        refIn.mAudioCollection = (audioCollectionIn != null) ? audioCollectionIn : mDefaultAudioCollection;

        refIn.mName = userVisibleName;

        // A null name becomes empty, so neither the name concatenations below nor the Spine skin
        // name ever see null.
        if (spriteNameIn == null) spriteNameIn = string.Empty;

        if (refIn.mUniquePrefabData.mIsSpineBased)
        {
            //no sprite for spine based entity - instead we will pass along spine skin
            refIn.mSpineSkinName = spriteNameIn;
        }
        else
        {
            //collect sprite variations named spritename_00, spritename_01, ... until no match is found.
            mSpriteVariations = 0;
            var newAtlas = cGameSettings.mSpriteAtlas_GameEntity;

            while (true)
            {
                // Indices 0 to 9 are zero-padded, as in "_07", and 10 onward are not, as in "_12".
                if (mSpriteVariations < 10)
                {
                    mSpritesForLoading[mSpriteVariations] = newAtlas.GetSprite(spriteNameIn + "_0" + mSpriteVariations);
                }
                else
                {
                    mSpritesForLoading[mSpriteVariations] = newAtlas.GetSprite(spriteNameIn + "_" + mSpriteVariations);
                }

                // The first missing name ends the search, so gaps are not skipped: with rock_00,
                // rock_01 and rock_03 in the atlas, only two variations are found.
                if (mSpritesForLoading[mSpriteVariations] == null) break;
                mSpriteVariations++;
            }

            // No match means the definition has no sprites: mSpriteData stays null and its count
            // is 0.
            if (mSpriteVariations <= 0)
            {
                refIn.mSpriteData = null;
                refIn.mSpriteVarations = 0;
            }
            else
            {
                // Copies out of the shared scratch buffer because the next cr call overwrites it.
                refIn.mSpriteData = new Sprite[mSpriteVariations];
                refIn.mSpriteVarations = mSpriteVariations;

                for (int a = 0; a < mSpriteVariations; ++a)
                {
                    refIn.mSpriteData[a] = mSpritesForLoading[a];
                }
            }
        }

        // Incremented last, so the mData slot and mIndexInContainer above both used the same
        // index.
        mTotal++;
    }

}
