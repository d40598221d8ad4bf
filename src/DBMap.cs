/*
 * Holds a static table of map records: setArraySize allocates it once, cr appends a record at slot
 * mTotal and stamps that slot as its index, and get or getSafe read records back. Records must
 * therefore be created in index order after the array exists.
 */
using UnityEngine;

public class DBMap
{
	public const int BASETYPE_OVERWORLD = 0;
	public const int BASETYPE_DUNGEON = 1;

	public static int mTotal;
	public static cMapData[] mData;

	public static DBMap mInstance;

	 

	public virtual void loadDatabase()
	{


	}
	 
	public static void setArraySize(int sizeIn)
	{
		// Only the first call allocates, so later calls keep the existing array and its size.
		if (mData == null) { mData = new cMapData[sizeIn]; }
	}
	
	public static cMapData get(int indexIn)
	{
		return mData[indexIn];
	}
	public static cMapData getSafe(int indexIn)
    {
        // Returns null rather than throwing for negative or too-large indexes.
        if (indexIn >= 0 && indexIn < mData.Length) { return mData[indexIn]; } else { return null; }
    }

	public static void cr(int indexIn, int baseTypeIn, float mapDarknessIn_HigherIsDarker = 0.0f, string nameIn = "")
	{
		cMapData workingData = new cMapData();
		mData[mTotal] = workingData;
		workingData.mName = nameIn;
		workingData.mIndexInDatabase = mTotal;
		workingData.mBaseType = baseTypeIn;
		workingData.mDarknessVal_HigherIsDarker = mapDarknessIn_HigherIsDarker;

		mTotal++;
	}
}
