/*
 * Mirrors a cHotbar's slots as inventory-slot buttons, each with a joypad label that is shown only
 * while the hotbar bind button is held. setHotbar chooses the hotbar, and sync redraws the slots
 * from it, taking quantities from the controlled entity's inventory and the equipped flag from its
 * player data. A left click or touch starts a drag from a slot, and a right click asks
 * cGameChanger to process that slot index.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class cWindow_Hotbar : cWindow
{
	public static cWindow_Hotbar	mSpecificClassInstance = null;

	public cGUIButton_InvSlot[]		mButton_Slot;

	public Image[]					mImage_JoypadLabel;

	public cHotbar					mCurrentlySyncedHotbar;
	/// <summary>
	/// fullyInit reads this to size the button and label arrays and to find the children slot0
	/// onward, so it must be set before the first fullyInit.
	/// </summary>
	public int						mTotalSlots					= 4;

	/// <summary>
	/// Starts true so that the joypad_SetVisible(false) call at the end of fullyInit actually hides
	/// the labels instead of returning early.
	/// </summary>
	private bool					mJoypadLabelsActive			= true;

	private void Awake()
	{
		mSpecificClassInstance = this;

		gameObject.SetActive(false);
		mWindowType = WINDOWTYPE_PASSIVE;
	}
	override public void fullyInit()
	{
		if (mHasFullyInit == true)
			return;
		mHasFullyInit = true;

		this.windowPosition_Set();

		mButton_Slot			= new cGUIButton_InvSlot[mTotalSlots];
		mImage_JoypadLabel		= new Image[mTotalSlots];

		for (int i = 0; i < mTotalSlots; i++)
		{
			mButton_Slot[i]			= button_CreateFromUIImageTransform_AsInvSlot(transform.Find("slot" + i));
			mImage_JoypadLabel[i]	= mButton_Slot[i].mGameObject.transform.Find("joypad").GetComponent<Image>();
		}
		joypad_SetVisible(false);
	}

	public void setHotbar(cHotbar hotbarIn)
	{
		mCurrentlySyncedHotbar	= hotbarIn;
	}

	public void joypad_SetVisible(bool valIn)
	{
		if (mImage_JoypadLabel == null)
			return;

		if (mJoypadLabelsActive == valIn)
			return;

		for (int i = 0; i < mButton_Slot.Length; i++)
		{
			mImage_JoypadLabel[i].gameObject.SetActive(valIn);
		}
		mJoypadLabelsActive	= valIn;
	}
	override public void onActivated()
	{
	}
	override public void onDeactivated()
	{
	}
	public void sync()
	{
		if (mCurrentlySyncedHotbar == null)
			return;

		fullyInit();

		cPlayerData	aPlayerData		= mLinkedPlayer.mCurrentlyControllingEntity.mPlayerData;
		cInventory	aInventory		= mLinkedPlayer.mCurrentlyControllingEntity.mInventory;
		for (int i = 0; i < mTotalSlots; i++)
		{
			// Buttons beyond the hotbar's own slot count are left unchanged.
			if (i < mCurrentlySyncedHotbar.mHotbarSlot.Length)
			{
				syncSub(mButton_Slot[i], mCurrentlySyncedHotbar.mHotbarSlot[i], aPlayerData, aInventory);
			}
		}
	}
	public void syncSub(cGUIButton_InvSlot invSlotIn, cHotbarSlot hotbarSlotIn, cPlayerData playerData, cInventory invIn)
	{
		// A slot's live item takes priority. Otherwise its stored item data is shown, with the
		// quantity still counted from the inventory; with neither, the button is cleared to
		// quantity 0 and not equipped.
		if (hotbarSlotIn.mLinkedItem != null)
		{
			invSlotIn.setFromItemData_Hotbar(hotbarSlotIn.mLinkedItem.mItemData, playerData
				, invIn.getQuantity(hotbarSlotIn.mLinkedItem.mItemData)
				, playerData.equip_GetIsEquipped(hotbarSlotIn.mLinkedItem.mItemData)
				);
		}
		else
		{
			if (hotbarSlotIn.mLinkedItemData != null)
			{
				invSlotIn.setFromItemData_Hotbar(hotbarSlotIn.mLinkedItemData, playerData
					, invIn.getQuantity(hotbarSlotIn.mLinkedItemData)
					, playerData.equip_GetIsEquipped(hotbarSlotIn.mLinkedItemData)
					);
			}
			else
			{
				invSlotIn.setFromItemData_Hotbar(null
					, playerData
					, 0
					, false
					);
			}
		}
	}
	override public bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
	{
		for (int i = 0; i < mButton_Slot.Length; i++)
		{
			if (mButton_Slot[i] == bIn)
			{
				if (clickInfoIn.mMouse_LeftClick == true || clickInfoIn.mTouch != null)
				{
					mLinkedPlayer.mDragAndDropManager.setDrag_FromHotbar(clickInfoIn, this, mButton_Slot[i]);
					return true;
				}
				else if (clickInfoIn.mMouse_RightClick == true)
				{
					cGameChanger.hotbar_RequestProcess(mLinkedPlayer.mCurrentlyControllingEntity, i);
					return true;
				}
				break;
			}
		}
		return false;
	}

	public void updateManual()
	{
		if (mLinkedPlayer != null && mLinkedPlayer.mInputManager_Mem != null)
		{
			// Called every frame by its owner, this keeps the labels in step with the bind button;
			// joypad_SetVisible ignores repeated values.
			joypad_SetVisible(mLinkedPlayer.mInputManager_Mem.mJoypadManager.mHotbar_IsHoldingBindButton);
		}
	}
}
