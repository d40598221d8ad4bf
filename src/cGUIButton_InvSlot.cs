/*
 * An inventory or hotbar slot button that fills optional child controls, found by name, from an
 * item or from item data. setFromItem and setFromItemData_Hotbar clear the slot on null input.
 * Otherwise they set the sprite, the equipped marker, the cooldown, and a count or rank label.
 * Every setter does nothing when its control is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class cGUIButton_InvSlot : cGUIButton
{
	//Child Controls.
	private Image mImage_Equipped;
	private cGUIItemCooldown mCooldown;
	private Image mImage_Item;
	public Text mText_Quantity;

	//Linkage. 
	public int mIndexInGUISlot = -1; //THIS IS ASSIGNED BY THE INVENTORY WINDOW. 

	public cItem mLinkedItem;
	public int mSlotPosition;

	public cWindow_Inventory mLinkedWindow;

	//Constructor
	public cGUIButton_InvSlot(cWindow parentWindowIn,GameObject gameObjectIn):base(parentWindowIn,gameObjectIn)
	{
		Transform t;
		
		//Child Controls 
		t = mGameObject.transform.Find("imageEquipped");
		if(t)
		{
			mImage_Equipped = t.GetComponent<Image>();
		}
		
		t = mGameObject.transform.Find("imageItem");
		if(t)
		{
			mImage_Item = t.GetComponent<Image>();
		}
		
		t = mGameObject.transform.Find("textQuantity");
		if(t)
		{
			mText_Quantity = t.GetComponent<Text>();
		}

		t = mGameObject.transform.Find("imageCooldown");
		if(t)
		{
			mCooldown = t.GetComponent<cGUIItemCooldown>();
		}

		// The equipped marker starts hidden.
		setEquipped(false);
	}

	//Functions
	public void setItemSprite(Sprite spriteIn)
	{
		if(mImage_Item)
		{
			if(spriteIn)
			{
				mImage_Item.sprite = spriteIn;
			}

			// A null sprite hides the image but leaves the old sprite assigned to it.
			mImage_Item.enabled = spriteIn != null;
		}
	}

	public void setEquipped(bool valIn)
	{
		if(mImage_Equipped)
		{
			mImage_Equipped.enabled = valIn;
		}
	}

	public void setQuantity(long quantityIn)
	{
		if(mText_Quantity)
		{
			// Values of 1000000 and above show as ">999999".
			mText_Quantity.text = quantityIn >= 1000000 ? ">999999" : string.Empty+quantityIn;
			// Counts are grey and ranks gold. setQuantityBlank and setRank leave the colour
			// unchanged.
			mText_Quantity.color = cColor.mUnityColor_Text_Grey;
		}
	}

	public void setQuantity_AsRank (int rankIn)
	{
		if(mText_Quantity)
		{
			// The rank is shown starting at one: rank 0 displays "Lv.1".
			mText_Quantity.text = "Lv."+(rankIn+1);
			mText_Quantity.color = cColor.mUnityColor_Text_Gold;
		}
	}

	public void setQuantityBlank()
	{
		if(mText_Quantity)
		{
			mText_Quantity.text = string.Empty;
		}
	}
	
	public void setRank(int rankIn)
	{
		if(mText_Quantity)
		{
			// Unlike setQuantity_AsRank, this shows the raw value: rank 0 displays "Lv.0".
			mText_Quantity.text = "Lv."+rankIn;
		}
	}

	public void setCooldown(float valIn, float maxIn)
	{
		if(mCooldown)
		{
			mCooldown.set(valIn,maxIn);
		}
	}

	public void setFromItemData_Hotbar(cItemData itemDataIn,cPlayerData playerDataIn,long quantityIn = 0,bool isEquippedIn = false)
	{
		if(itemDataIn == null)
		{
			setItemSprite(null);
			setQuantityBlank();
			setEquipped(false);
			// Passes (0,1) to show an empty cooldown.
			setCooldown(0,1);
		}
		else
		{
			setItemSprite(itemDataIn.mSprite);
			setEquipped(isEquippedIn);
			
			if(playerDataIn != null)
			{	
				// Time left is looked up by the item's database index, with the item's cooldown
				// delay as the maximum.
				setCooldown(playerDataIn.mCooldown_TimeLeft[itemDataIn.mIndexInDatabase],itemDataIn.mCooldown_DelayMS);
			}
			else
			{
				setCooldown(0,1);
			}

			// Equipment shows a rank instead of a count.
			if(itemDataIn.mBaseType == DBItem.BASETYPE_EQUIPMENT) //Skill gem
			{
				setQuantity_AsRank(itemDataIn.mRank);
			}
			else
			{
				setQuantity(quantityIn);
			}
		}
	}

	public void setFromItem(cItem i,cPlayerData playerDataIn = null)
	{
		if(i == null)
		{
			setItemSprite(null);
			setQuantityBlank();
			setEquipped(false);
			setCooldown(0,1);
		}
		else
		{
			setItemSprite(i.mItemData.mSprite);
			// The item counts as equipped when mEquippedToSlot is 0 or more.
			setEquipped(i.mEquippedToSlot >= 0);
			
			if(playerDataIn != null)
			{	
				setCooldown(playerDataIn.mCooldown_TimeLeft[i.mItemData.mIndexInDatabase],i.mItemData.mCooldown_DelayMS);
			}
			else
			{
				setCooldown(0,1);
			}
			
			//Rank/Quantity
			if(i.mInventory_Linked != null)
			{
				if(i.mItemData.mBaseType == DBItem.BASETYPE_EQUIPMENT) //Skill gem
				{
					setQuantity_AsRank(i.mItemData.mRank);
				}
				else
				{
					// An item held in an inventory shows its own stack quantity.
					setQuantity(i.mQuantity);
				}
			}
			else if(i.mItemData.mBaseType == DBItem.BASETYPE_EQUIPMENT) //Skill gem
			{
				// For items not linked to an inventory, equipment still shows its rank. Other
				// items show how many the player's linked entity holds, or nothing if there is no
				// such entity.
				setQuantity_AsRank(i.mItemData.mRank);
			}
			else if(playerDataIn != null && playerDataIn.mLinkedEntity != null)
			{
				setQuantity(playerDataIn.mLinkedEntity.mInventory.getQuantity(i.mItemData));
			}
			else if(mText_Quantity)
			{
				setQuantityBlank();
			}
		}
	}

}
