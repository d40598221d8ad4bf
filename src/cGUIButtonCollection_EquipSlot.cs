/*
 * Drives one equipment-slot panel. The constructor finds a fixed number of buff rows (an icon plus
 * its stat text) under the slot object and builds the item-slot button. The two sync methods then
 * show or hide each row from an item or from its data. Both route every row through
 * syncToItem_Sub, which hides the row when given no buff and otherwise sets its icon and text by
 * buff type.
 */
using UnityEngine;
using UnityEngine.UI;


public class cGUIButtonCollection_EquipSlot 
{
	public GameObject mGameObject=null;
	private Image[] mBuff_Image;
	private Text[] mBuff_Text;
	public cGUIButton_InvSlot mInvSlotButton=null;
	/// <summary>
	/// Rows are found by child names "buff0", "buff1", and so on, each with a "textStat" child.
	/// slotIndexIn defaults to -1 and is stored on the button as its GUI slot index.
	/// </summary>
	public cGUIButtonCollection_EquipSlot(GameObject gameObjectIn,cWindow parentWindowIn,int slotIndexIn=-1)
	{
		mGameObject=gameObjectIn;
		mBuff_Image=new Image[cGameSettings.GUI_EQUIP_NUMBEROFBUFFSDISPLAYEDFORITEM];
		mBuff_Text=new Text[cGameSettings.GUI_EQUIP_NUMBEROFBUFFSDISPLAYEDFORITEM];
		Transform aTransform=null;
		for(int i=0;i<cGameSettings.GUI_EQUIP_NUMBEROFBUFFSDISPLAYEDFORITEM;i++)
		{
			aTransform=gameObjectIn.transform.Find("buff"+i);
			mBuff_Image[i]=aTransform.GetComponent<Image>();
			if(aTransform)
			{
				aTransform=aTransform.transform.Find("textStat");
				mBuff_Text[i]=aTransform.GetComponent<Text>();
			}
		}
		mInvSlotButton=parentWindowIn.button_CreateFromUIImageTransform_AsInvSlot(gameObjectIn.transform.Find("buttonItemSlot"));
		mInvSlotButton.mIndexInGUISlot=slotIndexIn;
	}
		
	public void syncToItem(cItem itemIn)
	{
		// Each row is hidden when the item is null, not pooled-active or has no buff array.
		// Otherwise rows from mBuffTotal onward are hidden. For example, mBuffTotal 2 with 4 rows
		// shows rows 0 and 1 and hides rows 2 and 3.
		for(int i=0;i<mBuff_Image.Length;i++)
		{
			if(itemIn==null)
			{
				syncToItem_Sub(i,null);
			}else{
				if(!itemIn.mPooled_IsActive)
				{
					syncToItem_Sub(i,null);
				}else{
					if(itemIn.mItemData.mBuff==null)
					{
						syncToItem_Sub(i,null);
					}else{
						if(i>=itemIn.mItemData.mBuffTotal)
						{
							syncToItem_Sub(i,null);
						}else{
							syncToItem_Sub(i,itemIn.mItemData.mBuff[i]);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// As syncToItem, a row is hidden unless the data has buffs and the row index is below
	/// mBuffTotal.
	/// </summary>
	public void syncToItemData(cItemData itemDataIn)
	{
		for(int i=0;i<mBuff_Image.Length;i++)
		{
			if(itemDataIn==null||itemDataIn.mBuff==null||i>=itemDataIn.mBuffTotal)
			{
				syncToItem_Sub(i,null);
			}else{
				syncToItem_Sub(i,itemDataIn.mBuff[i]);
			}
		}
	}
	/// <summary>
	/// Movement and HP buffs hold fractions shown as percentages, e.g. 0.25 becomes "+25%"; attack
	/// and defence are truncated to whole numbers.
	/// </summary>
	private void syncToItem_Sub(int buffIndexIn,cBuff buffIn)
	{
		if(buffIn==null)
		{
			mBuff_Image[buffIndexIn].enabled=false;
			mBuff_Text[buffIndexIn].enabled=false;
		}else{
			mBuff_Image[buffIndexIn].enabled=true;
			mBuff_Text[buffIndexIn].enabled=true;
			mBuff_Image[buffIndexIn].sprite=cBuff.getItemBuffSpriteSafe(buffIn.mType);
			// Combat speed is printed as the raw float with no sign or rounding. A buff type not
			// listed here still gets its icon updated but keeps whatever text the row held before.
			if(buffIn.mType==cBuff.TYPE_ATTACK){mBuff_Text[buffIndexIn].text=""+(int)(buffIn.mAmount);}
			else if(buffIn.mType==cBuff.TYPE_DEFENCE){mBuff_Text[buffIndexIn].text=""+(int)(buffIn.mAmount);}
			else if(buffIn.mType==cBuff.TYPE_MOVEMENT){mBuff_Text[buffIndexIn].text="+"+(int)(100f*buffIn.mAmount)+"%";}
			else if(buffIn.mType==cBuff.TYPE_HPMULT){mBuff_Text[buffIndexIn].text="+"+(int)(100f*buffIn.mAmount)+"%";}
			else if(buffIn.mType==cBuff.TYPE_COMBATSPEED_DISPLAYPURPOSESONLY){mBuff_Text[buffIndexIn].text=""+buffIn.mAmount;}
		}
	}
}
