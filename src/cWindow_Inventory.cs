/*
 * Shows one page of a cInventory as a grid of slot buttons, with the currency count, a page label,
 * and next, previous and close buttons. fullyInit runs once: it copies a template button into an
 * mSlots_X by mSlots_Y grid and wires joypad navigation. syncToInventory then fills each button
 * from the inventory slot index on the current page, and page_Change steps and wraps the page
 * before resyncing. Closing can also close the equipment and shop windows, and slot clicks lead to
 * drag-and-drop, item use or the tooltip box.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class cWindow_Inventory : cWindow
{
	public static cWindow_Inventory	mSpecificClassInstance = null;

	/// <summary>
	/// Set in fullyInit to mSlots_X * mSlots_Y, the button count; the maximum is recomputed on
	/// every sync.
	/// </summary>
	private int 			mPage_SlotsPerPage			= 0;
	private int 			mPage_Max					= 1;
	private int 			mPage_Current				= 0;

	/// <summary>
	/// The template's own position is the top-left grid cell, and every other cell is a copy of it.
	/// </summary>
	public GameObject		mGameObject_TemplateInventoryButton;

	private Text			mText_Currency;
	private Text			mText_Page;

	private cGUIButton			mButton_Close;
	public cGUIButton			mButton_PageNext;
	public cGUIButton			mButton_PagePrev;
	private cGUIButton_InvSlot[]	mButton_InventorySlot;

	public cInventory				mCurrentSyncedInventory;

	/// <summary>
	/// When true, hiding the inventory also hides the equipment and shop windows.
	/// </summary>
	public bool						mCloseRelevantWindowsOnClose			= true;


	private int 	mSlots_X				= cGameSettings.GUI_INV_SLOTS_X;
	private int 	mSlots_Y				= cGameSettings.GUI_INV_SLOTS_Y;

	private float	mInventorySlotSpacingOffsetX		= cGameSettings.GUI_INV_SLOTSPACINGOFFSET_X;
	private float	mInventorySlotSpacingOffsetY		= cGameSettings.GUI_INV_SLOTSPACINGOFFSET_Y;

	private void Awake()
	{
		mSpecificClassInstance = this;

		gameObject.SetActive(false);
		mWindowType = WINDOWTYPE_NONCRITICAL;
	}
	override public void fullyInit()
	{
		if (mHasFullyInit == true)
			return;
		mHasFullyInit = true;

		this.windowPosition_Set();

		backdrop_Create(transform.Find("backdrop"));

		mButton_Close			= button_CreateFromUIImageTransform(transform.Find("buttonClose"));
		mButton_PageNext			= button_CreateFromUIImageTransform(transform.Find("buttonPageNext"));
		mButton_PagePrev			= button_CreateFromUIImageTransform(transform.Find("buttonPagePrev"));

		Transform		aTransform_Temp;
		aTransform_Temp	= transform.Find("textCurrency");
		if (aTransform_Temp)
		{
			mText_Currency			= aTransform_Temp.GetComponent<Text>();
		}
		aTransform_Temp	= transform.Find("textPage");
		if (aTransform_Temp)
		{
			mText_Page			= aTransform_Temp.GetComponent<Text>();
		}

		mPage_SlotsPerPage		= mSlots_X * mSlots_Y;
		mButton_InventorySlot		= new cGUIButton_InvSlot[mSlots_X * mSlots_Y];
		int					aSlotCounter = 0;
		GameObject			aButtonDup	= null;
		float				aOffsetX	= 0.0f;
		float				aOffsetY	= 0.0f;
		for (int i = 0; i < mSlots_Y; i++)
		{
			for (int j = 0; j < mSlots_X; j++)
			{
				// The first cell uses the template itself and measures it, so later copies are
				// spaced by the button size plus the configured gap. With a 64-wide button and a
				// gap of 4, column 2 sits 136 units to the right of the template.
				if (j == 0 && i == 0)
				{
					mButton_InventorySlot[aSlotCounter]		= button_CreateFromUIImageTransform_AsInvSlot(mGameObject_TemplateInventoryButton.transform);

					Vector2		aSizeDelta	= mButton_InventorySlot[aSlotCounter].getRectSize_Slow_ForManualButtonPlacement();
					aOffsetX	= aSizeDelta.x + mInventorySlotSpacingOffsetX;
					aOffsetY	= aSizeDelta.y + mInventorySlotSpacingOffsetY;
				}
				else
				{
					aButtonDup						= GameObject.Instantiate(mGameObject_TemplateInventoryButton, mGameObject_TemplateInventoryButton.transform.parent);
					// Rows go downward, hence the negative Y step.
					aButtonDup.transform.localPosition	= mGameObject_TemplateInventoryButton.transform.localPosition + new Vector3(aOffsetX * j, -aOffsetY * i, 0);

					mButton_InventorySlot[aSlotCounter]	= button_CreateFromUIImageTransform_AsInvSlot(aButtonDup.transform);
				}
				// Each new button is moved to the front of the sibling list, so later cells draw
				// beneath earlier ones.
				mButton_InventorySlot[aSlotCounter].mGameObject.transform.SetAsFirstSibling();
				mButton_InventorySlot[aSlotCounter].mLinkedWindow		= this;
				// Buttons are numbered row by row to match getInvButtonFromXY's y * mSlots_X + x;
				// syncToInventory later overwrites this with the inventory slot index.
				mButton_InventorySlot[aSlotCounter].mSlotPosition		= aSlotCounter;

				aSlotCounter++;
			}
		}


		joypad_SetupMapping();
	}
	public cGUIButton_InvSlot getInvButtonFromXY(int xIn, int yIn)
	{
		// Row-major index; null is returned only when the combined index falls outside the array.
		int			aIndex	= yIn * mSlots_X + xIn;
		if (aIndex >= 0 && aIndex < mButton_InventorySlot.Length)
		{
			return mButton_InventorySlot[aIndex];
		}
		return null;
	}
	override public void onActivated()
	{
		// Every opening starts back on the first page.
		mPage_Current = 0;
		syncToInventory(mCurrentSyncedInventory);
	}
	override public void onDeactivated()
	{
		if (mCloseRelevantWindowsOnClose == true)
		{
			mLinkedPlayer.mWindow_Equipment.setActive(false);
			mLinkedPlayer.mWindow_Shop.setActive(false);
		}
	}

	override public cGUIButton joypad_GetDefaultButtonFromJoypadComeIntoScope()
	{
		if (mButton_InventorySlot != null)
		{
			if (mButton_InventorySlot[0] != null)
			{
				return mButton_InventorySlot[0];
			}
		}
		return null;
	}
	private void joypad_SetupMapping()
	{
		joypad_CreateExtension();

		cGUIButton		aButton;
		// Up from the top row reaches close, and down from the bottom row reaches the previous or
		// next page button depending on which half of the row. Left from the first column passes
		// the equipment and shop windows plus the row's last cell; right from the last column
		// wraps to the row's first cell.
		for (int x = 0; x < mSlots_X; x++)
		for (int y = 0; y < mSlots_Y; y++)
		{
			aButton		= getInvButtonFromXY(x, y);
			aButton.joypad_CreateExtension();
			if (y == 0)
			{
				// top line; U is the close button
				aButton.mExtension_Joypad
					.setU(mButton_Close);
			}
			else
			{
				aButton.mExtension_Joypad
					.setU(getInvButtonFromXY(x, y - 1));
			}
			if (y >= mSlots_Y - 1)
			{//left half of last line go to left page button; right half go to right page button
				aButton.mExtension_Joypad
					.setD((x < mSlots_X / 2) ? mButton_PagePrev : mButton_PageNext);
			}
			else
			{
				aButton.mExtension_Joypad
					.setD(getInvButtonFromXY(x, y + 1));
			}
			if (x == 0)
			{
				aButton.mExtension_Joypad
					.setL(mLinkedPlayer.mWindow_Equipment, mLinkedPlayer.mWindow_Shop, getInvButtonFromXY(mSlots_X - 1, y));
			}
			else
			{
				aButton.mExtension_Joypad
					.setL(getInvButtonFromXY(x - 1, y));
			}

			if (x >= mSlots_X - 1)
			{
				aButton.mExtension_Joypad
					.setR(getInvButtonFromXY(0, y));
			}
			else
			{
				aButton.mExtension_Joypad
					.setR(getInvButtonFromXY(x + 1, y));
			}
		}

		// The page buttons point up into the bottom row near their own side and down to close, and
		// close leads down to the top-left cell.
		mButton_PagePrev.joypad_CreateExtension()
			.setU(getInvButtonFromXY(1, mSlots_Y - 1))
			.setD(mButton_Close)
			.setR(mButton_PageNext)
			.setL(mLinkedPlayer.mWindow_Equipment, mLinkedPlayer.mWindow_Shop, mButton_PageNext);

		mButton_PageNext.joypad_CreateExtension()
			.setU(getInvButtonFromXY(mSlots_X - 2, mSlots_Y - 1))
			.setD(mButton_Close)
			.setR(mButton_PagePrev)
			.setL(mButton_PagePrev);
			
		mButton_Close.joypad_CreateExtension()
			.setU(mButton_PageNext)
			.setD(getInvButtonFromXY(0, 0))
			.setR(mLinkedPlayer.mWindow_Equipment, mLinkedPlayer.mWindow_Shop)
			.setL(mLinkedPlayer.mWindow_Equipment, mLinkedPlayer.mWindow_Shop);
	}

	public void syncToInventory(cInventory invIn)
	{
		mCurrentSyncedInventory		= invIn;
		syncToInventory();
	}
	public void syncToInventory()
	{
		if (mIsActive == false)
			return;
		if (mCurrentSyncedInventory == null)
			return;

		fullyInit();

		// Always allows one page more than the highest used slot needs. With 20 slots per page and
		// highest index 25, 25 / 20 + 2 = 3 pages.
		mPage_Max						= (mCurrentSyncedInventory.getHighestSlotIndex() / mPage_SlotsPerPage) + 2;

		cPlayerData	aPlayerData		= mLinkedPlayer.mCurrentlyControllingEntity.mPlayerData;

		int				aStartPosition		= mPage_Current * mPage_SlotsPerPage;

		int				aSlot;
		for (int i = 0; i < mButton_InventorySlot.Length; i++)
		{
			// With 20 slots per page, page 1 covers inventory slots 20 to 39.
			aSlot									= aStartPosition + i;
			mButton_InventorySlot[i].mSlotPosition	= aSlot;
			mButton_InventorySlot[i].mLinkedItem	= mCurrentSyncedInventory.findItemWithSlotIndex(aSlot);
			mButton_InventorySlot[i].setFromItem(mButton_InventorySlot[i].mLinkedItem, aPlayerData);
		}

		if (mText_Page)
			mText_Page.text	= "" + (mPage_Current + 1) + "/" + mPage_Max;
		if (mText_Currency)
			mText_Currency.text	= "" + mCurrentSyncedInventory.mCurrencyCount;
	}


	public void page_Change(int modifyValIn, bool playSound = true)
	{
		if (playSound == true)
		{
			sfx_Play(cAudioSFX.sGUI_PageTurn);
		}

		mPage_Current += modifyValIn;
		// Wraps in both directions: with 3 pages, next from page 2 goes to 0, and previous from
		// page 0 goes to 2.
		if (mPage_Current >= mPage_Max)
		{
			mPage_Current	= 0;
		}
		else if (mPage_Current < 0)
		{
			mPage_Current	= mPage_Max - 1;
		}
		syncToInventory(mCurrentSyncedInventory);
	}
	override public bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
	{
		if (bIn == mButton_Close)
		{
			setActive(false);
			sfx_PlayGenericBack();
			return true;
		}

		if (bIn == mButton_PageNext)
		{
			page_Change(1, true);
			return true;
		}
		else if (bIn == mButton_PagePrev)
		{
			page_Change(-1, true);
			return true;
		}
		else
		{
			for (int i = 0; i < mButton_InventorySlot.Length; i++)
			{
				if (mButton_InventorySlot[i] == bIn)
				{
					// A left click or touch starts a drag, and a touch also shows the tooltip box
					// at the touch point. A right click or joypad submit uses the item, and a
					// joypad drag starts a drag. All slot clicks end by returning false.
					if (clickInfoIn.mMouse_LeftClick == true || clickInfoIn.mTouch != null)
					{
						mLinkedPlayer.mDragAndDropManager.setDrag_FromInventory(clickInfoIn, mCurrentSyncedInventory, mButton_InventorySlot[i].mLinkedItem, mButton_InventorySlot[i]);
						if (clickInfoIn.mTouch != null)
						{
							cWindow_SmartBox.mSpecificClassInstance.setFromItem(mButton_InventorySlot[i].mLinkedItem);
							cWindow_SmartBox.mSpecificClassInstance.setTargetPosition(clickInfoIn.mScreenPixelPosition);
						}
					}
					else if (clickInfoIn.mMouse_RightClick == true)
					{
						cGameChanger.item_RequestUseItem(mButton_InventorySlot[i].mLinkedItem, mLinkedPlayer.mCurrentlyControllingEntity, true);
					}
					else if (clickInfoIn.mJoypad != null)
					{
						if (clickInfoIn.mJoypad_Submit == true)
						{
							cGameChanger.item_RequestUseItem(mButton_InventorySlot[i].mLinkedItem, mLinkedPlayer.mCurrentlyControllingEntity, true);
						}
						else if (clickInfoIn.mJoypad_Drag == true)
						{
							mLinkedPlayer.mDragAndDropManager.setDrag_FromInventory(clickInfoIn, mCurrentSyncedInventory, mButton_InventorySlot[i].mLinkedItem, mButton_InventorySlot[i]);
						}
					}
					break;
				}
			}
		}
		return false;
	}
	override public void button_HandleCancelOrBackRequest(cClickInfo clickInfoIn)
	{
		setActive(false);
		sfx_PlayGenericBack();
	}
	override public void button_HandleNewHoverFromJoypad(cGUIButton bIn, Vector2 positionIn)
	{
		if (bIn == null)
			return;
		// Hovering a slot fills and places the tooltip box; hovering any other button hides it.
		if (bIn is cGUIButton_InvSlot)
		{
			cGUIButton_InvSlot		aInvSlot	= bIn as cGUIButton_InvSlot;
			if (aInvSlot != null)
			{
				if (cWindow_SmartBox.mSpecificClassInstance)
				{
					cWindow_SmartBox.mSpecificClassInstance.setFromItem(aInvSlot.mLinkedItem);
					cWindow_SmartBox.mSpecificClassInstance.setTargetPosition(positionIn);
				}
				return;
			}
		}
		if (cWindow_SmartBox.mSpecificClassInstance)
		{
			cWindow_SmartBox.mSpecificClassInstance.setActive(false);
		}
	}
}
