/// <summary>
/// Game-specific equipment slot rules: a weapon goes only in the weapon slot, an accessory in any of
/// the four accessory slots, and any other slot type fits no slot.
/// </summary>
public class cGameChangerTQ : cGameChanger {
	public cGameChangerTQ() : base() {
		mInstance = this;
	}
	
	override public int equip_FindFreeEquipSlotForEquipment(cItem itemIn, cEntity entityIn) {
		if(itemIn.mItemData.mEquipmentSlot==cGameSettings.EQUIP_SLOT_WEAPON) {
			return cGameSettings.EQUIP_SLOT_WEAPON;
		}
		if(itemIn.mItemData.mEquipmentSlot==cGameSettings.EQUIP_SLOT_ACCESSORY_1) {
			if(entityIn.mPlayerData.mEquipSlot[cGameSettings.EQUIP_SLOT_ACCESSORY_1].mItem==null) {
				return cGameSettings.EQUIP_SLOT_ACCESSORY_1;
			}
			if(entityIn.mPlayerData.mEquipSlot[cGameSettings.EQUIP_SLOT_ACCESSORY_2].mItem==null) {
				return cGameSettings.EQUIP_SLOT_ACCESSORY_2;
			}
			if(entityIn.mPlayerData.mEquipSlot[cGameSettings.EQUIP_SLOT_ACCESSORY_3].mItem==null) {
				return cGameSettings.EQUIP_SLOT_ACCESSORY_3;
			}
			if(entityIn.mPlayerData.mEquipSlot[cGameSettings.EQUIP_SLOT_ACCESSORY_4].mItem==null) {
				return cGameSettings.EQUIP_SLOT_ACCESSORY_4;
			}
			// With all four slots taken, the first accessory slot is returned so the new item
			// replaces whatever is in it.
			return cGameSettings.EQUIP_SLOT_ACCESSORY_1;
		}
		
		// Any other equipment slot type has no slot.
		return -1;
	}
	
	override public bool equip_CanEquipItem_SlotOnly(cItem itemIn, int slotIndexIn) {
		if(itemIn.mItemData.mEquipmentSlot==cGameSettings.EQUIP_SLOT_WEAPON) {
			return (slotIndexIn==cGameSettings.EQUIP_SLOT_WEAPON);
		}
		if(itemIn.mItemData.mEquipmentSlot==cGameSettings.EQUIP_SLOT_ACCESSORY_1) {
			return (slotIndexIn==cGameSettings.EQUIP_SLOT_ACCESSORY_1 || slotIndexIn==cGameSettings.EQUIP_SLOT_ACCESSORY_2 || slotIndexIn==cGameSettings.EQUIP_SLOT_ACCESSORY_3 || slotIndexIn==cGameSettings.EQUIP_SLOT_ACCESSORY_4);
		}
		
		return false;
	}
}
