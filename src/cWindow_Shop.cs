/*
 * Runs the shop window. fullyInit builds a close button and one slot collection per configured
 * slot, each holding a buy button, an item slot, a price text and a coin image. setShopIndex or
 * setShopData choose the cShopData, and syncToShop fills every slot from it, pricing each item
 * against the controlling entity's counted currency. Opening the shop can also open the inventory
 * and always hides equipment. Clicks buy, start a drag from the shop, or close the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class cWindow_Shop : cWindow
{
    private cGUIButton mButton_Close;
    private cGUIButtonCollection_ShopSlot[] mButton_ShopSlot;

    public cShopData mCurrentlySyncedShopData;

    public bool mOpenInventoryWindowAswell = true;

    public static cWindow_Shop mSpecificClassInstance = null;

    /// <summary>
    /// Copied from cGameSettings when the component is created, so later changes to the setting do
    /// not resize an existing shop.
    /// </summary>
    private int mSlotsPerShop = cGameSettings.GUI_SHOP_SLOTSPERSHOP;

    void Awake()
    {
        mSpecificClassInstance = this;
        gameObject.SetActive(false);
        mWindowType = WINDOWTYPE_NONCRITICAL;
    }

    public override void fullyInit()
    {
        if (mHasFullyInit) { return; }
        mHasFullyInit = true;

        windowPosition_Set();

        backdrop_Create(transform.Find("backdrop"), null);

        mButton_Close = button_CreateFromUIImageTransform(transform.Find("buttonClose"), null);

        if (mSlotsPerShop > 0)
        {
            mButton_ShopSlot = new cGUIButtonCollection_ShopSlot[mSlotsPerShop];
            for (int lIndex = 0; lIndex < mSlotsPerShop; lIndex ++)
            {
                // Slots are found by name as shopSlot0, shopSlot1 and so on, one for each index
                // below mSlotsPerShop.
                Transform lTransParent = transform.Find("shopSlot"+lIndex);
                mButton_ShopSlot[lIndex] = new cGUIButtonCollection_ShopSlot(lTransParent.gameObject, this, lIndex);
            }
        }

        joypad_SetupMapping();
    }

    public bool setShopIndex(int shopIndexIn)
    {
        // Returns false when the lookup yields null. That leaves mCurrentlySyncedShopData null, so
        // syncToShop blanks every slot.
        return setShopData(DBShop.getSafe(shopIndexIn));
    }

    public bool setShopData(cShopData shopDataIn)
    {
        // Only stores the data. The slots change on the next syncToShop, such as the one run when
        // the window is activated.
        mCurrentlySyncedShopData = shopDataIn;
        return (mCurrentlySyncedShopData != null);
    }

    public override void onActivated()
    {
        syncToShop();

        if (mOpenInventoryWindowAswell)
        {
            mLinkedPlayer.mWindow_Inventory.setActive(true);
        }

        // Equipment is hidden whenever the shop opens, whatever mOpenInventoryWindowAswell says.
        mLinkedPlayer.mWindow_Equipment.setActive(false);
    }

    public override void onDeactivated()
    {
        //If this flag is set, the two windows will be available and active at the same time
        if (mOpenInventoryWindowAswell)
        {
            mLinkedPlayer.mWindow_Inventory.setActive(false);
        }
    }

    public override cGUIButton joypad_GetDefaultButtonFromJoypadComeIntoScope()
    {
        // Joypad focus starts on the first slot's buy button, or on nothing when no slots were
        // built.
        if (mButton_ShopSlot != null && mButton_ShopSlot[0] != null)
        {
            return mButton_ShopSlot[0].mBuyButton;
        }
        return null;
    }
    private void joypad_SetupMapping()
    {
        joypad_CreateExtension();

        cWindow lWindow;

        for (int lIndex = 0; lIndex < mButton_ShopSlot.Length; lIndex ++)
        {
            lWindow = mLinkedPlayer.mWindow_Inventory;
            // Buy buttons form a vertical loop through the close button. Up from slot 0 and down
            // from the last slot both land on close, and left or right jump to the inventory
            // window. With three slots, down goes 0, 1, 2, close, and down from close returns to
            // 0.
            mButton_ShopSlot[lIndex].mBuyButton.joypad_CreateExtension().setU(lIndex-1 >= 0 ? mButton_ShopSlot[lIndex-1].mBuyButton : mButton_Close).setD(lIndex+1 < mButton_ShopSlot.Length ? mButton_ShopSlot[lIndex+1].mBuyButton : mButton_Close).setL(lWindow).setR(lWindow);
        }

        lWindow = mLinkedPlayer.mWindow_Inventory;
        mButton_Close.joypad_CreateExtension().setU(mButton_ShopSlot[mButton_ShopSlot.Length-1].mBuyButton).setD(mButton_ShopSlot[0].mBuyButton).setL(lWindow).setR(lWindow);
    }

    public void syncToShop()
    {
        if (!mIsActive) { return; }
        fullyInit();

        // The currency is recounted before it is read, so prices are compared against the current
        // amount.
        mLinkedPlayer.mCurrentlyControllingEntity.mInventory.forceCountCurrency();
        long pQuant = mLinkedPlayer.mCurrentlyControllingEntity.mInventory.mCurrencyCount;

        if (mCurrentlySyncedShopData != null)
        {
            for (int lIndex = 0; lIndex < mButton_ShopSlot.Length; lIndex ++)
            {
                // Slots past mTotalItems are cleared. With 4 items, slot 4 onward shows "-" and is
                // greyed out.
                if (lIndex < mCurrentlySyncedShopData.mTotalItems)
                {
                    syncToShop_Sub(mButton_ShopSlot[lIndex], mCurrentlySyncedShopData.mItemArray[lIndex], pQuant);
                }
                else
                {
                    syncToShop_Sub(mButton_ShopSlot[lIndex], null, pQuant);
                }
            }
        }
        else
        {
            for (int lIndex = 0; lIndex < mButton_ShopSlot.Length; lIndex ++)
            {
                syncToShop_Sub(mButton_ShopSlot[lIndex], null, pQuant);
            }
        }
    }
    public void syncToShop_Sub(cGUIButtonCollection_ShopSlot shopSloltIn, cItem itemIn, long playerCurrencyQuantityIn)
    {
        shopSloltIn.mShopInvSlotButton.mLinkedItem = itemIn;
        shopSloltIn.mShopInvSlotButton.setFromItem(itemIn);

        // An affordable item returns early with a white price, button and coin. An empty slot or a
        // price above the player's currency falls through to the greyed-out style with the coin
        // hidden. A price of 50 with 50 coins is affordable because the test is >=, but a price of
        // 80 with 50 coins is not.
        if (itemIn != null)
        {
            shopSloltIn.mText_Price.text = cUtil.intToFormattedString(itemIn.mItemData.mShopPrice);

            if (playerCurrencyQuantityIn >= itemIn.mItemData.mShopPrice)
            {
                shopSloltIn.mText_Price  .color = cColor.mUnityColor_GUI_White;
                shopSloltIn.mBuyButton   .mImage.color = cColor.mUnityColor_GUI_White;
                shopSloltIn.mImage_Coin  .color = cColor.mUnityColor_GUI_White;
                shopSloltIn.mImage_Coin.enabled = true;

                return;
            }
        }
        else
        {
            shopSloltIn.mText_Price.text = "-";
        }

        shopSloltIn.mText_Price  .color = cColor.mUnityColor_GUI_GreyedOut;
        shopSloltIn.mBuyButton   .mImage.color = cColor.mUnityColor_GUI_GreyedOut;
        shopSloltIn.mImage_Coin  .color = cColor.mUnityColor_GUI_GreyedOut;
        shopSloltIn.mImage_Coin.enabled = false;
    }

    public override bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        if (bIn == mButton_Close)
        {
            sfx_PlayGenericBack();
            setActive(false);
            return true;
        }

        for (int lIndex = 0; lIndex < mButton_ShopSlot.Length; lIndex ++)
        {
            if (mButton_ShopSlot[lIndex].mBuyButton == bIn)
            {
                // A joypad press in drag mode picks the item up for dragging. Any other press on
                // the buy button plays a click and asks cGameChanger for a buy pre-confirmation.
                if (clickInfoIn.mJoypad != null && clickInfoIn.mJoypad_Drag)
                {
                    mLinkedPlayer.mDragAndDropManager.setDrag_FromShop(clickInfoIn, mCurrentlySyncedShopData, mButton_ShopSlot[lIndex].mShopInvSlotButton.mLinkedItem);
                }
                else
                {
                    sfx_PlayGenericClick();
                    cGameChanger.shop_Request_Preconfirm_Buy(mLinkedPlayer.mCurrentlyControllingEntity, mCurrentlySyncedShopData, mButton_ShopSlot[lIndex].mShopInvSlotButton.mLinkedItem);
                }
                return true;
            }
            else if (mButton_ShopSlot[lIndex].mShopInvSlotButton == bIn)
            {
                // Only a left mouse click or a touch starts a drag from the item slot, and a touch
                // also moves the smart box to the touch point. Other input is still claimed by
                // returning true.
                if (clickInfoIn.mMouse_LeftClick || clickInfoIn.mTouch != null)
                {
                    mLinkedPlayer.mDragAndDropManager.setDrag_FromShop(clickInfoIn, mCurrentlySyncedShopData, mButton_ShopSlot[lIndex].mShopInvSlotButton.mLinkedItem);

                    if (clickInfoIn.mTouch != null)
                    {
                        cWindow_SmartBox.mSpecificClassInstance.setFromItem(mButton_ShopSlot[lIndex].mShopInvSlotButton.mLinkedItem);
                        cWindow_SmartBox.mSpecificClassInstance.setTargetPosition(clickInfoIn.mScreenPixelPosition);
                    }
                }
                return true;
            }
        }

        return false;
    }

    //for backbuttons
    public override void button_HandleCancelOrBackRequest(cClickInfo clickInfoIn)
    {
        setActive(false);
        sfx_PlayGenericBack();
    }

    public override void button_HandleNewHoverFromJoypad(cGUIButton bIn, Vector2 positionIn)
    {
        // A null hover changes nothing. Hovering a buy button shows its item in the smart box, and
        // hovering any other button hides the smart box.
        if (bIn == null) { return; }

        for (int lIndex = 0; lIndex < mButton_ShopSlot.Length; lIndex ++)
        {
            if (mButton_ShopSlot[lIndex].mBuyButton == bIn)
            {
                if (cWindow_SmartBox.mSpecificClassInstance) { cWindow_SmartBox.mSpecificClassInstance.setFromItem(mButton_ShopSlot[lIndex].mShopInvSlotButton != null ? mButton_ShopSlot[lIndex].mShopInvSlotButton.mLinkedItem : null); cWindow_SmartBox.mSpecificClassInstance.setTargetPosition(positionIn); }
                return;
            }
        }

        if (cWindow_SmartBox.mSpecificClassInstance) { cWindow_SmartBox.mSpecificClassInstance.setActive(false); }
    }
}
