/*
 * Holds a fixed number of hotbar slots, all created in the constructor so no entry is null.
 * Callers reach slots by index, and loading clears every slot in place instead of replacing the
 * array.
 */
using UnityEngine;

public class cHotbar
{
	public cHotbarSlot[] mHotbarSlot;

	public cHotbar(int totalSlotsIn)
	{
		mHotbarSlot = new cHotbarSlot[totalSlotsIn];

		for (int n = 0; n < totalSlotsIn; n++)
		{
			mHotbarSlot[n] = new cHotbarSlot();
		}
	}

	public void resetToEmpty_ForLoading()
	{
		for (int n = 0; n < mHotbarSlot.Length; n++)
		{
			mHotbarSlot[n].reset();
		}
	}

	public cHotbarSlot getHotbarSlot(int indexIn)
	{
		return mHotbarSlot[indexIn];
	}

	public cHotbarSlot getHotbarSlotSafe(int indexIn)
	{
		// Out-of-range indexes, negative ones included, give null here, where getHotbarSlot would
		// throw.
		if (indexIn >= 0 && indexIn < mHotbarSlot.Length)
		{
			return mHotbarSlot[indexIn];
		}

		return null;
	}
}
