using UnityEngine;//2d sprites, vectors

#pragma warning disable CS0168 // Variable is created but will not be used
#pragma warning disable 219 //variables is assigned but never used

/// <summary>
/// Pooled entry. Inactive entries stay in the array and get reused rather than freed.
/// </summary>
public class cItem
{
    public int mIndexInContainer;
    public bool mPooled_IsActive;
    //
    public cItemData mItemData; //reference to the stats in the item database                                                                                       
    public long mQuantity = 0;
    /// <summary>
    /// -1 means not equipped and -1 means not placed in an inventory slot; code checks for "&lt;
    /// 0".
    /// </summary>
    public int mEquippedToSlot = -1;
    public int mInventory_SlotPosition = -1; //inventory only
    //
    public cInventory mInventory_Linked; //sort of unecessary?
    //map usage only
    public cMapItem mLinkedMapItem;
    public cMapPosition mMapPosition;
    public float mMapTimeSinceCreated;
    public bool mMapMarkedAsJustBeenDropped; //for items just thrown out!
    //unique stuff
    public cBuff[] mUnique_Buffs; //null if not unique!#hp5
    public bool isUnique()
    {
        return (mUnique_Buffs != null);
    }
    public cItem(cInventory parentInventoryIn, int indexIn)
    {
        mInventory_Linked = parentInventoryIn; mIndexInContainer = indexIn;
    }
    public void reset()
    {
        mPooled_IsActive = false; //super safe and very imporant, for empty slots...
        mQuantity = 0; //not that important
        mEquippedToSlot = -1;
        mInventory_SlotPosition = -1;
        mMapMarkedAsJustBeenDropped = false;
        mUnique_Buffs = null;
    }
    public void setActive(bool valIn)
    {
        mPooled_IsActive = valIn;
    }
    /// <summary>
    /// Copies only data and quantity. Unique buffs, slot and equip state are cleared by reset, and
    /// copyInventorySlotPosition has no effect.
    /// </summary>
    public void set(cItem itemCopyIn , bool copyInventorySlotPosition = false)
    {
        this.reset();
        mPooled_IsActive = true; //may already have it set to active, that's fine doesn't matter#Low
        mItemData = itemCopyIn.mItemData;
        //ignore index, it's taken care of
        mQuantity = itemCopyIn.mQuantity;
    }
    public void set(cItemData itemDataIn, long quantityIn)
    {
        this.reset();
        mPooled_IsActive = true;// may already have it set to active, that's fine doesn't matter#Low
        mItemData = itemDataIn;
        mQuantity = quantityIn;
    }
    public void setInitialMapPositionAndResetAge(cMapPosition mapPositionIn, bool markAsJustBeenDroppedIn)
    {
        //if this is the first ever creation, createnew
        if(this.mMapPosition == null) { this.mMapPosition = new cMapPosition(0, 0, 0); }
        
        //copy data
        this.mMapPosition.set(mapPositionIn);
        //shift it a bit to make it look like it's dropped there randomly
        this.mMapPosition.mX = ((int)this.mMapPosition.mX) + 0.5f; //position in middle
        // Snaps to the tile centre and then jitters by up to ±0.35, so the item stays inside its
        // tile; for example, x 4.9 becomes somewhere from 4.15 to 4.85.
        this.mMapPosition.mX += ((cUtil.randomFloat(0f, 0.7f)) - 0.35f); //shift within the boundary
        this.mMapPosition.mY = ((int)this.mMapPosition.mY) + 0.5f; //position in middle
        this.mMapPosition.mY += ((cUtil.randomFloat(0f, 0.7f)) - 0.35f); //shift within the boundary
        // Resets the age so a reused pooled entry does not despawn at once.
        this.mMapTimeSinceCreated = 0;

        this.mMapMarkedAsJustBeenDropped = markAsJustBeenDroppedIn;
    }
    //
    //SAVING AND PARSNG
    //
    //entry point
    public void toSaveString_AsCoreItem(ref string s)
    {
        //if no item exists, mark as such
        if (!mPooled_IsActive) { s += "n"; return; }

        //subdata
        cUtil.subData(ref s, mItemData.mIndexInDatabase , 'ï');//the link to this item [quantity is always set to 1 for non-stacking]
        cUtil.subDataLong(ref s, mQuantity, 'ï');
        cUtil.subData(ref s, mEquippedToSlot, 'ï');
        cUtil.subData(ref s, mInventory_SlotPosition, 'ï');
    }

    //entrypoint , index, 'n' or anything else will be clearcondition
    public void parseFromString_AsCoreItem(ref string s, ref string gameSaveVNumIn)
    {
        // Only save format "2" is read; any other value leaves this item unchanged.
        if(gameSaveVNumIn == "2")
        {
            //check in case empty slot
            if (s[0] == 'n') { mPooled_IsActive = false; cUtil.parseFirstChar(ref s); return; }
            //else
            mItemData = DBItem.getSafe(cUtil.parseSubInt(ref s, "ï"));
            mQuantity = cUtil.parseSubLong(ref s, "ï");
            mEquippedToSlot = cUtil.parseSubInt(ref s, "ï");
            mInventory_SlotPosition = cUtil.parseSubInt(ref s, "ï");

            //okay if this is invalid just mark as deactivated!
            mPooled_IsActive = ( (mItemData == null) ? false : true);
            //make sure 'total' is wide enough to include this item
            if (mInventory_Linked.mTotal <= mIndexInContainer) { mInventory_Linked.mTotal = mIndexInContainer + 1; }
        }
    }
}

public class cItemData
{
    //indexes like this are now to be used for saving
    public int mIndexInDatabase;
    //
    public Sprite mSprite;
    public int mBaseType;
    public bool mDoesStack; //big
    public int mShopPrice;
    public bool mDepleteOnUse;//potions. prevents repea 
    public cAction mOnUseAction; //null if no action for this item
    public cAudioCollection_Item mAudioCollection;
    public int mRank;
    //#LowPriority#Adaptability - turn this into another BASETYPE/CATEGORY - EquipItem,
    public int mEquipmentSlot;
    //projectile only
    public int mProjectile_FlyType; //by default NONE
    //skill only
    public cSkillData mSkillData = null;
    //buffs: data only
    public int mBuffTotal;
    public cBuff[] mBuff; //this chagnes the settings for all players/enemies who own this items that are 'unique'
    //if player has item, it's active, regardless of whether it's equipped
    public float mCooldown_DelayMS = 0.5f; //some guns use cooldown instead of load/charge time
    public void itemBuff_SetArraySize(int sizeIn) { mBuff = new cBuff[sizeIn]; }
    /// <summary>
    /// Has no bounds check, so itemBuff_SetArraySize must have made room first.
    /// </summary>
    public cBuff itemBuff_CreateNew() { mBuff[mBuffTotal] = new cBuff();  mBuffTotal++; return mBuff[mBuffTotal - 1]; }
    public cItemData() { }
}


public class cItemDrop
{
    public cItemData mItemData; //linked item - simple drop
    public cItemData[] mItemData_RankedItem;//linked item (rank item)

    public float mChance; //01
    //
    public int mQuantityMin; //by default 1
    public int mQuantityMax; //by default 1
    public cItemDrop(cItemData itemDataIn, float chanceIn, int maxIn = 1, int minIn = 1)
    {
        mItemData = itemDataIn;
        mChance = chanceIn;
        mQuantityMin = minIn;
        mQuantityMax = maxIn;
    }
    public cItemDrop(cItemData[] itemDataIn, float chanceIn, int maxIn = 1, int minIn = 1)
    {
        mItemData_RankedItem = itemDataIn;
        mChance = chanceIn;
        mQuantityMin = minIn;
        mQuantityMax = maxIn;
    }
    public long getRandomQuantity()
    {
        // Equal or inverted bounds give 1 rather than the minimum; otherwise cUtil.randomInt picks
        // within min and max.
        if ((mQuantityMax <= 1) && (mQuantityMin == 1)) { return 1; }
        if (mQuantityMax <= mQuantityMin) { return 1; }
        return cUtil.randomInt(mQuantityMin, mQuantityMax);
    }
}
