/*
 * One treasure in DBTreasure's table, holding its claim flag, claim action and rewards.
 */
using System;

public class cTreasureData
{
    public int mIndexInDatabase = 0;
    public String mName;
    public bool mHasBeenClaimed = false;

    public cAction mAction_OnClaim = null;
    public cItemData mReward_ItemData = null;
    public int mReward_ItemData_Quantity = 1;
    public cInventory mReward_Inventory = null;
}
