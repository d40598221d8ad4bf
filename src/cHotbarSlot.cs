/*
 * Links a hotbar slot to either a concrete item or a database item-data entry. Each set overload
 * clears the other field, so only one link is held after any set. Sprite lookup and saving both
 * check the item first. Saving writes a one-character tag and then the reference, and parsing
 * reads the same tag back to rebuild the link.
 */
using UnityEngine;

public class cHotbarSlot
{
	public cItem mLinkedItem;
	public cItemData mLinkedItemData;

	public cHotbarSlot()
	{

	}

	public bool hasValidLinkedData()
	{
		return (mLinkedItem != null || mLinkedItemData != null);
	}

	public Sprite resolveSprite()
	{
		// An item link wins over a data link: its sprite comes from the item's own item data.
		if (mLinkedItem != null)
			return mLinkedItem.mItemData.mSprite;
		if (mLinkedItemData != null)
			return mLinkedItemData.mSprite;

		return null;
	}

	public void reset()
	{
		mLinkedItem = null;
		mLinkedItemData = null;
	}

	public void set(cItem itemIn)
	{
		mLinkedItem = itemIn;
		mLinkedItemData = null;
	}

	public void set(cItemData itemDataIn)
	{
		mLinkedItem = null;
		mLinkedItemData = itemDataIn;
	}

	public void swapWith(cHotbarSlot s)
	{
		cItem i1 = this.mLinkedItem;
		cItemData d1 = this.mLinkedItemData;

		this.mLinkedItem = s.mLinkedItem;
		this.mLinkedItemData = s.mLinkedItemData;

		s.mLinkedItem = i1;
		s.mLinkedItemData = d1;
	}

	/// <summary>
	/// Tags are "i" followed by an item reference written through the item's linked inventory, "d"
	/// followed by the database index, and "n" for an empty slot.
	/// </summary>
	public void toSaveString(ref string s)
	{
		if (mLinkedItem != null)
		{
			s += "i";
			mLinkedItem.mInventory_Linked.saveToString_AsItemRef(ref s, mLinkedItem);
		}
		else if (mLinkedItemData != null)
		{
			s += "d";
			cUtil.subData(ref s, mLinkedItemData.mIndexInDatabase);
		}
		else
		{
			s += "n";
		}
	}

	/// <summary>
	/// An "n" tag or any unknown tag leaves both fields unchanged, so a slot that was reset first
	/// stays empty.
	/// </summary>
	public void parseFromString(ref string s, cInventory sourceInventoryIn)
	{
		char c1 = cUtil.parseFirstChar(ref s);

		if (c1 == 'i')
		{
			mLinkedItem = sourceInventoryIn.parseFromString_GetItemRef(ref s);
		}
		else if (c1 == 'd')
		{
			mLinkedItemData = DBItem.getSafe(cUtil.parseSubInt(ref s));
		}
	}
}
