/// <summary>
/// Game-specific equipment slot rules: an item whose equipment slot type is 0 goes only in slot 0,
/// type 1 goes in slots 1 to 4, and any other type fits no slot.
/// </summary>
public class cGameChangerTQ : cGameChanger {
	public cGameChangerTQ() : base() {
		mInstance = this;
	}
	
	override public int equip_FindFreeEquipSlotForEquipment(cItem itemIn, cEntity entityIn) {
		if(itemIn.mItemData.mEquipmentSlot==0) {
			return 0;
		}
		if(itemIn.mItemData.mEquipmentSlot==1) {
			if(entityIn.mPlayerData.mEquipSlot[1].mItem==null) {
				return 1;
			}
			if(entityIn.mPlayerData.mEquipSlot[2].mItem==null) {
				return 2;
			}
			if(entityIn.mPlayerData.mEquipSlot[3].mItem==null) {
				return 3;
			}
			if(entityIn.mPlayerData.mEquipSlot[4].mItem==null) {
				return 4;
			}
			// With all four slots taken, slot 1 is returned so the new item replaces whatever is
			// in it.
			return 1;
		}
		
		// Any equipment slot type other than 0 or 1 has no slot.
		return -1;
	}
	
	override public bool equip_CanEquipItem_SlotOnly(cItem itemIn, int slotIndexIn) {
		if(itemIn.mItemData.mEquipmentSlot==0) {
			return (slotIndexIn==0);
		}
		if(itemIn.mItemData.mEquipmentSlot==1) {
			return (slotIndexIn==1 || slotIndexIn==2 || slotIndexIn==3 || slotIndexIn==4);
		}
		
		return false;
	}
}
