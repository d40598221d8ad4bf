/*
 * Keeps a static table of item records that cr fills in call order. Each call takes the next slot
 * at mTotal and records that slot as the item's index. setArraySize must allocate the table first,
 * and mInstance must be set before any cr call, because cr asks it whether a base type stacks. get
 * indexes the table directly, while getSafe returns null outside it.
 */
using UnityEngine;
using UnityEngine.U2D;

public class DBItem
{
	//types
	public const int BASETYPE_SYSTEMBUTTON = 0;
	public const int BASETYPE_CONSUMABLE = 1;
	public const int BASETYPE_EQUIPMENT = 2;
	public const int BASETYPE_PROJECTILE = 3;
	public const int BASETYPE_QUEST = 4; //fetch quest items and such. mostly for display in inventory
	
	//itemPROJECTILE_flytype
	public const int PROJECTILE_FLYTYPE_STRAIGHT = 0;
	public const int PROJECTILE_FLYTYPE_ROTATE = 1;
	public const int PROJECTILE_FLYTYPE_ROTATE_SLOW = 2;

	public static int mTotal = 0; //counter for what the current item ID is, so we know where we are still...
	public static cItemData[] mData = null; 

	public static DBItem mInstance = null;
	public static cItemData mCurrencyItemData = null;

	public static cItemData mDefaultCombatProjectile = null;
	public static cItemData mDefaultCombatProjectile_MapObject = null;

	public static cAudioCollection_Item mDefaultAudioCollection = null;

	//==============================
	public DBItem()
	{
	}
	
    public virtual void loadDatabase()
    {
    }

	/// <summary>
	/// Only the first call allocates; later calls keep the existing array and its size even if
	/// sizeIn differs.
	/// </summary>
	public static void setArraySize(int sizeIn)
	{
		if(mData == null)
		{
			mData = new cItemData[sizeIn];
		}
	}
	public static cItemData get(int indexIn){
		return mData[indexIn];
	}
	public static cItemData getSafe(int indexIn){
		if(indexIn >= 0 && indexIn < mData.Length){
			return mData[indexIn];
		}
		else{
			return null;
		}
	}

	public virtual bool calcDoesStackBasedOnItemBaseType(int itemTypeIn)
	{
		return false;
	}

	/// <summary>
	/// Fills the caller's field through ref, so the same record is reached both through that field
	/// and through mData[mTotal]; mData must have a free slot at mTotal.
	/// </summary>
	public static void cr(ref cItemData refIn, string spriteNameIn, int baseTypeIn = BASETYPE_CONSUMABLE, cAction onUseAction = null, float cooldownIn = 0.5f, int priceIn=0, cAudioCollection_Item audioCollectionIn = null){
		refIn = new cItemData();
		mData[mTotal] = refIn;
		refIn.mIndexInDatabase = mTotal;
        
		SpriteAtlas atlasUsed = cGameSettings.mSpriteAtlas_GameItem;
		refIn.mSprite = atlasUsed.GetSprite(spriteNameIn);
		refIn.mBaseType = baseTypeIn;
		refIn.mOnUseAction = onUseAction;
		refIn.mCooldown_DelayMS = cooldownIn;
		refIn.mShopPrice = priceIn;
		// A null collection falls back to mDefaultAudioCollection, and only consumables deplete on
		// use.
		refIn.mAudioCollection = audioCollectionIn != null ? audioCollectionIn : mDefaultAudioCollection;
		refIn.mDepleteOnUse = baseTypeIn == DBItem.BASETYPE_CONSUMABLE;
        // With the base DBItem as mInstance this is always false; a subclass decides stacking per
        // base type.
        refIn.mDoesStack = mInstance.calcDoesStackBasedOnItemBaseType(baseTypeIn);
		mTotal++;
	}
}
