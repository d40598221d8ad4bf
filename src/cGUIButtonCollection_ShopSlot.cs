/*
 * Wires up one shop slot: the price text, coin icon and buy button are looked up by child name and
 * skipped if absent, and an item-slot button is built for the item on sale.
 */
using UnityEngine;
using UnityEngine.UI;

	
public class cGUIButtonCollection_ShopSlot
{
	public GameObject mGameObject=null;
	public Image mImage_Coin=null;
	public Image mImage_BuyImage=null;
	public Text mText_Price=null;
	public cGUIButton mBuyButton=null;
	public cGUIButton_InvSlot mShopInvSlotButton=null;
	public cGUIButtonCollection_ShopSlot(GameObject gameObjectIn,cWindow_Shop windowIn,int slotIndexIn)
	{
		mGameObject=gameObjectIn;
		Transform aTransform=gameObjectIn.transform.Find("textPrice");
		if(aTransform)
		{
			mText_Price=aTransform.GetComponent<Text>();
		}
		aTransform=gameObjectIn.transform.Find("coin");
		if(aTransform)
		{
			mImage_Coin=aTransform.GetComponent<Image>();
		}
		aTransform=gameObjectIn.transform.Find("buttonBuy");
		if(aTransform)
		{
			mImage_BuyImage=aTransform.GetComponent<Image>();
			mBuyButton=windowIn.button_CreateFromUIImageTransform(aTransform);
		}
		// Unlike the optional children above, buttonItemSlot must exist, because the new button is
		// used at once to store the slot index and hide its quantity label.
		mShopInvSlotButton=windowIn.button_CreateFromUIImageTransform_AsInvSlot(gameObjectIn.transform.Find("buttonItemSlot"));
		mShopInvSlotButton.mIndexInGUISlot=slotIndexIn;
		mShopInvSlotButton.mText_Quantity.enabled=false;
	}
}
