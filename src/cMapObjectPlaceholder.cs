/*
 * Persistent record of one placed map object: its data, position, flag and state outlive the
 * pooled cMapObject that shows it. Records come from a static pool: container_FindFree hands out
 * the slot at mStaticArrayTotal, resetting an existing instance or creating a new one, and
 * container_ClearAll rewinds the count so the same instances are handed out again.
 */
using UnityEngine;

public class cMapObjectPlaceholder
{
	// map data
	public cMapObjectData mMapObjectData;
	public cMapObject mLinkedMapObject;

	public int mFlagInt;

	public static int STATE_INACTIVE = 0;
	public static int STATE_ALIVE = 1;
	public static int STATE_DELETINGANIMATION = 2;
	public static int STATE_DELETED = 2;

	public static int STATE_AUTODOOR_OPEN = 3;
	/// <summary>
	/// Shares the value 3 with STATE_AUTODOOR_OPEN; the meaning depends on the base type.
	/// </summary>
	public static int STATE_CHEST_OPEN = STATE_AUTODOOR_OPEN;

	public int mCurrentState = STATE_ALIVE;
	public cMapPosition mMapPosition = new cMapPosition(0, 0, 0);

	public void reset()
	{
		mCurrentState = STATE_ALIVE;
	}

	//
	// STATIC MEMBER FUNCTIONS
	//
	public static cMapObjectPlaceholder[] mStaticArray = new cMapObjectPlaceholder[50];
	public static int mStaticArrayTotal = 0;

	public static cMapObjectPlaceholder container_SpawnNew()
	{
		cMapObjectPlaceholder tMapObject;
		tMapObject = container_FindFree();
		
		return tMapObject;
	}
	public static cMapObjectPlaceholder container_FindFree()
	{
		//
		// Static array
		//
		if (mStaticArrayTotal >= mStaticArray.Length)
		{
			System.Array.Resize(ref mStaticArray, mStaticArray.Length + 50);
		}
		else if (mStaticArray[mStaticArrayTotal] != null)
		{
			// reset restores only the state; the data, flag and position keep their old values
			// until the caller overwrites them.
			mStaticArray[mStaticArrayTotal].reset();
			mStaticArrayTotal++;
			return mStaticArray[mStaticArrayTotal - 1];
		}

		//
		// New
		//
		cMapObjectPlaceholder tMapObject;
		tMapObject = new cMapObjectPlaceholder();
		mStaticArray[mStaticArrayTotal] = tMapObject;
		mStaticArrayTotal++;

		return tMapObject;
	}

	public static void container_EnsureSize(int sizeIn)
	{
		if (sizeIn >= mStaticArray.Length)
		{
			System.Array.Resize(ref mStaticArray, sizeIn + 50);
		}
	}

	public static void container_ClearAll()
	{
		mStaticArrayTotal = 0;
	}
}
