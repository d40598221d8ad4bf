/*
 * Runs one drag-and-drop gesture at a time for one player's GUI. A setDrag_From call records where
 * the drag began (inventory, equipment, shop, hotbar or slider), fills the source click info, sets
 * the state and shows the drag image. update is then called each frame to follow the mouse, touch
 * or joypad cursor and move the image, feeding slider drags into the slider and timing hovers for
 * the others. When that input releases, processDrop picks a handler by state; the handler finds
 * the window and button under the drop point and sends the matching request to cGameChanger, and
 * then the image is hidden.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class cDragAndDropManager  {

	public cPlayer mLinkedPlayer = null;
	public Image mGUIImageDragging;

	//source data (source source nedds to persist between frames)
	public cClickInfo mSourceClickInfo = new cClickInfo (null);

	/// <summary>
	/// Screen pixel point used to find the drop target. update refreshes it each frame from the
	/// device that started the drag, and the touch overload of processDrop sets it to the release
	/// point.
	/// </summary>
	public Vector2 mCurrentDragPosition;

	//given the sprite and main info
	//sync it to GUI
	public bool mIsActive = false;

	//state of dragging
	public const int STATE_INACTIVE = 0;
    public const int STATE_DRAGGINGFROM_INVENTORY = 1;
    public const int STATE_DRAGGINGFROM_HOTBAR = 2;
    public const int STATE_DRAGGINGFROM_EQUIPMENT = 3;
    public const int STATE_DRAGGINGFROM_SHOP = 4;
    public const int STATE_DRAGGINGFROM_SLIDER = 5;
    /// <summary>
    /// Selects the handler in processDrop. The slider state has no handler there, so a slider drag
    /// only drives the slider from update and then ends by hiding the image.
    /// </summary>
    public int mCurrentState = STATE_INACTIVE;

    //sources
    cInventory mSource_Inventory = null;
    cItem mSource_Item = null;
    cGUIButton_InvSlot mSource_ItemButton = null;
    cShopData mSource_ShopData = null;
    cGUIButton_Slider mSource_GUIButtonSlider = null;
    cWindow_Hotbar mSource_HotbarWindow = null;
    cGUIButton_InvSlot mSource_HotbarButton = null;

    /// <summary>
    /// Seconds since the drag began. update adds to it while the drag is active and reset zeroes
    /// it. processDrop_FromHotbar compares it with the single-click threshold.
    /// </summary>
    public float mTimeSinceActivated = 0;
    public cDragAndDropManager (cPlayer playerIn){
		mLinkedPlayer = playerIn;
        // The drag image is reparented into the drag container, and sceneChange_PrepareForSceneChange
        // keeps it across scene loads, so it outlives the scene that created it.
        mGUIImageDragging = cSpawnManager.spawnGUIDragAndDrop ().GetComponent<Image>();
        mGUIImageDragging.transform.SetParent(cGUIManager.mGameObjectContainer_DragAndDrop, true);
        // The scale is forced to one only when a container exists, because SetParent with
        // worldPositionStays set to true rescales the child to keep its world size.
        if (mGUIImageDragging.transform.parent)
        {
            mGUIImageDragging.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        }

        UnityEngine.Object.DontDestroyOnLoad (mGUIImageDragging);

		// The image starts hidden. The activation sound plays only when setActive is called with
		// true.
		setActive (false);
	}

    /// <summary>
    /// Called first by every setDrag method once its input has passed the checks, so source fields
    /// from an earlier drag cannot mix into the new one. It does not touch mIsActive or the image.
    /// </summary>
    public void reset()
    {
        mCurrentState = STATE_INACTIVE;

        mSource_Inventory = null;
        mSource_Item = null;
        mSource_ItemButton = null;
        mSource_ShopData = null;
        mSource_HotbarWindow = null;
        mSource_HotbarButton = null;

        // Hover tracking restarts too, so a page flip in a new drag needs a full delay.
        mHovering_OverButton = null;
        mHovering_TimeHoveringOverCurrent = 0;

        mTimeSinceActivated = 0;
    }

	/// <summary>
	/// Switching on plays the sound and then shows the image only if a sprite is set. A slider drag
	/// clears the sprite, so it stays invisible while still counting as active.
	/// </summary>
	public void setActive(bool valIn){
		mIsActive = valIn;
        mGUIImageDragging.enabled = valIn;
        if (valIn)
        {
            cAudioSFX.play(cAudioSFX.sGUI_DragAndDrop_Activate, 1.0f);
            mGUIImageDragging.enabled = mGUIImageDragging.sprite != null;
        }
	}

	public void setDrag_FromInventory(cClickInfo clickInfoIn,
        cInventory sourceInventoryIn,
        cItem itemIn,
        cGUIButton_InvSlot sourceButtonIn){
        // A null item gives nothing to drag, so the call returns before reset and any drag already
        // running is left as it was.
        if (itemIn == null)
        {
            return;
        }
		reset ();

        mSourceClickInfo.copyClickInfo(clickInfoIn);
		mCurrentState = STATE_DRAGGINGFROM_INVENTORY;
        mCurrentDragPosition = clickInfoIn.mScreenPixelPosition;

        mSource_Inventory = sourceInventoryIn;
        mSource_Item = itemIn;
        mSource_ItemButton = sourceButtonIn;


        mGUIImageDragging.sprite = itemIn.mItemData.mSprite;
        mGUIImageDragging.transform.position = clickInfoIn.mScreenPixelPosition;
		setActive (true);
	}
    /// <summary>
    /// Like the inventory start but with no source inventory; the drop handler uses the item's
    /// mEquippedToSlot for the reverse fit check.
    /// </summary>
    public void setDrag_FromEquipment(cClickInfo clickInfoIn,
        cItem itemIn,
        cGUIButton_InvSlot sourceButtonIn)
    {
        if (itemIn == null)
        {
            return;
        }
        reset();
        mSourceClickInfo.copyClickInfo(clickInfoIn);
        mCurrentState = STATE_DRAGGINGFROM_EQUIPMENT;
        mCurrentDragPosition = clickInfoIn.mScreenPixelPosition;
        mSource_Item = itemIn;
        mSource_ItemButton = sourceButtonIn;

        mGUIImageDragging.sprite = itemIn.mItemData.mSprite;
        mGUIImageDragging.transform.position = clickInfoIn.mScreenPixelPosition;
        setActive(true);
    }
    /// <summary>
    /// Records the shop and the offered item. Nothing changes hands here; only a drop over an
    /// inventory window asks for a buy confirmation.
    /// </summary>
    public void setDrag_FromShop(cClickInfo clickInfoIn,
    cShopData shopDataIn,
        cItem itemIn)
    {
        if (itemIn == null)
        {
            return;
        }
        reset();
        mSourceClickInfo.copyClickInfo(clickInfoIn);
        mCurrentState = STATE_DRAGGINGFROM_SHOP;
        mCurrentDragPosition = clickInfoIn.mScreenPixelPosition;
        mSource_Item = itemIn;
        mSource_ShopData = shopDataIn;

        mGUIImageDragging.sprite = itemIn.mItemData.mSprite;
        mGUIImageDragging.transform.position = clickInfoIn.mScreenPixelPosition;
        setActive(true);
    }
    /// <summary>
    /// The sprite is set to null so that setActive keeps the image hidden. The slider value is then
    /// set from update.
    /// </summary>
    public void setDrag_FromSlider(cClickInfo clickInfoIn,
    cGUIButton_Slider sliderButtonIn)
    {
        if (sliderButtonIn == null)
        {
            return;
        }

        reset();

        mSourceClickInfo.copyClickInfo(clickInfoIn);
        mCurrentState = STATE_DRAGGINGFROM_SLIDER;
        mCurrentDragPosition = clickInfoIn.mScreenPixelPosition;
        mSource_GUIButtonSlider = sliderButtonIn;

        mGUIImageDragging.sprite = null;
        mGUIImageDragging.transform.position = clickInfoIn.mScreenPixelPosition;
        setActive(true);
    }
    //set the source of the drag
    public void setDrag_FromHotbar(cClickInfo clickInfoIn,
        cWindow_Hotbar hotbarWindowIn,
        cGUIButton_InvSlot hotbarButtonIn)
    {
        if (hotbarButtonIn == null)
        {
            return;
        }
        // The button's mIndexInContainer selects a slot in the hotbar the window currently shows.
        // A missing slot, or one without valid linked data, returns before reset, so an empty slot
        // cannot start a drag.
        cHotbarSlot wHotbarSlot = hotbarWindowIn.mCurrentlySyncedHotbar.getHotbarSlotSafe (hotbarButtonIn.mIndexInContainer);

        if (wHotbarSlot == null) {
            return;
        }

        if (!wHotbarSlot.hasValidLinkedData ()) {
            return;
        }
        reset();

        mSourceClickInfo.copyClickInfo(clickInfoIn);
        mCurrentState = STATE_DRAGGINGFROM_HOTBAR;
        mCurrentDragPosition = clickInfoIn.mScreenPixelPosition;

        mSource_HotbarWindow = hotbarWindowIn;
        mSource_HotbarButton = hotbarButtonIn;

        // No cItem is recorded for hotbar drags, so the slot supplies its own sprite through
        // resolveSprite.
        mGUIImageDragging.sprite = wHotbarSlot.resolveSprite ();
        mGUIImageDragging.transform.position = clickInfoIn.mScreenPixelPosition;
        setActive(true);
    }
    public void sceneChange_PrepareForSceneChange(){
        // Only a root object is kept across a load, so the image leaves the container until the
        // resync below puts it back.
        mGUIImageDragging.transform.SetParent(null, true);
        UnityEngine.Object.DontDestroyOnLoad(mGUIImageDragging);
    }
    public void sceneChange_ResyncFromSceneChange(){

        // Both objects are checked first. If the container is still null, the image stays at the
        // root until a later call succeeds.
        if (mGUIImageDragging != null && cGUIManager.mGameObjectContainer_DragAndDrop != null)
        {
            mGUIImageDragging.transform.SetParent(cGUIManager.mGameObjectContainer_DragAndDrop, true);
            // SetParent keeps world scale, so local scale is reset to one just as in the
            // constructor.
            mGUIImageDragging.transform.localScale = Vector3.one;
        }
    }
	/// <summary>
	/// The release point is stored even when no drag is active or the drag belongs to another
	/// touch. Only the touch that started the drag ends it.
	/// </summary>
	public void processDrop(cTouch touchIn, Vector2 posIn){
		//end
		mCurrentDragPosition = posIn;
        if (mIsActive)
        {
            if (mSourceClickInfo.mTouch == touchIn)
            {
                processDrop();
            }
        }
	}

	/// <summary>
	/// The states are tested one after another, but only one state is set at a time, so at most one
	/// handler runs. setActive(false) then hides the image, while mCurrentState keeps its value
	/// until the next reset.
	/// </summary>
	public void processDrop(){
        //we effectively take the item, return it to the item map
        //find what it is over

        if (mCurrentState == STATE_DRAGGINGFROM_INVENTORY)
        {
            processDrop_FromInventory();
        }
        if (mCurrentState == STATE_DRAGGINGFROM_EQUIPMENT)
        {
            processDrop_FromEquipment();
        }
        if (mCurrentState == STATE_DRAGGINGFROM_SHOP)
        {
            processDrop_FromShop();
        }
        if (mCurrentState == STATE_DRAGGINGFROM_HOTBAR)
        {
            processDrop_FromHotbar();
        }
		setActive(false);
	}

    void processDrop_FromInventory()
    {
        //ok, lets find what its over
        //there are two major categories, either over inventory/equipment window or over the map
        cWindow mWindow = null;
        cGUIButton mButton = null;
        // This handler passes the smart box's class instance as the last lookup argument, whereas
        // the other handlers pass null.
        if (mLinkedPlayer.mInputManager_Mem.GUI_GetIsOverWindow(mCurrentDragPosition, ref mWindow, ref mButton, cWindow_SmartBox.mSpecificClassInstance))
        {
            //interesting! lets find out where first
            if (mWindow is cWindow_Inventory)
            {
                cWindow_Inventory mWindowAsInventory = (cWindow_Inventory)mWindow;

                //shortcuts to items
                if (mButton is cGUIButton_InvSlot)
                {
                    cGUIButton_InvSlot mSlot = (cGUIButton_InvSlot)mButton;
                    // Items are rearranged only when the window shows the inventory the drag came
                    // from and the drop is not on the source slot.
                    if (mWindowAsInventory.mCurrentSyncedInventory == mSource_Inventory)
                    {
                        //this will appear as a no op, unless we are over a button, and if the buttons
                        //theitem is different.
                        if (mSlot != mSource_ItemButton)
                        {
                            if (mSlot.mLinkedItem != null)
                            {
                                if (mSlot.mLinkedItem != mSource_Item)
                                {
                                    //over a full slot! swap the slot spots
                                    if ((mSlot.mLinkedItem.mItemData == mSource_Item.mItemData) && (mSource_Item.mItemData.mDoesStack))
                                    {
                                        //stack items!
                                        mSlot.mLinkedItem.mQuantity += mSource_Item.mQuantity;
                                        // Same data and stackable: the source quantity is added to
                                        // the target, so 3 dropped onto 5 gives 8, and
                                        // mPooled_IsActive switches the source off.
                                        mSource_Item.mPooled_IsActive = false;
                                    }
                                    else
                                    {
                                        // Different or non-stacking items trade slot positions
                                        // through a temporary value; items in slots 2 and 7 end up
                                        // in 7 and 2.
                                        int mPlaceholderVal = mSlot.mLinkedItem.mInventory_SlotPosition;
                                        mSlot.mLinkedItem.mInventory_SlotPosition = mSource_Item.mInventory_SlotPosition;
                                        mSource_Item.mInventory_SlotPosition = mPlaceholderVal;
                                    }
                                }
                                //nothing
                            }
                            else
                            {
                                //over an empty slot, fill it
                                mSource_Item.mInventory_SlotPosition = mSlot.mSlotPosition;
                            }

                            //refresh, not shortcut mode
                            mWindowAsInventory.syncToInventory();
                        }
                    }
                }
            }

            //else, a quip window, request, or shop , call back to game changer, let it handle it
            else if (mWindow is cWindow_Equipment)
            {

                // An equip request is sent only when the item came from the inventory of the
                // entity the player controls now. A slot button supplies its mIndexInGUISlot as
                // the target slot, and -1 is sent when the drop is not on a slot button.
                if (mSource_Inventory == mLinkedPlayer.mCurrentlyControllingEntity.mInventory)
                {
                    if (mButton is cGUIButton_InvSlot)
                    {
                        cGameChanger.equip_RequestEquipItem(mSource_Item,
                            mLinkedPlayer.mCurrentlyControllingEntity,
                            (mButton as cGUIButton_InvSlot).mIndexInGUISlot,
                            true,
                            true);
                    }
                    else
                    {
                        cGameChanger.equip_RequestEquipItem(mSource_Item,
                            mLinkedPlayer.mCurrentlyControllingEntity,
                            -1,
                            true,
                            true);
                    }
                }
            }
            //shop
            else if (mWindow is cWindow_Shop || (mButton != null && (mButton.mParentWindow is cWindow_Shop)))
            {
                //we held a selected item, we only care about one shop at once
                cGameChanger.shop_Request_Preconfirm_Sell(mLinkedPlayer.mCurrentlyControllingEntity, mSource_Item);
            }

            else if (mWindow is cWindow_Hotbar)
            {
                // The hotbar request receives the raw button, which may be null or a button that
                // is not a slot.
                cGameChanger.hotbar_RequestSet(mWindow as cWindow_Hotbar, mButton, mSource_Item);
            }
        }
        else
        {
            // A drop outside every window asks to drop the item on the floor from the controlled
            // entity.
            cGameChanger.itemMap_RequestDropOnFloorFromEntity(mSource_Item, mLinkedPlayer.mCurrentlyControllingEntity);
        }
    }
    void processDrop_FromEquipment()
    {
        //ok, lets find what its over
        //there are two major categories, either over inventory/equipment window or over the map
        cWindow mWindow = null;
        cGUIButton mButton = null;
        if (mLinkedPlayer.mInputManager_Mem.GUI_GetIsOverWindow(mCurrentDragPosition, ref mWindow, ref mButton, null))
        {
            //interesting! lets find out where first
            if (mWindow is cWindow_Inventory)
            {
                // Dropping an equipped item anywhere on an inventory window asks to unequip it.
                cGameChanger.equip_RequestUnequipItem(mSource_Item, mLinkedPlayer.mCurrentlyControllingEntity);

            }
            else if (mWindow is cWindow_Equipment)
            {
                cWindow_Equipment mWindowAsEquipment = (cWindow_Equipment)mWindow;

                // Swaps are handled only within an equipment window linked to this same player.
                if (mButton is cGUIButton_InvSlot && (mLinkedPlayer == mWindowAsEquipment.mLinkedPlayer))
                {
                    cGUIButton_InvSlot mSlot = (cGUIButton_InvSlot)mButton;
                    //this will appear as a no op, unless we are over a button, and if the buttons
                    //theitem is different.
                    if (mSlot != mSource_ItemButton)
                    {
                        bool mCanCorretlySwap = true;
                        // Both directions must fit. The dragged item must suit the target slot
                        // and, if the target holds an item, that item must suit the dragged item's
                        // current mEquippedToSlot. An empty target needs only the first check.
                        if (!cGameChanger.mInstance.equip_CanEquipItem_SlotOnly(mSource_Item, mSlot.mIndexInGUISlot))
                        {
                            mCanCorretlySwap = false;
                        }
                        if (mSlot.mLinkedItem != null && (!cGameChanger.mInstance.equip_CanEquipItem_SlotOnly(mSlot.mLinkedItem, mSource_Item.mEquippedToSlot)))
                        {
                            mCanCorretlySwap = false;
                        }

                        if (mCanCorretlySwap) {
                            cGameChanger.equip_SwapItems(mLinkedPlayer.mCurrentlyControllingEntity,
                                mSource_Item,
                                mSlot.mLinkedItem,
                                mSlot.mIndexInGUISlot);
                        }
                    }
                }
            }
        }
        else
        {
            // Released outside all windows, an equipped item is unequipped rather than dropped on
            // the floor.
            cGameChanger.equip_RequestUnequipItem(mSource_Item, mLinkedPlayer.mCurrentlyControllingEntity);
        }
    }

    void processDrop_FromShop()
    {
        //ok, lets find what its over
        //there are two major categories, either over inventory/equipment window or over the map
        cWindow mWindow = null;
        cGUIButton mButton = null;
        if (mLinkedPlayer.mInputManager_Mem.GUI_GetIsOverWindow(mCurrentDragPosition, ref mWindow, ref mButton, null))
        {
            //interesting! lets find out where first
            if (mWindow is cWindow_Inventory)
            {
                // A slot button passes its mSlotPosition as the destination, while any other spot
                // in the inventory window passes -1. Shop drops anywhere else do nothing.
                cGUIButton_InvSlot mAsInvSlot = mButton as cGUIButton_InvSlot;
                cGameChanger.shop_Request_Preconfirm_Buy (mLinkedPlayer.mCurrentlyControllingEntity, mSource_ShopData, mSource_Item, mAsInvSlot != null ? mAsInvSlot.mSlotPosition : -1);
            }
        }
    }
    void processDrop_FromHotbar()
    {
        //ok, lets find what its over
        //there are two major categories, either over inventory/equipment window or over the map
        cWindow mWindow = null;
        cGUIButton mButton = null;
        // Only a drop on this player's own hotbar slot buttons does anything inside a window. A
        // drop outside all windows resets the source slot through hotbar_ResetSlot.
        if (mLinkedPlayer.mInputManager_Mem.GUI_GetIsOverWindow(mCurrentDragPosition, ref mWindow, ref mButton, null))
        {
            //interesting! lets find out where first
            if (mWindow is cWindow_Hotbar)
            {
                //ok, we are over a window, specific button? is the same thing linked to this player, and is it a GUI_InvSlot?
                cWindow_Hotbar mWindowAsHotbar = (cWindow_Hotbar)mWindow;
                if (mButton is cGUIButton_InvSlot && (mLinkedPlayer == mWindowAsHotbar.mLinkedPlayer))
                {

                    //same hotbar
                    if (mWindow == mSource_HotbarWindow)
                    {
                        if (mSource_HotbarButton != mButton)
                        {
                            cGameChanger.hotbar_SwapSlots(mSource_HotbarWindow, mSource_HotbarButton, mWindowAsHotbar, mButton as cGUIButton_InvSlot);
                        }
                        else
                        {
                            //a short touch released on the same slot started out as a tap, so process the slot
                            if (mSourceClickInfo.mTouch != null && mTimeSinceActivated < cGameSettings.INPUT_TOUCH_DRAGANDDROP_TIMETHATCOUNTSASASINGLECLICK)
                            {
                                // For example, if the threshold is larger than 0.1 seconds, a
                                // touch lifted 0.1 seconds after starting on this slot triggers
                                // that slot. A mouse or joypad release here does nothing.
                                cGameChanger.hotbar_RequestProcess(mLinkedPlayer.mCurrentlyControllingEntity, mSource_HotbarButton.mIndexInContainer);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            //reset it
            cGameChanger.hotbar_ResetSlot(mSource_HotbarWindow, mSource_HotbarButton);
        }
    }


    //hovering
    cGUIButton mHovering_OverButton = null;
    /// <summary>
    /// Seconds spent over mHovering_OverButton without moving to another button.
    /// </summary>
    float mHovering_TimeHoveringOverCurrent = 0;
    Vector2 mHovering_LastKnownPosition;
    /// <summary>
    /// Runs each frame of any drag that is not a slider drag. When the pointer stays over the same
    /// non-null button for the hover delay, hover_ProcessSuccess fires and the timer restarts. With
    /// a 0.5 second delay, holding still fires at 0.5 s and again at 1.0 s.
    /// </summary>
    void hover_Update()
    {
        cWindow mWindow = null;
        cGUIButton mButton = null;
        if (mLinkedPlayer.mInputManager_Mem.GUI_GetIsOverWindow(mCurrentDragPosition, ref mWindow, ref mButton, null))
        {
            if (mButton == mHovering_OverButton)
            {
                if (mButton != null)
                {
                    mHovering_TimeHoveringOverCurrent += Time.deltaTime;
                    if (mHovering_TimeHoveringOverCurrent >= (cGameSettings.GUI_DRAGANDDROP_HOVERPROCESSDELAY))
                    {
                        //send off
                        hover_ProcessSuccess(mWindow, mButton);

                        //then reset since we dont want this to reapeat
                        mHovering_TimeHoveringOverCurrent = 0;
                    }
                }
                else
                {
                    /* as you hover over different parts of the same window, fast, we want to reset this, in part, since it (if the over different buttons can actually improperly resister hits*/
                    mHovering_OverButton = mButton;
                    mHovering_TimeHoveringOverCurrent = 0;
                }
            }
            else
            {
                // A new button restarts the count, and the first frame over it only records the
                // button.
                mHovering_OverButton = mButton;
                mHovering_TimeHoveringOverCurrent = 0;
            }

        }
        else
        {
            mButton = null;
            // Outside every window the timer restarts from zero.
            mHovering_TimeHoveringOverCurrent = 0;
            //not hovering
        }

    }
    /// <summary>
    /// Only the page buttons of an inventory window respond to a hover. A dragged item can flip the
    /// page forward (+1) or back (-1) without being dropped.
    /// </summary>
    void hover_ProcessSuccess(cWindow w, cGUIButton b)
    {
        //if not null
        if (w == null) { return; }
        if (b == null) { return; }

        if (w is cWindow_Inventory)
        {
            cWindow_Inventory mWindowAsInventory = (cWindow_Inventory)w;

            if (b == mWindowAsInventory.mButton_PageNext)
            {
                mWindowAsInventory.page_Change(1);
            }
            else if (b == mWindowAsInventory.mButton_PagePrev)
            {
                mWindowAsInventory.page_Change(-1);
            }
        }
    }
    /// <summary>
    /// Does nothing while inactive. Otherwise it follows whichever device started the drag, checked
    /// in the order mouse, touch, joypad, and ends the drag through processDrop as soon as that
    /// device releases.
    /// </summary>
    public void update()
    {
        if (!mIsActive) {
            return;
        }

        mTimeSinceActivated += Time.deltaTime;
        if (mSourceClickInfo.mIsMouse)
        {
            mCurrentDragPosition.x = mLinkedPlayer.mInputManager_Mem.mMousePos_UnityScreenPixels.x;
            mCurrentDragPosition.y = mLinkedPlayer.mInputManager_Mem.mMousePos_UnityScreenPixels.y;

            // With a mouse the image sits directly under the pointer, with no offset.
            mGUIImageDragging.transform.position = mLinkedPlayer.mInputManager_Mem.mMousePos_UnityScreenPixels;
            if (!mLinkedPlayer.mInputManager_Mem.mButton_MouseButtonLeft.mIsHeldDown)
            {
                processDrop();
                return;
            }

        }
        else if (mSourceClickInfo.mTouch != null)
        {
            mCurrentDragPosition.x = mSourceClickInfo.mTouch.mPosition_UnityScreenPixels.x;
            mCurrentDragPosition.y = mSourceClickInfo.mTouch.mPosition_UnityScreenPixels.y;
        
            // With touch the image is raised by a fraction of screen height so the finger does not
            // hide it, while the drop point stays at the finger; a setting of 0.1 on a 1080 pixel
            // screen would raise it 108 pixels.
            mGUIImageDragging.transform.position = new Vector2(mCurrentDragPosition.x, mCurrentDragPosition.y + cUtil.screen_GetH()*cGameSettings.INPUT_TOUCH_DRAGANDDROP_GRAPHICOFFSET_PERCENTH_Y);
            if(!mSourceClickInfo.mTouch.mIsActive)
            {
				processDrop ();
				return;
            }
        }
        else if (mSourceClickInfo.mJoypad != null)
        {
            // With a joypad the drag follows the GUI navigation object's transform.
            mCurrentDragPosition.x = mSourceClickInfo.mJoypad.mGUINav_GameObject.transform.position.x;
            mCurrentDragPosition.y = mSourceClickInfo.mJoypad.mGUINav_GameObject.transform.position.y;

            mGUIImageDragging.transform.position = new Vector2(mCurrentDragPosition.x, mCurrentDragPosition.y + cUtil.screen_GetH()*cGameSettings.INPUT_JOYPAD_DRAGANDDROP_GRAPHICOFFSET_PERCENTH_Y);
            if(!mSourceClickInfo.mJoypad.mButton_Square.mIsHeldDown)
            {
                // On release the drop point switches to mGUINav_CurrentPosition before processDrop
                // runs, so the target comes from the navigation position.
                mCurrentDragPosition.x = mSourceClickInfo.mJoypad.mGUINav_CurrentPosition.x;
                mCurrentDragPosition.y = mSourceClickInfo.mJoypad.mGUINav_CurrentPosition.y;

                mGUIImageDragging.transform.position = new Vector2(mCurrentDragPosition.x, mCurrentDragPosition.y + cUtil.screen_GetH()*cGameSettings.INPUT_JOYPAD_DRAGANDDROP_GRAPHICOFFSET_PERCENTH_Y);
				processDrop ();
				return;
            }
        }
        // Slider drags pass the pointer to the slider every frame and skip hover timing, while
        // every other state runs hover_Update.
        if (mCurrentState == STATE_DRAGGINGFROM_SLIDER && mSource_GUIButtonSlider != null)
        {
            mSource_GUIButtonSlider.setValueFromNewScreenPosition(mCurrentDragPosition);
        }else
        {
			//if were still active, and we didn't cancel
			hover_Update();
		}
    }
}
