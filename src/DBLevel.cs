/*
 * Keeps a static table of level records that cr fills in call order, each taking slot mTotal as
 * its index; setArraySize must allocate the table first.
 */
using UnityEngine;



public class DBLevel
{
	public const int BASETYPE_OVERWORLD = 0;
	public const int BASETYPE_DUNGEON = 1;

	public static int mTotal = 0; //counter for what the current level ID is, so we know where we are still...
	public static cLevelData[] mData = null; 

	public static DBLevel mInstance = null;
	//---
	public DBLevel()
	{

	}
	
    public virtual void loadDatabase()
    {
    }

	//---
	public static void setArraySize(int sizeIn)
	{
		if(mData == null)
		{
			mData = new cLevelData[sizeIn];
		}
	}
	public static cLevelData get(int indexIn){
		return mData[indexIn];
	}
	public static cLevelData getSafe(int indexIn){
		if(indexIn >= 0 && indexIn < mData.Length){
			return mData[indexIn];
		}
		else{
			return null;
		}
	}
	/// <summary>
	/// indexIn is never read: the slot and the stored index both come from mTotal, so calls must be
	/// made in index order for the two to agree.
	/// </summary>
	public static void cr(int indexIn, int baseTypeIn,  float mapDarknessIn_HigherIsDarker=0f, string nameIn="")
	{
		cLevelData newOne = new cLevelData();
		mData[mTotal] = newOne;
		newOne.mName = nameIn;
		newOne.mIndexInDatabase = mTotal;
		newOne.mBaseType = baseTypeIn;
		newOne.mDarknessVal_HigherIsDarker = mapDarknessIn_HigherIsDarker;
		mTotal++;
	}
}
