using System;
using UnityEngine;

#pragma warning disable CS0168 // Variable is created but will not be used
#pragma warning disable 219 //variables is assigned but never used


public class cEquipSlot
{
    public int mSlotIndex; //there are a few bodyslots
    //
    public cItem mItem;  
    public cEquipSlot(int slotIndexIn)
    {
        mSlotIndex = slotIndexIn;
    }
    public void reset()
    {
        mItem = null; //pure and simple
    }
}

public class cInventory
{
    /// <summary>
    /// Count of used entries in mItem, both active and inactive; loops read only below this bound
    /// and never use mItem.Length.
    /// </summary>
    public int mTotal; //each entity gets inventory, including traps, projectiles etc.
    //slots are not enough, partly filled and fully empty slots take extra space, we need more dynamic storage (for at least the player, for other fewer, this extra data is not an issue)
    //we also need to support items in general, meaning, instanced items that can have random modifiers applied to them
    //items also are what the player will drag around and use etc.
    public long mCurrencyCount;//safe to have large, precalc so that player sees at all times the value
    public cItem[] mItem = new cItem[10];
    public cEntity mBelongTo_Entity;
    public cMapObjectPlaceholder mBelongTo_MapObjectPlaceholder;

    public cInventory(cEntity entityIn , cMapObjectPlaceholder moPlaceholderIn = null)
    {
        mBelongTo_Entity = entityIn;
        mBelongTo_MapObjectPlaceholder = moPlaceholderIn;//it doesn't really need this, but anyways

    }
    public void forceCountCurrency()
    {
        mCurrencyCount = getQuantity(DBItem.mCurrencyItemData);
    }
    //simplebase
    //MUST BE VALID!!!! intended for use when you've verified it's safe
    public cItem getItemSafe_MUSTBEVALID(int indexIn)
    { return ((indexIn >= 0) && (indexIn < mTotal) && (mItem[indexIn].mPooled_IsActive) ? mItem[indexIn] :  null); } //if it's in range but not activated, it doesn't exist!

    //GET SAFELY with REQUEST TO CREATE (BE CAREFUL NOT TO OVER-ADD)
    public cItem getItemIndex_CreateIfNull(int indexIn)
    {
        //make sure we have enough room for total
        if (indexIn >= mItem.Length) { this.array_EnsureHasSize(indexIn + 1); }

        //ensure that we include any requested indexIn in mtotal
        if (indexIn >= mTotal)
        {
            // Fills every gap up to indexIn so that no null entry falls below mTotal.
            for (int i = mTotal; i <= indexIn; i++) { mItem[i] = new cItem(this , i); }
            mTotal = indexIn + 1; //each time we skip an item, just make it super simple and guarantee total is bumped the the latest item index
        }

        return mItem[indexIn];
    }
    public void resetToEmpty_ForLoading()
    {
        //don't destroy them, just mark them all as unused(that's what this is all about essentially)
        for (int i = 0; i < mTotal; i++) { mItem[i].mPooled_IsActive = false; }
    }
    public cItem findFirstItemWithItemData(cItemData itemDataIn)
    {
        for (int i = 0; i < mTotal; i++) { if (mItem[i].mPooled_IsActive && (mItem[i].mItemData == itemDataIn)) { return mItem[i]; } }
        return null;
    }
    //
    public bool hasItem(cItemData itemDataIn, long quantityIn = 1)
    {
        // Adds up quantity over all active stacks of this data, e.g. stacks of 3 and 4 satisfy a
        // request for 6.
        for (int i = 0; i < mTotal; i++) { if (mItem[i].mPooled_IsActive) { if(mItem[i].mItemData == itemDataIn) { quantityIn -= mItem[i].mQuantity; if(quantityIn <= 0) { return true; } } } }
        return false;
    }
    /// <summary>
    /// As above, but also hands back the first matching stack, which the addItem overloads use as
    /// their merge target.
    /// </summary>
    public bool hasItem(cItemData itemDataIn, long quantityIn, ref cItem foundItemRef)
    {
        foundItemRef = null;
        for (int i = 0; i < mTotal; i++)
        {
            if (mItem[i].mPooled_IsActive)
            {
                if (mItem[i].mItemData == itemDataIn)
                {
                    if(foundItemRef == null) { foundItemRef = mItem[i]; }
                    quantityIn -= mItem[i].mQuantity;
                    if (quantityIn <= 0) { return true; }
                }
            }
        }
        return false;
    }
    public long getQuantity(cItemData itemDataIn)
    {
        long quantity = 0;
        for (int i = 0; i < mTotal; i++)
        {
            if (mItem[i].mPooled_IsActive)
            {
                if (mItem[i].mItemData == itemDataIn)
                {
                    quantity += mItem[i].mQuantity;
                }
            }
        }
        return quantity;
    }
    public long getQuantity_EXCLUDEEQUIPPED(cItemData itemDataIn)
    {
        long quantity = 0;
        for (int i = 0; i < mTotal; i++)
        {
            if (mItem[i].mPooled_IsActive)
            {
                if ((mItem[i].mItemData == itemDataIn) && ((mItem[i].mEquippedToSlot < 0)))
                {
                    quantity += mItem[i].mQuantity;
                }
            }
        }
        return quantity;
    }

    /// <summary>
    /// Returns the item placed in this slot. If none is there, the first unslotted active item is
    /// moved into it as a side effect, and null comes back only when no unslotted item exists.
    /// </summary>
    public cItem findItemWithSlotIndex(int indexIn)
    {
        cItem freeItem = null;
        for (int i = 0; i < mTotal; i++)
        {
            if (mItem[i].mPooled_IsActive) //must be active, duh!
            {
                if (mItem[i].mInventory_SlotPosition == indexIn)
                {
                    return mItem[i];//perfect match! #LowPriority
                }
                else
                {
                    if((freeItem == null) && (mItem[i].mInventory_SlotPosition < 0))
                    {
                        freeItem = mItem[i];
                    }
                }
            }
        }
        //if a suitable 'free' slot item was found, then assign the free item to this position...
        if(freeItem != null)
        {
            freeItem.mInventory_SlotPosition = indexIn; //set to this
        }
        return freeItem;
    }

    /// <summary>
    /// Unslotted items need empty slots up to the highest index. Example: highest 5 with 3 slotted
    /// items leaves 3 gaps, so 4 unslotted items add 1, giving 6.
    /// </summary>
    public int getHighestSlotIndex() //used for gui
    {
        int freeTotal = 0; //the free - undefined slots
        int countedTotal = 0; //the total slotted items
        int highestSlotIndex = 0;
        for (int i = 0; i < mTotal; i++)
        {
            if (mItem[i].mPooled_IsActive) //must be active, duh!
            {
                if (mItem[i].mInventory_SlotPosition >= 0)//slotted items
                {
                    if(mItem[i].mInventory_SlotPosition > highestSlotIndex)
                    {
                        highestSlotIndex = mItem[i].mInventory_SlotPosition;
                    }
                    countedTotal++;
                }
                else
                {
                    freeTotal++;
                }
            }
        }

        int extraBump = Mathf.Max(0 , freeTotal - (highestSlotIndex + 1 - countedTotal)); //so we add only the 'minimum' amount to make the totals work out properly
        return (highestSlotIndex + extraBump);
    }



    public void guiSyncWithAll()
    {
        if (mBelongTo_Entity != null)
        {
            this.forceCountCurrency(); //update currency count in every case                                                      
            if (mBelongTo_Entity.mControlledByPlayer != null)
            {
                if(cWindow_SmartBox.mSpecificClassInstance != null) { cWindow_SmartBox.mSpecificClassInstance.setActive(false); }
                //if the entity is player, assume we're updating the player GUI!
                cPlayer pl = mBelongTo_Entity.mControlledByPlayer;
                if (pl.mWindow_Inventory != null)
                {
                    pl.mWindow_Inventory.syncToInventory();
                }
                if (pl.mWindow_Equipment != null)
                {
                    pl.mWindow_Equipment.syncToPlayer();
                }
                if (pl.mWindow_Shop != null)
                {
                    pl.mWindow_Shop.syncToShop();
                }
                if(pl.mWindow_Hotbar != null)
                {
                    pl.mWindow_Hotbar.sync();
                }
            }
        }
    }

    //if it's less than we request, it will increase array size for it, no initialization!
    public void array_EnsureHasSize(int sizeIn) { if (sizeIn > mItem.Length) { System.Array.Resize<cItem>(ref mItem, sizeIn); } }


    cItem findFreeItem()
    {
        //find empty slot
        for (int i = 0; i < mTotal; i++)
        {
            // Inactive entries are reused before the array grows, which keeps indexes stable for
            // the save references.
            if (!mItem[i].mPooled_IsActive)
            {
                return mItem[i];//perfect match! #LowPriority
            }
        }
        //compliment#HighPriority (must be still highest, total NEEDS to be maintained at this level
        if (mTotal >= mItem.Length) { System.Array.Resize<cItem>(ref mItem, mItem.Length + 20); }
        cItem newItem = new cItem(this, mTotal);
        mItem[mTotal] = newItem;
        mTotal++;
        return newItem; 
    }
    /// <summary>
    /// Same as findFreeItem, but capped at 200 items. Past the cap, the entry with the largest
    /// mMapTimeSinceCreated is removed and reused.
    /// </summary>
    cItem findFreeItem_AsMap() //same, just different container
    {
        cItem oldestItem = null;
        //find empty slot
        for (int i = 0; i < mTotal; i++)
        {
            if (!mItem[i].mPooled_IsActive)
            {
                return mItem[i];
            }
            if(oldestItem == null)
            {
                oldestItem = mItem[i];
            }
            else
            {
                // A larger age means an older item, so the scan keeps the item that has been on
                // the map longest.
                if(mItem[i].mMapTimeSinceCreated > oldestItem.mMapTimeSinceCreated)
                {
                    oldestItem = mItem[i];
                }
            }
        }
        
        //if we exceed max map items allowed, just spit the oldest one out
        if (mTotal >= cGameSettings.ITEM_MAP_MAXITEMSONMAP)
        {
            cGameChanger.itemMap_RemoveItem(oldestItem);
            return oldestItem;
        }
        
        //make empty slot in container
        if (mTotal >= mItem.Length)
        {
            System.Array.Resize<cItem>(ref mItem, mItem.Length + 20);
        }
        cItem newItem = new cItem(this, mTotal);
        mItem[mTotal] = newItem;
        mTotal++;
        return newItem; 
    }

    //this just copies another item, so it does not include quantity
    public cItem addItem(cItem itemIn, bool forceNewSlot = false, bool autoSyncAllPossibleGUINow = true)
    {
        //this may return a changed data
        if (itemIn.mItemData.mDoesStack && !forceNewSlot && !itemIn.isUnique())
        {
            cItem foundItemRef = null;
            if (this.hasItem(itemIn.mItemData, 1, ref foundItemRef))
            {
                foundItemRef.mQuantity += itemIn.mQuantity;
                if (autoSyncAllPossibleGUINow) { this.guiSyncWithAll(); }
                return foundItemRef;
            }
        }
        cItem addedItemRef = this.findFreeItem();
        addedItemRef.set(itemIn);
        if (autoSyncAllPossibleGUINow) { this.guiSyncWithAll(); }
        return addedItemRef;
    }

    public cItem addItem(cItemData itemDataIn, long quantityIn = 1, bool forceNewSlot = false, bool autoSyncAllPossibleGUINow = true)
    {
        //this may return a changed data
        if (itemDataIn.mDoesStack && !forceNewSlot)
        {
            cItem foundItemRef = null;
            if (this.hasItem(itemDataIn, 1, ref foundItemRef))
            {
                foundItemRef.mQuantity += quantityIn;
                if (autoSyncAllPossibleGUINow) { this.guiSyncWithAll(); }
                return foundItemRef;
            }
        }
        //if it doesn't stack, and quantity is highr than 1, just find new slots for all 
        cItem addedItemRef = null;
        // Non-stacking data with a quantity of 3 makes three separate entries of 1 each, and only
        // the last one is returned.
        if (!itemDataIn.mDoesStack && (quantityIn > 1))
        {
            for(int i = 0; i < quantityIn; i++ )
            {
                addedItemRef = this.findFreeItem();
                addedItemRef.set(itemDataIn, 1);
            }
            if (autoSyncAllPossibleGUINow) { this.guiSyncWithAll(); }
            return addedItemRef; //only last ref
        }

        addedItemRef = this.findFreeItem();
        addedItemRef.set(itemDataIn, quantityIn);

        if (autoSyncAllPossibleGUINow) { this.guiSyncWithAll(); }
        return addedItemRef;
    }
    //
    public cItem addItem_AtSpecificSlot(cItemData itemDataIn, long quantityIn, int specificSlotIndexIn, bool autoSyncAllPossibleGUINow = true)
    {
        // forceNewSlot makes a new entry so an existing stack keeps its slot. The GUI sync is
        // deferred until the slot position has been set.
        cItem itemRef = this.addItem(itemDataIn, quantityIn, true, false);
        itemRef.mInventory_SlotPosition = specificSlotIndexIn;
        if (autoSyncAllPossibleGUINow) { this.guiSyncWithAll(); }
        return itemRef;
    }
    //this is for map items addition!
    public cItem addItem_AsMapItem(cItemData itemDataIn, long quantityIn, cMapPosition mapPositionIn, bool markAsJustBeenDroppedIn)
    {
        //unique map items dropping for pokemon-esque exp eventually peeps. something that drops 3 gold individually
        cItem addedItemRef = null;
        // Non-stacking drops are spread into one map entry per unit, each placed and jittered on
        // its own.
        if (!itemDataIn.mDoesStack && (quantityIn > 1))
        {
            for (int i = 0; i < quantityIn; i++)
            {
                addedItemRef = this.findFreeItem_AsMap();
                addedItemRef.set(itemDataIn, 1);
                addedItemRef.setInitialMapPositionAndResetAge(mapPositionIn , markAsJustBeenDroppedIn); //in case its an inactive pooled item
            }
            return addedItemRef; //only last ref
        }

        addedItemRef = this.findFreeItem_AsMap();
        addedItemRef.set(itemDataIn, quantityIn);
        addedItemRef.setInitialMapPositionAndResetAge(mapPositionIn , markAsJustBeenDroppedIn);
        return addedItemRef;
    }
    //
    public cItem addItem_AsMapItem(cItem itemIn, cMapPosition mapPositionIn, bool markAsJustBeenDroppedIn)
    {
        //unique map items dropping for pokemon-esque exp eventually peeps. something that drops 3 gold individually
        cItem addedItemRef = findFreeItem_AsMap();
        addedItemRef.set(itemIn);
        addedItemRef.setInitialMapPositionAndResetAge(mapPositionIn , markAsJustBeenDroppedIn);
        return addedItemRef;
    }
    //
    public bool removeQuantity(cItem itemIn, long quantityIn, bool autoSyncAllPossibleGUINow = true , bool excludeEquipped = false)
    {
        if (itemIn == null) { return false; }
        // With excludeEquipped set, an equipped reference is not consumed directly; the removal
        // goes by item data over unequipped stacks only.
        if(itemIn.mEquippedToSlot >= 0  && excludeEquipped) { return this.removeQuantity(itemIn.mItemData, quantityIn, autoSyncAllPossibleGUINow , excludeEquipped); }
        //item in provided as actualised reference!
        long quantityStillToRemove = quantityIn;
        cItemData itemDataRemoved = itemIn.mItemData;
        if (itemIn.mQuantity <= quantityStillToRemove)//it's a complete match, just kill it
        {
            quantityStillToRemove -= itemIn.mQuantity;
            itemIn.mQuantity = 0;
            itemIn.mPooled_IsActive = false;//make it deactivated
        }
        else //less than we need to remove, so just remove the specified amount
        {
            itemIn.mQuantity -= quantityStillToRemove;
            if (autoSyncAllPossibleGUINow) { this.guiSyncWithAll(); }
            return true;
        }
        //return to loop to find more holding items
        return this.removeQuantity(itemDataRemoved, quantityStillToRemove, autoSyncAllPossibleGUINow , excludeEquipped);
    }
    //
    public bool removeQuantity(cItemData itemDataIn, long quantityIn, bool autoSyncAllPossibleGUINow = true , bool excludeEquipped = false)
    {
        if(itemDataIn == null) { return false; } //denied!
        //straight removal process:
        long quantityStillToRemove = quantityIn;

        for (int i = 0; i < mTotal; i++)
        {
            if (mItem[i].mPooled_IsActive && (mItem[i].mItemData == itemDataIn))
            {
                if(!excludeEquipped || (mItem[i].mEquippedToSlot < 0))
                {
                    // Whole stacks are emptied in order until one is big enough to cover the rest.
                    // It always returns true, even if the total held was too small.
                    if (mItem[i].mQuantity < quantityStillToRemove)
                    {
                        quantityStillToRemove -= mItem[i].mQuantity;
                        mItem[i].setActive(false);
                    }
                    else
                    {
                        mItem[i].mQuantity -= quantityStillToRemove;
                        if(mItem[i].mQuantity <= 0) { mItem[i].setActive(false); }
                        break;
                    }
                }
            }
        }
        if (autoSyncAllPossibleGUINow) { this.guiSyncWithAll(); }
        return true; //indicates it's been remove sucesss message, sort of
    }

    //save stuff
    public void saveToString_AsItemRef(ref string s, cItem i)
    {
        if(i == null) { s += "n"; }
        else
        {
            // A reference is saved as the container index, so it stays valid only while entry
            // indexes do not shift between save and load.
            cUtil.subData(ref s, i.mIndexInContainer, 'ï');
            return;
        }
    }
    //we need to find the item in the inventory, so inverted
    public cItem parseFromString_GetItemRef(ref string s)
    {
        if(s[0] == 'n') { cUtil.parseFirstChar(ref s); return null; }
        // An index that is out of range or points to an inactive entry comes back as null.
        return this.getItemSafe_MUSTBEVALID(cUtil.parseSubInt(ref s, "ï")); //will return null if invalid, PERFECT!
    }


    /// <summary>
    /// Map items with no visible linked object age at full rate and despawn at 96 seconds. Visible
    /// ones age at a tenth of the rate and stop at 96, so they never despawn while shown.
    /// </summary>
    public void update_AsMapInventory(float secondsElapsedSinceLastTime)
    {
        //items on the map eventually despawn
        for (int i = 0; i < mTotal; i++)
        {
            if (mItem[i].mPooled_IsActive)
            {
                if (mItem[i].mLinkedMapItem == null)
                {
                    mItem[i].mMapTimeSinceCreated += secondsElapsedSinceLastTime;
                    if (mItem[i].mMapTimeSinceCreated >= cGameSettings.ITEM_MAP_TIMETILLEXPIRE_80PERCENT)
                    {
                        cGameChanger.itemMap_RemoveItem(mItem[i]);
                    }
                }
                else //has linked map object
                {
                    //map items that are visible, must not despawn
                    if(mItem[i].mMapTimeSinceCreated < cGameSettings.ITEM_MAP_TIMETILLEXPIRE_80PERCENT)
                    {
                        mItem[i].mMapTimeSinceCreated += 0.1f * secondsElapsedSinceLastTime; //wind back by reducing speed of age update!
                    }
                }
            }
        }
    }
}
