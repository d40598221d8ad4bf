/*
 * Fills the Tourist Quest shop table. loadDatabase first sizes the storage, then creates each shop
 * in turn with cr() and stocks it with addItem, using item references read from DBItemTQ static
 * fields and arrays. One local, s, holds whichever shop was created most recently, so every
 * addItem goes to that shop until the next cr() replaces it. The references are read at the moment
 * each call runs, so DBItemTQ has to be loaded before this method.
 */
using UnityEngine;

/// <summary>
/// Shop Database. Tourist Quest Variant
/// </summary>
public class DBShopTQ : DBShop
{

/// <summary>
/// Only records this object in mInstance. The stock is built later, in loadDatabase, not here.
/// </summary>
public DBShopTQ()
{
	// To make the constructor initializes the instance (`mInstance`) of this Singleton
	mInstance = this;
}


public override void loadDatabase()
{
	// Called before any cr() call, so the storage is in place when the first shop is created.
	setArraySize(27);

	// One handle is reused for every shop. An addItem placed after the wrong cr() line stocks the
	// neighbouring shop instead, and nothing reports it.
	cShopData s;
	// Every shop is created with the default capacity.
	s = cr();
	    // Items are added in the order of these calls. This first shop sells one potion and two
	    // foods.
	    s.addItem(DBItemTQ.rPotionHP_S);
	    s.addItem(DBItemTQ.rFood_Apple);
	    s.addItem(DBItemTQ.rFood_Meat_S);

	s = cr();
	    // Weapon and accessory arrays are indexed right here, while loading. An index past the end
	    // throws IndexOutOfRangeException and a null array throws NullReferenceException, so every
	    // index used in this method has to exist in DBItemTQ at this point.
	    s.addItem(DBItemTQ.rEquip_Weapon_METALIST_Strat_S[0]);
	    s.addItem(DBItemTQ.rEquip_Weapon_PIRATE_Hook_S[0]);
	    s.addItem(DBItemTQ.rEquip_Weapon_NINJA_Shuriken_S[0]);

	s = cr();
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Copper[0]);
	    s.addItem(DBItemTQ.rEquip_Accessory_RatTail[1]);
	    s.addItem(DBItemTQ.rEquip_Accessory_SpiderLeg[0]);
	    s.addItem(DBItemTQ.rEquip_Accessory_BatWing[0]);

	s = cr();
        // Holds the same three items as the first shop, plus rFood_Cheese as a fourth.
        s.addItem(DBItemTQ.rPotionHP_S);
	    s.addItem(DBItemTQ.rFood_Apple);
	    s.addItem(DBItemTQ.rFood_Meat_S);
	    s.addItem(DBItemTQ.rFood_Cheese);

	s = cr();
        s.addItem(DBItemTQ.rEquip_Weapon_WARRIOR_Hammer_S[1]);
        s.addItem(DBItemTQ.rEquip_Weapon_WARRIOR_Hatchet_S[3]);
        s.addItem(DBItemTQ.rEquip_Weapon_ROGUE_DualBlades_S[0]);
        s.addItem(DBItemTQ.rEquip_Weapon_BARD_Lute_S[1]);
        s.addItem(DBItemTQ.rEquip_Weapon_BLACKSMITH_Anvil_S[1]);

	s = cr();
	    s.addItem(DBItemTQ.rEquip_Weapon_MAGE_MageStaff_S[0]);
	    s.addItem(DBItemTQ.rEquip_Weapon_MAGE_Ice_S[2]);
	    s.addItem(DBItemTQ.rEquip_Weapon_CHEF_Spoon_S[0]);
	    s.addItem(DBItemTQ.rEquip_Weapon_NINJA_Kunai_S[2]);
	    s.addItem(DBItemTQ.rEquip_Weapon_NINJA_KusariGama_S[2]);

	s = cr();
        // The potion range grows along the sequence. The first food shop has only rPotionHP_S,
        // this one adds rPotionHP_M, and later shops add rPotionHP_L and then rPotionSpecialMeter.
        s.addItem(DBItemTQ.rPotionHP_S);
        s.addItem(DBItemTQ.rPotionHP_M);
	    s.addItem(DBItemTQ.rFood_Apple);
	    s.addItem(DBItemTQ.rFood_Meat_S);
	    s.addItem(DBItemTQ.rFood_Cheese);

	s = cr();
	    // Takes consecutive slots of the ring arrays: Copper [3] and [4], then Silver [0] to [2].
	    // A later ring shop continues with Silver [3] and [4], then Gold [0] to [2].
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Copper[3]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Copper[4]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Silver[0]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Silver[1]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Silver[2]);

	s = cr();
	    s.addItem(DBItemTQ.rEquip_Accessory_GoblinSkull[3]);
	    s.addItem(DBItemTQ.rEquip_Accessory_CrabClaw[3]);
	    s.addItem(DBItemTQ.rEquip_Accessory_HarpyWing[0]);
	    s.addItem(DBItemTQ.rEquip_Accessory_RabbitFoot[0]);
	    s.addItem(DBItemTQ.rEquip_Accessory_MermaidTail[0]);

	s = cr();
        s.addItem(DBItemTQ.rPotionHP_S);
        s.addItem(DBItemTQ.rPotionHP_M);
        s.addItem(DBItemTQ.rPotionHP_L);
	    s.addItem(DBItemTQ.rFood_Meat_S);
	    s.addItem(DBItemTQ.rFood_Cheese);

	s = cr();
        s.addItem(DBItemTQ.rPotionHP_S);
        s.addItem(DBItemTQ.rPotionHP_M);
        s.addItem(DBItemTQ.rPotionHP_L);
	    s.addItem(DBItemTQ.rFood_Meat_L);
	    s.addItem(DBItemTQ.rFood_Cheese);

	s = cr();
        // Every item in this shop comes from an _M array, and each comes from a different weapon
        // family.
        s.addItem(DBItemTQ.rEquip_Weapon_WARRIOR_Hatchet_M[2]);
        s.addItem(DBItemTQ.rEquip_Weapon_MAGE_Ice_M[1]);
        s.addItem(DBItemTQ.rEquip_Weapon_BARD_Harp_M[3]);
        s.addItem(DBItemTQ.rEquip_Weapon_BLACKSMITH_Ingot_M[0]);
        s.addItem(DBItemTQ.rEquip_Weapon_CHEF_Spoon_M[3]);

	s = cr();
        s.addItem(DBItemTQ.rEquip_Weapon_NINJA_Kunai_M[1]);
        s.addItem(DBItemTQ.rEquip_Weapon_METALIST_Strat_M[2]);
        s.addItem(DBItemTQ.rEquip_Weapon_METALIST_Djenter_M[1]);
        // The one _S weapon sits among _M items. Each entry names its own field and index, so
        // mixing array families in one shop needs nothing extra.
        s.addItem(DBItemTQ.rEquip_Weapon_MERMAID_Trident_S[1]);
        s.addItem(DBItemTQ.rEquip_Weapon_MERMAID_Fish_M[3]);

	s = cr();
        s.addItem(DBItemTQ.rEquip_Weapon_CAT_Yarn_M[1]);
        s.addItem(DBItemTQ.rEquip_Weapon_PIRATE_Cannon_S[2]);
        s.addItem(DBItemTQ.rEquip_Weapon_PIRATE_Sword_M[1]);
        s.addItem(DBItemTQ.rEquip_Weapon_NERD_Controller_S[3]);
        s.addItem(DBItemTQ.rEquip_Weapon_NERD_Phone_M[2]);

	s = cr();
	    // Picks up the ring slots where the earlier ring shop stopped.
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Silver[3]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Silver[4]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Gold[0]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Gold[1]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Ring_Gold[2]);

	s = cr();
	    s.addItem(DBItemTQ.rEquip_Accessory_Bone_Fire[0]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Bone_Fire[2]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Bone_Ice[1]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Bone_Ice[2]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Ghost_Face[1]);

	s = cr();
	    s.addItem(DBItemTQ.rEquip_Accessory_MermaidTail[3]);
	    s.addItem(DBItemTQ.rEquip_Accessory_BloodCharm[0]);
	    s.addItem(DBItemTQ.rEquip_Accessory_SturdyRock[1]);
	    s.addItem(DBItemTQ.rEquip_Accessory_KoboldHeart[0]);
	    s.addItem(DBItemTQ.rEquip_Accessory_FloatingTentacle[0]);

	s = cr();
	    // This shop stocks only two items, the fewest of any shop in the table.
	    s.addItem(DBItemTQ.rEquip_Weapon_WARRIOR_Sword_S[2]);
	    s.addItem(DBItemTQ.rEquip_Weapon_WARRIOR_Hatchet_L[1]);

	s = cr();
        s.addItem(DBItemTQ.rPotionHP_S);
        s.addItem(DBItemTQ.rPotionHP_M);
        s.addItem(DBItemTQ.rPotionHP_L);
        // rPotionSpecialMeter is stocked by this shop and by the last one, and by no other.
        s.addItem(DBItemTQ.rPotionSpecialMeter);
	    s.addItem(DBItemTQ.rFood_Meat_L);

	s = cr();
	    s.addItem(DBItemTQ.rEquip_Accessory_Ghost_Face[4]);
	    s.addItem(DBItemTQ.rEquip_Accessory_BloodCharm[3]);
	    s.addItem(DBItemTQ.rEquip_Accessory_BloodCharm[4]);
	    s.addItem(DBItemTQ.rEquip_Accessory_SturdyRock[3]);
	    s.addItem(DBItemTQ.rEquip_Accessory_SturdyRock[4]);

	s = cr();
	    // Four items, taking two adjacent slots each from two accessory arrays.
	    s.addItem(DBItemTQ.rEquip_Accessory_CrocSkin[3]);
	    s.addItem(DBItemTQ.rEquip_Accessory_CrocSkin[4]);
	    s.addItem(DBItemTQ.rEquip_Accessory_FloatingTentacle[2]);
	    s.addItem(DBItemTQ.rEquip_Accessory_FloatingTentacle[3]);

	s = cr();
	    s.addItem(DBItemTQ.rEquip_Accessory_Golem_Gem[3]);
	    s.addItem(DBItemTQ.rEquip_Accessory_Golem_Gem[4]);
	    s.addItem(DBItemTQ.rEquip_Accessory_LichSkull[1]);
	    s.addItem(DBItemTQ.rEquip_Accessory_LichSkull[2]);
	    s.addItem(DBItemTQ.rEquip_Accessory_FloatingSkull_Brain[0]);

	s = cr();
	    // A mixed weapon shop drawing mostly on _L arrays, each at a single index.
	    s.addItem(DBItemTQ.rEquip_Weapon_WARRIOR_Hatchet_M[4]);
	    s.addItem(DBItemTQ.rEquip_Weapon_ROGUE_Dart_L[2]);
	    s.addItem(DBItemTQ.rEquip_Weapon_MAGE_MageStaff_L[0]);
	    s.addItem(DBItemTQ.rEquip_Weapon_BARD_Lute_L[0]);
	    s.addItem(DBItemTQ.rEquip_Weapon_BLACKSMITH_Hammer_L[2]);

	s = cr();
	    s.addItem(DBItemTQ.rEquip_Weapon_CHEF_Food_M[4]);
	    s.addItem(DBItemTQ.rEquip_Weapon_CHEF_Spoon_L[0]);
	    s.addItem(DBItemTQ.rEquip_Weapon_NINJA_KusariGama_M[4]);
	    s.addItem(DBItemTQ.rEquip_Weapon_NINJA_Shuriken_L[1]);
	    s.addItem(DBItemTQ.rEquip_Weapon_METALIST_Strat_L[0]);

	s = cr();
	    s.addItem(DBItemTQ.rEquip_Weapon_MERMAID_Trident_M[4]);
	    s.addItem(DBItemTQ.rEquip_Weapon_MERMAID_Shell_L[3]);
	    s.addItem(DBItemTQ.rEquip_Weapon_CAT_Yarn_L[2]);
	    s.addItem(DBItemTQ.rEquip_Weapon_PIRATE_Hook_L[0]);
	    s.addItem(DBItemTQ.rEquip_Weapon_NERD_Phone_L[2]);

	s = cr();
        // Same five items in the same order as the earlier shop that first stocks
        // rPotionSpecialMeter.
        s.addItem(DBItemTQ.rPotionHP_S);
        s.addItem(DBItemTQ.rPotionHP_M);
        s.addItem(DBItemTQ.rPotionHP_L);
        s.addItem(DBItemTQ.rPotionSpecialMeter);
	    s.addItem(DBItemTQ.rFood_Meat_L);

	// Logs mTotal once the last shop has been stocked.
	cUtil.log("Databse shop TQ loaded! Total=" + mTotal);
}
}
