/*
 * Shows details for one item or item-data entry: its buy price, an equip-slot preview and, with
 * touch input, a use button. setFromItem and setFromItemData clear the old link, fill the view and
 * activate the window. With a null argument they close it instead. updateManual repositions the
 * window while it is open. In mouse mode it follows the inventory slot under the pointer in the
 * inventory, equipment or shop windows and closes when no slot is hovered. In touch or joypad mode
 * it closes once no non-critical window is open.
 */
using UnityEngine;
using UnityEngine.UI;

/* Holds logic for the cWindow_SmartBox.
 * 
 * Use it when you hover over an item (desktop) once you have opened the dialog (mobile).
 **/
public class cWindow_SmartBox : cWindow
{
	/// <summary>
	/// Built in fullyInit from the "item" child.
	/// </summary>
	private cGUIButtonCollection_EquipSlot mButtonEquipSlot;
	/// <summary>
	/// Exists only in touch mode; in mouse mode the "use" child is destroyed and this stays null.
	/// </summary>
	private cGUIButton mButtonUse;
	private Image mButtonUse_ContextImage_Arrow;
	private Image mButtonUse_ContextImage_Consume;
	private Image mButtonUse_ContextImage_Equip;

	private Text mTextValue;

	/// <summary>
	/// resetLinked runs at the start of both setFrom methods, so at most one of these two fields is
	/// set at a time.
	/// </summary>
	public cItem mCurrentlyLinked_Item = null;
	public cItemData mCurrentlyLinked_ItemData = null;

	/// <summary>
	/// The screen position that updateManual keeps the window placed against each frame.
	/// </summary>
	public Vector2 mTargetPosition = new Vector2();

	#region Static References
	public static cWindow_SmartBox mSpecificClassInstance = null;

	private void Awake()
	{
		mSpecificClassInstance = this;
		gameObject.SetActive(false);

		mWindowType = WINDOWTYPE_PASSIVE;
	}
		
	/// <summary>
	/// In touch mode the mouse backdrop is destroyed and the use button and its three context
	/// images are kept. In mouse mode the touch backdrop and the use button are destroyed. The
	/// "item" and "textValue" children are needed in both modes.
	/// </summary>
	public override void fullyInit()
	{
		if (mHasFullyInit == true)
		{
			return;
		}
		
		mHasFullyInit = true;
		
		windowPosition_Set();

		Transform t;

		if (cGameSettings.INPUT_TOUCH_USETOUCHINSTEADOFMOUSE == true)
		{
			backdrop_Create(transform.Find("backdropTouch"));
			GameObject.Destroy(transform.Find("backdrop").gameObject);

			mButtonUse = button_CreateFromUIImageTransform(transform.Find("use"));

			t = mButtonUse.mGameObject.transform.Find("arrow");
			if (t)
			{
				mButtonUse_ContextImage_Arrow = t.GetComponent<Image>();
			}

			t = mButtonUse.mGameObject.transform.Find("consume");
			if (t)
			{
				mButtonUse_ContextImage_Consume = t.GetComponent<Image>();
			}

			t = mButtonUse.mGameObject.transform.Find("equip");
			if (t)
			{
				mButtonUse_ContextImage_Equip = t.GetComponent<Image>();
			}
		}
		else
		{
			backdrop_Create(transform.Find("backdrop"));
			GameObject.Destroy(transform.Find("backdropTouch").gameObject);
			GameObject.Destroy(transform.Find("use").gameObject);
		}
		
		t = transform.Find("item");
		mButtonEquipSlot = new cGUIButtonCollection_EquipSlot(t.gameObject, this, -1);

		t = transform.Find("textValue");
		mTextValue = t.GetComponent<Text>();
	}

	public void resetLinked()
	{
		mCurrentlyLinked_Item = null;
		mCurrentlyLinked_ItemData = null;
	}

	public void setTargetPosition(Vector2 positionIn)
	{
		mTargetPosition = positionIn;
	}

	/// <summary>
	/// The link is cleared before the null check, so a null item both drops the old link and closes
	/// the window.
	/// </summary>
	public void setFromItem(cItem itemIn)
	{
		resetLinked();

		if (itemIn == null)
		{
			setActive(false);
			return;
		}

		fullyInit();

		mCurrentlyLinked_Item = itemIn;

		// Shows the unit buy price as a plain number, without the formatting the shop dialog
		// applies.
		mTextValue.text = string.Empty + cGameChanger.shop_GetBuyPrice(itemIn.mItemData.mShopPrice, 1);

		// Player data is passed only while the player controls an entity; otherwise it is null.
		mButtonEquipSlot.mInvSlotButton.setFromItem(itemIn, mLinkedPlayer.mCurrentlyControllingEntity != null ? mLinkedPlayer.mCurrentlyControllingEntity.mPlayerData : null);
		mButtonEquipSlot.syncToItem(itemIn);

		// The item counts as owned only when its linked inventory belongs to the controlled
		// entity. An item with no inventory counts as not owned.
		setUseButton(itemIn.mItemData, itemIn.mInventory_Linked != null ? (itemIn.mInventory_Linked.mBelongTo_Entity == mLinkedPlayer.mCurrentlyControllingEntity) : false);

		setActive(true);
	}
	
	public void setFromItemData(cItemData itemDataIn)
	{
		resetLinked();

		if (itemDataIn == null)
		{
			setActive(false);
			return;
		}

		fullyInit();

		mCurrentlyLinked_ItemData = itemDataIn;

		mTextValue.text = string.Empty + cGameChanger.shop_GetBuyPrice(itemDataIn.mShopPrice, 1);

		mButtonEquipSlot.mInvSlotButton.setFromItemData_Hotbar(itemDataIn, mLinkedPlayer.mCurrentlyControllingEntity != null ? mLinkedPlayer.mCurrentlyControllingEntity.mPlayerData : null);
		mButtonEquipSlot.syncToItemData(itemDataIn);

		setUseButton(itemDataIn, false);//Currently not possible from this method

		setActive(true);
	}
		
	private void setUseButton(cItemData itemDataIn, bool belongsToEntity)
	{
		// There is no use button in mouse mode, so the use state is skipped there.
		if (mButtonUse == null)
		{
			return;
		}

		// Equipment shows the equip icon; otherwise any on-use action shows the consume icon;
		// both still require ownership.
		if (itemDataIn.mBaseType == DBItem.BASETYPE_EQUIPMENT && belongsToEntity == true)
		{
			mButtonUse.mImage.color = cColor.mUnityColor_GUI_White;
			mButtonUse_ContextImage_Arrow.gameObject.SetActive(true);
			mButtonUse_ContextImage_Consume.gameObject.SetActive(false);
			mButtonUse_ContextImage_Equip.gameObject.SetActive(true);
		}
		else if (itemDataIn.mOnUseAction != null && belongsToEntity == true)
		{
			mButtonUse.mImage.color = cColor.mUnityColor_GUI_White;
			mButtonUse_ContextImage_Arrow.gameObject.SetActive(true);
			mButtonUse_ContextImage_Consume.gameObject.SetActive(true);
			mButtonUse_ContextImage_Equip.gameObject.SetActive(false);
		}
		else
		{
			mButtonUse.mImage.color = cColor.mUnityColor_GUI_GreyedOut;

			mButtonUse_ContextImage_Arrow.gameObject.SetActive(false);
			mButtonUse_ContextImage_Consume.gameObject.SetActive(false);
			mButtonUse_ContextImage_Equip.gameObject.SetActive(false);
		}
	}

	public override void onActivated()
	{
		
	}
	
	public override void onDeactivated()
	{
		
	}

	/// <summary>
	/// Syncs visual elements to the info in this window.
	/// </summary>
	public void sync()
	{

	}

	#endregion

	#region Callbacks

	public override bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
	{
		// Sends a use request for whichever link is set. The click counts as handled even when
		// neither is set.
		if (bIn == mButtonUse)
		{
			if (mCurrentlyLinked_Item != null)
				cGameChanger.item_RequestUseItem(mCurrentlyLinked_Item, mLinkedPlayer.mCurrentlyControllingEntity, true);
			else if (mCurrentlyLinked_ItemData != null)
				cGameChanger.item_RequestUseItem(mCurrentlyLinked_ItemData, mLinkedPlayer.mCurrentlyControllingEntity, true);

			return true;
		}
		
		return false;
	}

	#endregion

	#region Manual Updates (Called from cGUIManager)

	/// <summary>
	/// Runs each frame from cGUIManager. It first repositions the window when active, then applies
	/// the closing rule for the current input mode.
	/// </summary>
	public void updateManual()
	{
		if (mIsActive == true)
		{
			if (mLinkedPlayer == null)
			{
				setActive(false);
				return;
			}
			else
			{
				// Places the window at mTargetPosition while keeping it between the equipment and
				// shop windows on one side and the inventory window on the other.
				windowPosition_MoveTo_EnsureBetween_LeftAndRight(mTargetPosition, new cWindow[] { mLinkedPlayer.mWindow_Equipment, mLinkedPlayer.mWindow_Shop }, new cWindow[] { mLinkedPlayer.mWindow_Inventory });
			}
		}

		if (cGameSettings.INPUT_TOUCH_USETOUCHINSTEADOFMOUSE == true)
		{
			if (cGUIManager.mWindowContainer_AreAnyNonCriticalWindowsOpen == false)
			{
				setActive(false);
			}
		}
		else
		{
			//If candidate hover changed, update this window and auto arrange it.
			if (mLinkedPlayer != null)
			{
				if (mLinkedPlayer.mInputManager_Mem.mJoypadManager.mIsUsingJoypad == true)
				{
					if (cGUIManager.mWindowContainer_AreAnyNonCriticalWindowsOpen == false)
					{
						setActive(false);
					}
				}
				else
				{
					cWindow windowOut = null;
					cGUIButton buttonOut = null;

					// Hit-tests the mouse position against the open windows to find the window and
					// button under the pointer.
					if (mLinkedPlayer.mInputManager_Mem.GUI_GetIsOverWindow(mLinkedPlayer.mInputManager_Mem.mMousePos_UnityScreenPixels, ref windowOut, ref buttonOut))
					{
						if (windowOut is cWindow_Inventory)
						{
							if (buttonOut != null)
							{
								if (buttonOut is cGUIButton_InvSlot)
								{
									cGUIButton_InvSlot s = (cGUIButton_InvSlot)buttonOut;

									// A slot with no item passes null, which closes the window.
									// Otherwise the target follows the slot's position, and the
									// early return skips the close at the end.
									setFromItem(s.mLinkedItem);

									mTargetPosition = s.mGameObject.transform.position;

									return;
								}
							}
						}
						else if (windowOut is cWindow_Equipment)
						{
							if (buttonOut != null)
							{
								if (buttonOut is cGUIButton_InvSlot)
								{
									cGUIButton_InvSlot s = (cGUIButton_InvSlot)buttonOut;

									setFromItem(s.mLinkedItem);

									mTargetPosition = s.mGameObject.transform.position;

									return;
								}
							}
						}
						else if (windowOut is cWindow_Shop)
						{
							if (buttonOut != null)
							{
								if (buttonOut is cGUIButton_InvSlot)
								{
									cGUIButton_InvSlot s = (cGUIButton_InvSlot)buttonOut;

									setFromItem(s.mLinkedItem);

									mTargetPosition = s.mGameObject.transform.position;

									return;
								}
							}
						}
					}

					// Reached when the pointer is not over an inventory-slot button in the
					// inventory, equipment or shop window.
					setActive(false);
				}
			}
		}
	}

	#endregion
}
