using UnityEngine;

public class cShopData
{
    public cItem[] mItemArray;
    public int mTotalItems;

    public cShopData(int arraySizeIn)
    {
        mItemArray = new cItem[arraySizeIn];
    }

    /// <summary>
    /// Grows by five slots when full. Each item's own index matches its slot.
    /// </summary>
    public void addItem(cItemData itemDataIn)
    {
        if (mTotalItems >= mItemArray.Length)
        {
            cUtil.log("Warning: Shop needed a resize!");
            System.Array.Resize(ref mItemArray, mTotalItems + 5);
        }

        mItemArray[mTotalItems] = new cItem(null, mTotalItems);
        mItemArray[mTotalItems].mItemData = itemDataIn;
        mTotalItems += 1;
    }
}
//Enum key to File
//1 - Database .txt for editing
//2 - DB Save/Load
//3 - All CS code file references - Shop.cs
public class DBShop
{
    public static int mTotal = 0;
    public static cShopData[] mData = null;
    public static DBShop mInstance = null;

    public DBShop() { }
    public virtual void loadDatabase() { }

    public static void setArraySize(int sizeIn)
    {
        if (DBShop.mData == null) { DBShop.mData = new cShopData[sizeIn]; }
    }

    public static cShopData get(int indexIn)
    {
        return DBShop.mData[indexIn];
    }
    public static cShopData getSafe(int indexIn)
    {
        if (indexIn >= 0 && indexIn < DBShop.mData.Length) { return DBShop.mData[indexIn]; }
        return null;
    }
    /// <summary>
    /// Item data array sizes depend on how many items are in this shop.
    /// Define this here instead of from map script.
    /// </summary>
    public cShopData cr(int arraySizeIn = cGameSettings.SHOP_DEFAULTMAXITEMS)
    {
        DBShop.mData[DBShop.mTotal] = new cShopData(arraySizeIn);
        DBShop.mTotal += 1;

        return DBShop.mData[DBShop.mTotal - 1];
    }
}
