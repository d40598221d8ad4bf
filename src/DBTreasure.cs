using System;

/// <summary>
/// Static table of treasure records, each with a claim flag, a claim action and a reward made of a
/// single item with a quantity and an inventory. cr fills it in creation order after setArraySize
/// has sized it, and resetToEmpty_ForNewGame clears every claim flag. The virtual save methods do
/// nothing here.
/// </summary>
public class DBTreasure
{
    static public cTreasureData[] mData = null;
    static public int mTotal = 0;
    static public DBTreasure mInstance = null;

    virtual public void loadDatabase()
    {
    }

    static public void setArraySize(int sizeIn)
    {
        if (mData == null)
            mData = new cTreasureData[sizeIn];
    }
    static public cTreasureData get(int indexIn)
    {
        return mData[indexIn];
    }
    static public cTreasureData getSafe(int indexIn)
    {
        if (indexIn >= 0 && indexIn < mData.Length)
            return mData[indexIn];
        return null;
    }
    static public bool hasBeenClaimed(int indexIn)
    {
        return (mData[indexIn].mHasBeenClaimed);
    }
    /// <summary>
    /// Unlike hasBeenClaimed this also tolerates empty slots, so an index inside the array but not
    /// yet created gives false.
    /// </summary>
    static public bool hasBeenClaimedSafe(int indexIn)
    {
        if (indexIn >= 0 && indexIn < mData.Length && mData[indexIn] != null)
            return (mData[indexIn].mHasBeenClaimed);
        return false;
    }
    //MAIN CREATION

    static public void cr(int indexIn, cItemData singleItemDataIn, int quantityIn = 1, cInventory inventoryIn = null, cAction action_OnActivateIn = null, String nameIn = "")
    {
        // The slot comes from mTotal, so creation order fixes each treasure's index.
        cTreasureData ret = new cTreasureData();
        mData[mTotal] = ret;
        ret.mName = nameIn;
        ret.mIndexInDatabase = mTotal;
        ret.mAction_OnClaim = action_OnActivateIn;

        ret.mReward_ItemData = singleItemDataIn;
        ret.mReward_ItemData_Quantity = quantityIn;
        ret.mReward_Inventory = inventoryIn;
        mTotal++;
    }

    static public void resetToEmpty_ForNewGame()
    {
        for (int i = 0; i < mTotal; i++)
        {
            // Only the claim flag is reset; rewards and the action stay.
            mData[i].mHasBeenClaimed = false;
        }
    }

    virtual public void toSaveString(ref String s)
    {

    }
    virtual public void parseFromSaveString(ref String s)
    {

    }
}
