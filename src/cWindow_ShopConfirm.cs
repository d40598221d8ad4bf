/*
 * Drives the buy/sell confirmation dialog. setData_Buy or setData_Sell fills the shared mRequested
 * fields and the quantity cap, and activating the window then draws them through onActivated and
 * sync. Each quantity button goes through modifyQuantity, which clamps the value and redraws.
 * Submit closes the window and forwards the request to cGameChanger by confirm type. sync reads
 * mRequestedItem, so a setData call has to come before activation.
 */
using UnityEngine;
using UnityEngine.UI;

/* Holds logic for the cWindow_ShopConfirm.
 * 
 * A simple menu that lets you confirm buy/sell, and modify the quantity before doing it.
 **/
public class cWindow_ShopConfirm : cWindow
{
	/// <summary>
	/// With CONFIRMTYPE_NULL, sync draws nothing and submit sends no request; only the setData
	/// methods change the type.
	/// </summary>
	public const int CONFIRMTYPE_NULL = 0;
	public const int CONFIRMTYPE_BUY = 1;
	public const int CONFIRMTYPE_SELL = 2;

	private cGUIButton mButton_Close;
	private cGUIButton mButton_Submit;
	private cGUIButton mButton_ModMinus1;
	private cGUIButton mButton_ModMinus10;
	private cGUIButton mButton_ModMinus100;
	private cGUIButton mButton_ModPlus1;
	private cGUIButton mButton_ModPlus10;
	private cGUIButton mButton_ModPlus100;
	private cGUIButton_InvSlot mButton_InvSlot;

	private Text mText_Price;
	private Text mText_Quantity;

	public int mConfirmType = CONFIRMTYPE_NULL;
	public cItem mRequestedItem = null;
	public cShopData mRequestedShopData = null;
	/// <summary>
	/// Starts at 1 and is kept between 1 and mCurrentMaxQuantity by modifyQuantity. The exception
	/// is a cap of 0, where it can sit at 0 or 1.
	/// </summary>
	public long mRequestedQuantity = 0;
	public long mCurrentMaxQuantity = 0;
	
	public cEntity mRequestedEntity; //The destination entity
	
	public int mRequestedTargetSlotIndex = 0;//If this is a sell, defines what inventory slot to put the item into

	#region Static References
	/// <summary>
	/// Holds whichever instance ran Awake, so a later Awake replaces it.
	/// </summary>
	public static cWindow_ShopConfirm mSpecificClassInstance = null;

	public int mSlotsPerShop = 3;

	/// <summary>
	/// Registers the instance and hides the object at load. It also marks the window critical, a
	/// type the SmartBox checks for when it decides to close.
	/// </summary>
	private void Awake()
	{
		mSpecificClassInstance = this;
		gameObject.SetActive(false);

		mWindowType = WINDOWTYPE_CRITICAL;
	}
		
	/// <summary>
	/// The mHasFullyInit guard makes every call after the first do nothing, so sync can call this
	/// each time. Children are found by name, and the price and quantity texts stay null if their
	/// child is missing. The joypad mapping runs last because it links the buttons created above.
	/// </summary>
	public override void fullyInit()
	{
		if (mHasFullyInit == true)
		{
			return;
		}
		
		mHasFullyInit = true;
		
		windowPosition_Set();
		
		backdrop_Create(transform.Find("backdrop"));

		mButton_Close = button_CreateFromUIImageTransform(transform.Find("buttonClose"));
		mButton_Submit = button_CreateFromUIImageTransform(transform.Find("buttonSubmit"));

		mButton_ModMinus1 = button_CreateFromUIImageTransform(transform.Find("modMinus1"));
		mButton_ModMinus10 = button_CreateFromUIImageTransform(transform.Find("modMinus10"));
		mButton_ModMinus100 = button_CreateFromUIImageTransform(transform.Find("modMinus100"));
		mButton_ModPlus1 = button_CreateFromUIImageTransform(transform.Find("modPlus1"));
		mButton_ModPlus10 = button_CreateFromUIImageTransform(transform.Find("modPlus10"));
		mButton_ModPlus100 = button_CreateFromUIImageTransform(transform.Find("modPlus100"));
		mButton_InvSlot = button_CreateFromUIImageTransform_AsInvSlot(transform.Find("buttonItemSlot"));

		Transform t = transform.Find("textPrice");
		if (t)
		{
			mText_Price = t.GetComponent<Text>();
		}

		t = transform.Find("textQuantity");
		if (t)
		{
			mText_Quantity = t.GetComponent<Text>();
		}

		joypad_SetupMapping();
	}

	/// <summary>
	/// Fills the window with data to process a buy.
	/// </summary>
	/// <param name="entityIn">Entity in.</param>
	/// <param name="shopDataIn">Shop data in.</param>
	/// <param name="shopItemIn">Shop item in.</param>
	/// <param name="targetSlotIndexIn">Target slot index in.</param>
	public void setData_Buy(cEntity entityIn, cShopData shopDataIn, cItem shopItemIn, int targetSlotIndexIn)
	{
		mConfirmType = cWindow_ShopConfirm.CONFIRMTYPE_BUY;
		mRequestedEntity = entityIn;
		mRequestedTargetSlotIndex = targetSlotIndexIn;
		mRequestedShopData = shopDataIn;
		mRequestedItem = shopItemIn;
		// Starts at 1 even when nothing is affordable. The submit check then blocks the buy.
		mRequestedQuantity = 1;
		// The cap is the currency of the player's currently controlled entity divided by the unit
		// buy price, truncated. Example: 250 currency at a unit price of 60 gives 4.
		mCurrentMaxQuantity = (int)(mLinkedPlayer.mCurrentlyControllingEntity.mInventory.mCurrencyCount / cGameChanger.shop_GetBuyPrice(mRequestedItem.mItemData.mShopPrice, 1));
	}

	/// <summary>
	/// Fills the window with data to process a sell.
	/// </summary>
	/// <param name="entityIn">Entity in.</param>
	/// <param name="inventoryItemIn">Inventory item in.</param>
	public void setData_Sell(cEntity entityIn, cItem inventoryItemIn)
	{
		mConfirmType = cWindow_ShopConfirm.CONFIRMTYPE_SELL;
		mRequestedEntity = entityIn;
		// -1 marks that a sell has no destination slot.
		mRequestedTargetSlotIndex = -1;
		mRequestedShopData = null;
		mRequestedItem = inventoryItemIn;
		mRequestedQuantity = 1;
		// The cap is the player's count of items with this data, with equipped copies left out.
		mCurrentMaxQuantity = mLinkedPlayer.mCurrentlyControllingEntity.mInventory.getQuantity_EXCLUDEEQUIPPED(inventoryItemIn.mItemData);
	}

	/// <summary>
	/// Clamps to mCurrentMaxQuantity, else to at least 1; the max check runs first, so when the max
	/// is 0 a raise ends at 0 and a lowering at 1. Example: 5 plus 100 with a max of 42 gives 42.
	/// </summary>
	public void modifyQuantity(int modValIn)
	{
		mRequestedQuantity += modValIn;

		if (mRequestedQuantity > mCurrentMaxQuantity)
		{
			mRequestedQuantity = mCurrentMaxQuantity;
		}
		else if (mRequestedQuantity < 1)
		{
			mRequestedQuantity = 1;
		}

		sync();
	}

	#endregion

	#region Inherited
	/// <summary>
	/// Draws the data set before activation; sync would skip it while the window was inactive.
	/// </summary>
	public override void onActivated()
	{
		sync();
	}
	
	public override void onDeactivated()
	{

	}
	#endregion

	#region Joypad

	/// <summary>
	/// The submit button takes focus when a joypad comes into scope.
	/// </summary>
	public override cGUIButton joypad_GetDefaultButtonFromJoypadComeIntoScope()
	{
		return mButton_Submit;
	}

	private void joypad_SetupMapping()
	{
		joypad_CreateExtension();

		// Up and down from Submit both go to +1, and from Close both go to -1. Left and right link
		// Close and Submit to each other and out to the outer modifier buttons.
		mButton_Submit.joypad_CreateExtension().setU(mButton_ModPlus1).setD(mButton_ModPlus1).setL(mButton_Close).setR(mButton_ModPlus100, mButton_ModPlus10);
		mButton_Close.joypad_CreateExtension().setU(mButton_ModMinus1).setD(mButton_ModMinus1).setL(mButton_ModMinus100, mButton_ModMinus10).setR(mButton_Submit);


		// The ±100 buttons are null-checked here and in sync, while the other buttons are used
		// without a check.
		if (mButton_ModMinus100 != null)
			mButton_ModMinus100.joypad_CreateExtension().setU(mButton_Submit).setD(mButton_Submit).setL(mButton_ModPlus100, mButton_ModPlus10).setR(mButton_ModMinus10);
		mButton_ModMinus10.joypad_CreateExtension().setU(mButton_Close).setD(mButton_Close).setL(mButton_ModMinus100, mButton_ModPlus10).setR(mButton_ModMinus1);
		mButton_ModMinus1.joypad_CreateExtension().setU(mButton_Close).setD(mButton_Close).setL(mButton_ModMinus10).setR(mButton_ModPlus1);


		mButton_ModPlus1.joypad_CreateExtension().setU(mButton_Submit).setD(mButton_Submit).setL(mButton_ModMinus1).setR(mButton_ModPlus10);
		mButton_ModPlus10.joypad_CreateExtension().setU(mButton_Submit).setD(mButton_Submit).setL(mButton_ModPlus1).setR(mButton_ModPlus100, mButton_ModMinus10);
		if (mButton_ModPlus100 != null)
			mButton_ModPlus100.joypad_CreateExtension().setU(mButton_Submit).setD(mButton_Submit).setL(mButton_ModPlus10).setR(mButton_ModMinus100, mButton_ModMinus10);
	}

	#endregion

	/// <summary>
	/// Synchronize this instance.
	/// </summary>
	public void sync()
	{
		// Returns while hidden, so changes made then are drawn later by onActivated.
		if (mIsActive == false)
		{
			return;
		}

		fullyInit();

		if (mConfirmType == cWindow_ShopConfirm.CONFIRMTYPE_BUY)
		{
			// The slot's own count label is cleared because the quantity is shown in
			// mText_Quantity.
			mButton_InvSlot.setFromItem(mRequestedItem);
			mButton_InvSlot.mText_Quantity.text = string.Empty;
			mText_Quantity.text = "x" + mRequestedQuantity;
			// The price is for the whole quantity, computed by cGameChanger and then formatted.
			mText_Price.text = cUtil.longToFormattedString(cGameChanger.shop_GetBuyPrice(mRequestedItem.mItemData.mShopPrice, mRequestedQuantity));

			// Minus buttons grey out at quantity 1, and plus buttons grey out once the quantity
			// reaches the cap. Example: cap 4 and quantity 4 gives a difference of 0, so the plus
			// buttons are greyed.
			mButton_ModMinus1.mImage.color = (mRequestedQuantity > 1) ? cColor.mUnityColor_GUI_White : cColor.mUnityColor_GUI_GreyedOut;
			mButton_ModMinus10.mImage.color = mButton_ModMinus1.mImage.color;

			if (mButton_ModMinus100 != null)
				mButton_ModMinus100.mImage.color = mButton_ModMinus1.mImage.color;

			mButton_ModPlus1.mImage.color = ((mCurrentMaxQuantity - mRequestedQuantity) >= 1) ? cColor.mUnityColor_GUI_White : cColor.mUnityColor_GUI_GreyedOut;
			mButton_ModPlus10.mImage.color = mButton_ModPlus1.mImage.color;

			if (mButton_ModPlus100 != null)
				mButton_ModPlus100.mImage.color = mButton_ModPlus1.mImage.color;
		}
		else if (mConfirmType == cWindow_ShopConfirm.CONFIRMTYPE_SELL)
		{
			// Mirrors the buy branch, but uses the sell price.
			mButton_InvSlot.setFromItem(mRequestedItem);
			mButton_InvSlot.mText_Quantity.text = string.Empty;
			mText_Quantity.text = "x" + mRequestedQuantity;
			mText_Price.text = cUtil.longToFormattedString(cGameChanger.shop_GetSellPrice(mRequestedItem.mItemData.mShopPrice, mRequestedQuantity));

			mButton_ModMinus1.mImage.color = (mRequestedQuantity > 1) ? cColor.mUnityColor_GUI_White : cColor.mUnityColor_GUI_GreyedOut;
			mButton_ModMinus10.mImage.color = mButton_ModMinus1.mImage.color;

			if (mButton_ModMinus100 != null)
				mButton_ModMinus100.mImage.color = mButton_ModMinus1.mImage.color;

			mButton_ModPlus1.mImage.color = ((mCurrentMaxQuantity - mRequestedQuantity) >= 1) ? cColor.mUnityColor_GUI_White : cColor.mUnityColor_GUI_GreyedOut;
			mButton_ModPlus10.mImage.color = mButton_ModPlus1.mImage.color;

			if (mButton_ModPlus100 != null)
				mButton_ModPlus100.mImage.color = mButton_ModPlus1.mImage.color;
		}
	}

	/// <summary>
	/// Returns true for each of this window's buttons and false for any other button.
	/// </summary>
	public override bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
	{
		if (bIn == mButton_Close)
		{
			sfx_PlayGenericBack();
			setActive(false);
			return true;
		}
		else if (bIn == mButton_Submit)
		{
			sfx_PlayGenericClick();
			// The window is closed before the request is sent, for both buy and sell.
			setActive(false);

			if (mConfirmType == cWindow_ShopConfirm.CONFIRMTYPE_BUY)
			{
				// The quantity is checked against 1 and the max computed in setData_Buy, since with a
				// max of 0 the clamp leaves 0 or 1: a shopper short of coins buys nothing.
				if (mRequestedQuantity >= 1 && mRequestedQuantity <= mCurrentMaxQuantity)
				{
					cGameChanger.shop_Request_Confirm_Buy(mRequestedEntity, mRequestedItem, mRequestedQuantity, mRequestedTargetSlotIndex);
				}
			}
			else if (mConfirmType == cWindow_ShopConfirm.CONFIRMTYPE_SELL)
			{
				// A sell forwards the quantity as modifyQuantity left it.
				cGameChanger.shop_Request_Confirm_Sell(mRequestedEntity, mRequestedItem, mRequestedQuantity);
			}

			return true;
		}
		else if (bIn == mButton_ModMinus1)
		{
			// Minus buttons play the back sound and plus buttons play the click sound.
			sfx_PlayGenericBack();
			modifyQuantity(-1);

			return true;
		}
		else if (bIn == mButton_ModMinus10)
		{
			sfx_PlayGenericBack();
			modifyQuantity(-10);

			return true;
		}
		else if (bIn == mButton_ModMinus100)
		{
			sfx_PlayGenericBack();
			modifyQuantity(-100);

			return true;
		}
		else if (bIn == mButton_ModPlus1)
		{
			sfx_PlayGenericClick();
			modifyQuantity(1);

			return true;
		}
		else if (bIn == mButton_ModPlus10)
		{
			sfx_PlayGenericClick();
			modifyQuantity(10);

			return true;
		}
		else if (bIn == mButton_ModPlus100)
		{
			sfx_PlayGenericClick();
			modifyQuantity(100);

			return true;
		}

		return false;
	}
}
