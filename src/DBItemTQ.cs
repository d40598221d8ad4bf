#if TQ
//DEPENDENCIES: DBItem, all TQ sprite classes

public class DBItemTQ : DBItem {
    public static cItemData rSystemButton_Interact;
    public static cItemData rSystemButton_Inventory;
    public static cItemData rSystemButton_Settings;

    public static cItemData rCoin;

    //          NON-EQUIP         //
    // potion = 1000 + (a)        //
    // food = 1020 + (a)          // 
    //          POTIONS
    //consume
    public static cItemData rPotionHP_S;
    public static cItemData rPotionHP_M;
    public static cItemData rPotionHP_L;

    public static cItemData rPotionMovementSpeed;
    public static cItemData rPotionAttack;
    public static cItemData rPotionSpecialMeter;
    //          FOOD
    public static cItemData rFood_Apple;
    public static cItemData rFood_Orange;
    public static cItemData rFood_Meat_S;
    public static cItemData rFood_Meat_L;
    public static cItemData rFood_Cheese;
    public static cItemData rFood_Carrot;

    //          EQUIPMENT         //


    //ENEMY PROJECTILE DATA //

    public static cItemData rEnemyProjectile_RatSpit;
    public static cItemData rEnemyProjectile_SpiderWeb;
    public static cItemData rEnemyProjectile_BatVenom;
    public static cItemData rEnemyProjectile_LeechGloop;
    public static cItemData rEnemyProjectile_SnakeVenom;
    public static cItemData rEnemyProjectile_SnakeVenomPutrid;
    public static cItemData rEnemyProjectile_BlobGloopG;
    public static cItemData rEnemyProjectile_BlobGloopR;
    public static cItemData rEnemyProjectile_Bubble;
    public static cItemData rEnemyProjectile_CrabHorn;
    public static cItemData rEnemyProjectile_GoblinArrow;
    public static cItemData rEnemyProjectile_GoblinSword;
    public static cItemData rEnemyProjectile_KoboldArrow;
    public static cItemData rEnemyProjectile_KoboldSword;
    public static cItemData rEnemyProjectile_BullAxe;
    public static cItemData rEnemyProjectile_MushroomGloopR;
    public static cItemData rEnemyProjectile_MushroomGloopG;
    public static cItemData rEnemyProjectile_HarpyFeather;
    public static cItemData rEnemyProjectile_BunnyHorn;
    public static cItemData rEnemyProjectile_MermaidShell;
    public static cItemData rEnemyProjectile_Bone;
    public static cItemData rEnemyProjectile_BoneArrow;
    public static cItemData rEnemyProjectile_SkeleSword;
    public static cItemData rEnemyProjectile_SkeleFire;
    public static cItemData rEnemyProjectile_SkeleIce;
    public static cItemData rEnemyProjectile_SkeleWizard;
    public static cItemData rEnemyProjectile_GhostEcto;
    public static cItemData rEnemyProjectile_VampireBlood;
    public static cItemData rEnemyProjectile_Stone;
    public static cItemData rEnemyProjectile_StoneL;
    public static cItemData rEnemyProjectile_ArmouredBeastHorn;
    public static cItemData rEnemyProjectile_Tentacle;
    public static cItemData rEnemyProjectile_TentacleSilver;
    public static cItemData rEnemyProjectile_CrocGoldFang;
    public static cItemData rEnemyProjectile_BanditArrow;
    public static cItemData rEnemyProjectile_BanditDagger;
    public static cItemData rEnemyProjectile_BanditSpell;
    public static cItemData rEnemyProjectile_BanditSpellL;
    public static cItemData rEnemyProjectile_LichBlood;
    public static cItemData rEnemyProjectile_LichBloodL;
    public static cItemData rEnemyProjectile_TeddyFluffS;
    public static cItemData rEnemyProjectile_TeddyFluffL;
    public static cItemData rEnemyProjectile_GiantFang;
    public static cItemData rEnemyProjectile_SkullFire;
    public static cItemData rEnemyProjectile_DemonSpell;
    public static cItemData rEnemyProjectile_DemonSpawnFire;
    public static cItemData rEnemyProjectile_DemonSpawnIce;
    public static cItemData rEnemyProjectile_WyvernSpell;
    public static cItemData rEnemyProjectile_DragonG;
    public static cItemData rEnemyProjectile_DragonR;
    public static cItemData rEnemyProjectile_DragonS;
    public static cItemData rEnemyProjectile_DragonGold;
    public static cItemData rEnemyProjectile_DragonB;
    public static cItemData rEnemyProjectile_ValchistSpell;
    public static cItemData rEnemyProjectile_ValchistSpellK;

    //PLAYER WEAPONS //

    //Items are, in order, 0-4
    public static cItemData[] rEquip_Weapon_WARRIOR_Special;


    public static cItemData[] rEquip_Weapon_WARRIOR_Sword_S;
    public static cItemData[] rEquip_Weapon_WARRIOR_Hammer_S;
    public static cItemData[] rEquip_Weapon_WARRIOR_Hatchet_S;

    public static cItemData[] rEquip_Weapon_WARRIOR_Sword_M;
    public static cItemData[] rEquip_Weapon_WARRIOR_Hammer_M;
    public static cItemData[] rEquip_Weapon_WARRIOR_Hatchet_M;// 30 - 50

    public static cItemData[] rEquip_Weapon_WARRIOR_Sword_L;
    public static cItemData[] rEquip_Weapon_WARRIOR_Hammer_L;
    public static cItemData[] rEquip_Weapon_WARRIOR_Hatchet_L;

    public static cItemData[] rEquip_Weapon_ROGUE_Special;


    public static cItemData[] rEquip_Weapon_ROGUE_Dart_S;
    public static cItemData[] rEquip_Weapon_ROGUE_Dagger_S;
    public static cItemData[] rEquip_Weapon_ROGUE_DualBlades_S;

    public static cItemData[] rEquip_Weapon_ROGUE_Dart_M;
    public static cItemData[] rEquip_Weapon_ROGUE_Dagger_M;
    public static cItemData[] rEquip_Weapon_ROGUE_DualBlades_M; // 30 - 50

    public static cItemData[] rEquip_Weapon_ROGUE_Dart_L;
    public static cItemData[] rEquip_Weapon_ROGUE_Dagger_L;
    public static cItemData[] rEquip_Weapon_ROGUE_DualBlades_L;

    public static cItemData[] rEquip_Weapon_MAGE_Special;


    public static cItemData[] rEquip_Weapon_MAGE_MageStaff_S;
    public static cItemData[] rEquip_Weapon_MAGE_Ice_S;
    public static cItemData[] rEquip_Weapon_MAGE_Fire_S;

    public static cItemData[] rEquip_Weapon_MAGE_MageStaff_M;
    public static cItemData[] rEquip_Weapon_MAGE_Ice_M;
    public static cItemData[] rEquip_Weapon_MAGE_Fire_M; // 30 - 50

    public static cItemData[] rEquip_Weapon_MAGE_MageStaff_L;
    public static cItemData[] rEquip_Weapon_MAGE_Ice_L;
    public static cItemData[] rEquip_Weapon_MAGE_Fire_L;
    public static cItemData[] rEquip_Weapon_BARD_Special;


    public static cItemData[] rEquip_Weapon_BARD_Lute_S;
    public static cItemData[] rEquip_Weapon_BARD_Harp_S;
    public static cItemData[] rEquip_Weapon_BARD_Drum_S;

    public static cItemData[] rEquip_Weapon_BARD_Lute_M;
    public static cItemData[] rEquip_Weapon_BARD_Harp_M;
    public static cItemData[] rEquip_Weapon_BARD_Drum_M; // 30 - 50

    public static cItemData[] rEquip_Weapon_BARD_Lute_L;
    public static cItemData[] rEquip_Weapon_BARD_Harp_L;
    public static cItemData[] rEquip_Weapon_BARD_Drum_L;
    public static cItemData[] rEquip_Weapon_BLACKSMITH_Special;


    public static cItemData[] rEquip_Weapon_BLACKSMITH_Hammer_S;
    public static cItemData[] rEquip_Weapon_BLACKSMITH_Ingot_S;
    public static cItemData[] rEquip_Weapon_BLACKSMITH_Anvil_S;
    public static cItemData[] rEquip_Weapon_BLACKSMITH_Hammer_M;
    public static cItemData[] rEquip_Weapon_BLACKSMITH_Ingot_M;
    public static cItemData[] rEquip_Weapon_BLACKSMITH_Anvil_M;
    public static cItemData[] rEquip_Weapon_BLACKSMITH_Hammer_L;
    public static cItemData[] rEquip_Weapon_BLACKSMITH_Ingot_L;
    public static cItemData[] rEquip_Weapon_BLACKSMITH_Anvil_L;

    public static cItemData[] rEquip_Weapon_CHEF_Special;


    public static cItemData[] rEquip_Weapon_CHEF_Spoon_S;
    public static cItemData[] rEquip_Weapon_CHEF_Pan_S;
    public static cItemData[] rEquip_Weapon_CHEF_Food_S;

    public static cItemData[] rEquip_Weapon_CHEF_Spoon_M;
    public static cItemData[] rEquip_Weapon_CHEF_Pan_M;
    public static cItemData[] rEquip_Weapon_CHEF_Food_M;// 30 - 50

    public static cItemData[] rEquip_Weapon_CHEF_Spoon_L;
    public static cItemData[] rEquip_Weapon_CHEF_Pan_L;
    public static cItemData[] rEquip_Weapon_CHEF_Food_L;

    public static cItemData[] rEquip_Weapon_NINJA_Special;


    public static cItemData[] rEquip_Weapon_NINJA_Shuriken_S;
    public static cItemData[] rEquip_Weapon_NINJA_Kunai_S;
    public static cItemData[] rEquip_Weapon_NINJA_KusariGama_S;

    public static cItemData[] rEquip_Weapon_NINJA_Shuriken_M;
    public static cItemData[] rEquip_Weapon_NINJA_Kunai_M;
    public static cItemData[] rEquip_Weapon_NINJA_KusariGama_M; // 30 - 50

    public static cItemData[] rEquip_Weapon_NINJA_Shuriken_L;
    public static cItemData[] rEquip_Weapon_NINJA_Kunai_L;
    public static cItemData[] rEquip_Weapon_NINJA_KusariGama_L;
    public static cItemData[] rEquip_Weapon_METALIST_Special;


    public static cItemData[] rEquip_Weapon_METALIST_Strat_S;
    public static cItemData[] rEquip_Weapon_METALIST_DjentStick_S;
    public static cItemData[] rEquip_Weapon_METALIST_Djenter_S;

    public static cItemData[] rEquip_Weapon_METALIST_Strat_M;
    public static cItemData[] rEquip_Weapon_METALIST_DjentStick_M;
    public static cItemData[] rEquip_Weapon_METALIST_Djenter_M; // 30 - 50

    public static cItemData[] rEquip_Weapon_METALIST_Strat_L;
    public static cItemData[] rEquip_Weapon_METALIST_DjentStick_L;
    public static cItemData[] rEquip_Weapon_METALIST_Djenter_L;
    public static cItemData[] rEquip_Weapon_MERMAID_Special;


    public static cItemData[] rEquip_Weapon_MERMAID_Shell_S;
    public static cItemData[] rEquip_Weapon_MERMAID_Fish_S;
    public static cItemData[] rEquip_Weapon_MERMAID_Trident_S;

    public static cItemData[] rEquip_Weapon_MERMAID_Shell_M;
    public static cItemData[] rEquip_Weapon_MERMAID_Fish_M;
    public static cItemData[] rEquip_Weapon_MERMAID_Trident_M; // 30 - 50

    public static cItemData[] rEquip_Weapon_MERMAID_Shell_L;
    public static cItemData[] rEquip_Weapon_MERMAID_Fish_L;
    public static cItemData[] rEquip_Weapon_MERMAID_Trident_L;
    public static cItemData[] rEquip_Weapon_CAT_Special;


    public static cItemData[] rEquip_Weapon_CAT_Yarn_S;
    public static cItemData[] rEquip_Weapon_CAT_Mouse_S;
    public static cItemData[] rEquip_Weapon_CAT_Paw_S;

    public static cItemData[] rEquip_Weapon_CAT_Yarn_M;
    public static cItemData[] rEquip_Weapon_CAT_Mouse_M;
    public static cItemData[] rEquip_Weapon_CAT_Paw_M; // 30 - 50

    public static cItemData[] rEquip_Weapon_CAT_Yarn_L;
    public static cItemData[] rEquip_Weapon_CAT_Mouse_L;
    public static cItemData[] rEquip_Weapon_CAT_Paw_L;
    public static cItemData[] rEquip_Weapon_PIRATE_Special;


    public static cItemData[] rEquip_Weapon_PIRATE_Hook_S;
    public static cItemData[] rEquip_Weapon_PIRATE_Sword_S;
    public static cItemData[] rEquip_Weapon_PIRATE_Cannon_S;

    public static cItemData[] rEquip_Weapon_PIRATE_Hook_M;
    public static cItemData[] rEquip_Weapon_PIRATE_Sword_M;
    public static cItemData[] rEquip_Weapon_PIRATE_Cannon_M; // 30 - 50

    public static cItemData[] rEquip_Weapon_PIRATE_Hook_L;
    public static cItemData[] rEquip_Weapon_PIRATE_Sword_L;
    public static cItemData[] rEquip_Weapon_PIRATE_Cannon_L;
    public static cItemData[] rEquip_Weapon_NERD_Special;


    public static cItemData[] rEquip_Weapon_NERD_Phone_S;
    public static cItemData[] rEquip_Weapon_NERD_Comic_S;
    public static cItemData[] rEquip_Weapon_NERD_Controller_S;

    public static cItemData[] rEquip_Weapon_NERD_Phone_M;
    public static cItemData[] rEquip_Weapon_NERD_BodyPillow_M;
    public static cItemData[] rEquip_Weapon_NERD_Controller_M; // 30 - 50

    public static cItemData[] rEquip_Weapon_NERD_Phone_L;
    public static cItemData[] rEquip_Weapon_NERD_Comic_L;
    public static cItemData[] rEquip_Weapon_NERD_Controller_L;





    //PLAYER ACCESSORIES//

    public static cItemData[] rEquip_Accessory_Ring_Copper;
    public static cItemData[] rEquip_Accessory_Ring_Silver;
    public static cItemData[] rEquip_Accessory_Ring_Gold;
    public static cItemData[] rEquip_Accessory_Ring_Gem;
    public static cItemData[] rEquip_Accessory_Ring_Platinum;

    public static cItemData[] rEquip_Accessory_RatTail;
    public static cItemData[] rEquip_Accessory_SpiderLeg;
    public static cItemData[] rEquip_Accessory_BatWing;
    public static cItemData[] rEquip_Accessory_BatWing_Bloody;
    public static cItemData[] rEquip_Accessory_Leech_Egg;
    public static cItemData[] rEquip_Accessory_SnakeEye;
    public static cItemData[] rEquip_Accessory_WolfFang;
    public static cItemData[] rEquip_Accessory_Blob_Slime;
    public static cItemData[] rEquip_Accessory_FishScale;
    public static cItemData[] rEquip_Accessory_CrabClaw;
    public static cItemData[] rEquip_Accessory_GoblinSkull;
    public static cItemData[] rEquip_Accessory_KoboldHeart;
    public static cItemData[] rEquip_Accessory_BullHorn;
    public static cItemData[] rEquip_Accessory_Mushroom;
    public static cItemData[] rEquip_Accessory_Mushroom_Glowing;
    public static cItemData[] rEquip_Accessory_HarpyWing;
    public static cItemData[] rEquip_Accessory_RabbitFoot;
    public static cItemData[] rEquip_Accessory_MermaidTail;
    public static cItemData[] rEquip_Accessory_Bone;
    public static cItemData[] rEquip_Accessory_Bone_Fire;
    public static cItemData[] rEquip_Accessory_Bone_Ice;
    public static cItemData[] rEquip_Accessory_Ghost_Face;
    public static cItemData[] rEquip_Accessory_BloodCharm;
    public static cItemData[] rEquip_Accessory_SturdyRock;
    public static cItemData[] rEquip_Accessory_Golem_Gem;
    public static cItemData[] rEquip_Accessory_FloatingTentacle;
    public static cItemData[] rEquip_Accessory_FloatingTentacle_Silver;
    public static cItemData[] rEquip_Accessory_CrocSkin;
    public static cItemData[] rEquip_Accessory_BanditBandana;
    public static cItemData[] rEquip_Accessory_LichSkull;
    public static cItemData[] rEquip_Accessory_TeddyBear;
    public static cItemData[] rEquip_Accessory_FloatingSkull_Brain;
    public static cItemData[] rEquip_Accessory_DemonFang;
    public static cItemData[] rEquip_Accessory_DragonTooth;
    public static cItemData[] rEquip_Accessory_DragonWing;
    public static cItemData[] rEquip_Accessory_DragonEye;
    public static cItemData[] rEquip_Accessory_Ring_Valchist_Yellow;
    public static cItemData[] rEquip_Accessory_Ring_Valchist_Teal;
    public static cItemData[] rEquip_Accessory_Ring_Valchist_Pink;

    //THRONE

    public static cItemData[] rThrone;



    public cAudioCollection_Item mAudioCollection_Equipment;
    public cAudioCollection_Item mAudioCollection_EnemyProjectile;

    public DBItemTQ() : base() {
        DBItem.mInstance = this;
    }

    public override bool calcDoesStackBasedOnItemBaseType(int itemTypeIn) {
        switch (itemTypeIn) {

            case DBItem.BASETYPE_CONSUMABLE: return true;
            case DBItem.BASETYPE_PROJECTILE: return true;
        }
        return false;
    }

    public override void loadDatabase() {
        DBItem.setArraySize(900);

        cAudioClipGroup GUI_PageTurn = cAudioSFX.sGUI_PageTurn;

        mDefaultAudioCollection = new cAudioCollection_Item(cAudioSFX.sItem_ConsumeGeneric, cAudioSFX.sGUI_PageTurn);
        mAudioCollection_Equipment = new cAudioCollection_Item(cAudioSFX.sItem_Equip, GUI_PageTurn);

        mAudioCollection_EnemyProjectile = new cAudioCollection_Item(cAudioSFXTQ.sWeaponGeneric, null);

        DBItem.cr(ref rSystemButton_Interact, "icon_hand", DBItem.BASETYPE_SYSTEMBUTTON, new cAction(cActionManager.ACTION_SYSTEMBUTTON_INTERACT), 0.5f);
        DBItem.cr(ref rSystemButton_Inventory, "icon_bag", DBItem.BASETYPE_SYSTEMBUTTON, new cAction(cActionManager.ACTION_SYSTEMBUTTON_INVENTORY), 0.5f);
        DBItem.cr(ref rSystemButton_Settings, "icon_cog", DBItem.BASETYPE_SYSTEMBUTTON, new cAction(cActionManager.ACTION_SYSTEMBUTTON_SETTINGS), 0.5f);

    

        DBItem.cr(ref rCoin, "i_coin", DBItem.BASETYPE_CONSUMABLE, null,0.5f);
        //POTIONS


        DBItem.cr(ref rPotionHP_S, "iPotionHP_S", DBItem.BASETYPE_CONSUMABLE, new cAction(cActionManagerTQ.ACTION_ITEM_POTION_HP_S), 3, 50);
        DBItem.cr(ref rPotionHP_M, "iPotionHP_M", DBItem.BASETYPE_CONSUMABLE, new cAction(cActionManagerTQ.ACTION_ITEM_POTION_HP_M), 5, 250);
        DBItem.cr(ref rPotionHP_L, "iPotionHP_L", DBItem.BASETYPE_CONSUMABLE, new cAction(cActionManagerTQ.ACTION_ITEM_POTION_HP_L), 6, 500);


        DBItem.cr(ref rPotionMovementSpeed, "iPotionMovementSpeed", DBItem.BASETYPE_CONSUMABLE, null);
        DBItem.cr(ref rPotionAttack, "iPotionAttack", DBItem.BASETYPE_CONSUMABLE, null);
        DBItem.cr(ref rPotionSpecialMeter, "iPotionSpecialMeter", DBItem.BASETYPE_CONSUMABLE, new cAction(cActionManagerTQ.ACTION_ITEM_POTION_SPECIAL), 200, 20000);

        //FOOD

        DBItem.cr(ref rFood_Apple, "iFood_Apple", DBItem.BASETYPE_CONSUMABLE, new cAction(cActionManagerTQ.ACTION_ITEM_FOOD_APPLE), 2.5f, 6);
        DBItem.cr(ref rFood_Orange, "iFood_Orange", DBItem.BASETYPE_CONSUMABLE, new cAction(cActionManagerTQ.ACTION_ITEM_FOOD_ORANGE), 2.5f, 12);
        DBItem.cr(ref rFood_Meat_S, "iFood_Meat_S", DBItem.BASETYPE_CONSUMABLE, new cAction(cActionManagerTQ.ACTION_ITEM_FOOD_MEAT_S), 3, 40);
        DBItem.cr(ref rFood_Meat_L, "iFood_Meat_L", DBItem.BASETYPE_CONSUMABLE, new cAction(cActionManagerTQ.ACTION_ITEM_FOOD_MEAT_L), 3.5f, 50);
        DBItem.cr(ref rFood_Cheese, "iFood_Cheese", DBItem.BASETYPE_CONSUMABLE, new cAction(cActionManagerTQ.ACTION_ITEM_FOOD_CHEESE), 3, 19);
        DBItem.cr(ref rFood_Carrot, "iFood_Carrot", DBItem.BASETYPE_CONSUMABLE, new cAction(cActionManagerTQ.ACTION_ITEM_FOOD_CARROT), 2.5f, 23);

        //EQUIPMENT   //

        //ENEMY PROJECTILE DATA //
        crEnemyProjectile(ref rEnemyProjectile_RatSpit, "iEnemyProjectile_RatSpit", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_SpiderWeb, "iEnemyProjectile_SpiderWeb", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_BatVenom, "iEnemyProjectile_BatVenom", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_LeechGloop, "iEnemyProjectile_LeechGloop", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_SnakeVenom, "iEnemyProjectile_SnakeVenom", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_SnakeVenomPutrid, "iEnemyProjectile_SnakeVenomPutrid", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_BlobGloopG, "iEnemyProjectile_BlobGloopG", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_BlobGloopR, "iEnemyProjectile_BlobGloopR", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_Bubble, "iEnemyProjectile_Bubble", DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crEnemyProjectile(ref rEnemyProjectile_CrabHorn, "iEnemyProjectile_CrabHorn", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_GoblinArrow, "iEnemyProjectile_GoblinArrow", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_GoblinSword, "iEnemyProjectile_GoblinSword", DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crEnemyProjectile(ref rEnemyProjectile_KoboldArrow, "iEnemyProjectile_KoboldArrow", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_KoboldSword, "iEnemyProjectile_KoboldSword", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_BullAxe, "iEnemyProjectile_BullAxe", DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crEnemyProjectile(ref rEnemyProjectile_MushroomGloopR, "iEnemyProjectile_MushroomGloopR", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_MushroomGloopG, "iEnemyProjectile_MushroomGloopG", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_HarpyFeather, "iEnemyProjectile_HarpyFeather", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_BunnyHorn, "iEnemyProjectile_BunnyHorn", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_MermaidShell, "iEnemyProjectile_MermaidShell", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_Bone, "iEnemyProjectile_Bone", DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crEnemyProjectile(ref rEnemyProjectile_BoneArrow, "iEnemyProjectile_BoneArrow", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_SkeleSword, "iEnemyProjectile_SkeleSword", DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crEnemyProjectile(ref rEnemyProjectile_SkeleFire, "iEnemyProjectile_SkeleFire", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_SkeleIce, "iEnemyProjectile_SkeleIce", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_SkeleWizard, "iEnemyProjectile_SkeleWizard", DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crEnemyProjectile(ref rEnemyProjectile_GhostEcto, "iEnemyProjectile_GhostEcto", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_VampireBlood, "iEnemyProjectile_VampireBlood", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_Stone, "iEnemyProjectile_Stone", DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crEnemyProjectile(ref rEnemyProjectile_StoneL, "iEnemyProjectile_StoneL", DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crEnemyProjectile(ref rEnemyProjectile_ArmouredBeastHorn, "iEnemyProjectile_ArmouredBeastHorn", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_Tentacle, "iEnemyProjectile_Tentacle", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_TentacleSilver, "iEnemyProjectile_TentacleSilver", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_CrocGoldFang, "iEnemyProjectile_CrocGoldFang", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_BanditArrow, "iEnemyProjectile_BanditArrow", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_BanditDagger, "iEnemyProjectile_BanditDagger", DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crEnemyProjectile(ref rEnemyProjectile_BanditSpell, "iEnemyProjectile_BanditSpell", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_BanditSpellL, "iEnemyProjectile_BanditSpellL", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_LichBlood, "iEnemyProjectile_LichBlood", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_LichBloodL, "iEnemyProjectile_LichBloodL", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_TeddyFluffS, "iEnemyProjectile_TeddyFluffS", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_TeddyFluffL, "iEnemyProjectile_TeddyFluffL", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_GiantFang, "iEnemyProjectile_GiantFang", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_SkullFire, "iEnemyProjectile_SkullFire", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_DemonSpell, "iEnemyProjectile_DemonSpell", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_DemonSpawnFire, "iEnemyProjectile_DemonSpawnFire", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_DemonSpawnIce, "iEnemyProjectile_DemonSpawnIce", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_WyvernSpell, "iEnemyProjectile_WyvernSpell", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_DragonG, "iEnemyProjectile_DragonG", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_DragonR, "iEnemyProjectile_DragonR", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_DragonS, "iEnemyProjectile_DragonS", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_DragonGold, "iEnemyProjectile_DragonGold", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_DragonB, "iEnemyProjectile_DragonB", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_ValchistSpell, "iEnemyProjectile_ValchistSpell", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);
        crEnemyProjectile(ref rEnemyProjectile_ValchistSpellK, "iEnemyProjectile_ValchistSpellK", DBItem.PROJECTILE_FLYTYPE_STRAIGHT);

        cSkillData theSkill;

        //WEAPONS

        theSkill = DBSkillTQ.rWarrior;

        crSpecial(ref rEquip_Weapon_WARRIOR_Special, theSkill, "iEquip_Weapon_WARRIOR_Special_0", 10, 0.3f,null,DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_WARRIOR_Sword_S, theSkill, "iEquip_Weapon_WARRIOR_Sword_S", 5, 0.35f);
        crWeapArray(ref rEquip_Weapon_WARRIOR_Hammer_S, theSkill, "iEquip_Weapon_WARRIOR_Hammer_S", 10, 0.4f, new cAudioCollection_Item(cAudioSFXTQ.sWarriorHammer, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_WARRIOR_Hatchet_S, theSkill, "iEquip_Weapon_WARRIOR_Hatchet_S", 20, 0.43f,null, DBItem.PROJECTILE_FLYTYPE_ROTATE);

        crWeapArray(ref rEquip_Weapon_WARRIOR_Sword_M, theSkill, "iEquip_Weapon_WARRIOR_Sword_M", 30, 0.35f);
        crWeapArray(ref rEquip_Weapon_WARRIOR_Hammer_M, theSkill, "iEquip_Weapon_WARRIOR_Hammer_M", 40, 0.42f, new cAudioCollection_Item(cAudioSFXTQ.sWarriorHammer, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_WARRIOR_Hatchet_M, theSkill, "iEquip_Weapon_WARRIOR_Hatchet_M", 50, 0.4f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);// 30 - 50

        crWeapArray(ref rEquip_Weapon_WARRIOR_Sword_L, theSkill, "iEquip_Weapon_WARRIOR_Sword_L", 60, 0.36f);
        crWeapArray(ref rEquip_Weapon_WARRIOR_Hammer_L, theSkill, "iEquip_Weapon_WARRIOR_Hammer_L", 70, 0.45f, new cAudioCollection_Item(cAudioSFXTQ.sWarriorHammer, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_WARRIOR_Hatchet_L, theSkill, "iEquip_Weapon_WARRIOR_Hatchet_L", 80, 0.4f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);

        theSkill = DBSkillTQ.rRogue;

        crSpecial(ref rEquip_Weapon_ROGUE_Special, theSkill, "iEquip_Weapon_ROGUE_Special_0", 10, 0.3f);
        crWeapArray(ref rEquip_Weapon_ROGUE_Dart_S, theSkill, "iEquip_Weapon_ROGUE_Dart_S", 5, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sRogueDart, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_ROGUE_Dagger_S, theSkill, "iEquip_Weapon_ROGUE_Dagger_S", 10, 0.3f);
        crWeapArray(ref rEquip_Weapon_ROGUE_DualBlades_S, theSkill, "iEquip_Weapon_ROGUE_DualBlades_S", 20, 0.3f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);

        crWeapArray(ref rEquip_Weapon_ROGUE_Dart_M, theSkill, "iEquip_Weapon_ROGUE_Dart_M", 30, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sRogueDart, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_ROGUE_Dagger_M, theSkill, "iEquip_Weapon_ROGUE_Dagger_M", 40, 0.3f);
        crWeapArray(ref rEquip_Weapon_ROGUE_DualBlades_M, theSkill, "iEquip_Weapon_ROGUE_DualBlades_M", 50, 0.3f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW); // 30 - 50

        crWeapArray(ref rEquip_Weapon_ROGUE_Dart_L, theSkill, "iEquip_Weapon_ROGUE_Dart_L", 60, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sRogueDart, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_ROGUE_Dagger_L, theSkill, "iEquip_Weapon_ROGUE_Dagger_L", 70, 0.3f);
        crWeapArray(ref rEquip_Weapon_ROGUE_DualBlades_L, theSkill, "iEquip_Weapon_ROGUE_DualBlades_L", 80, 0.3f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);

        theSkill = DBSkillTQ.rMage;

        crSpecial(ref rEquip_Weapon_MAGE_Special, theSkill, "iEquip_Weapon_MAGE_Special_0", 10, 0.3f);
        crWeapArray(ref rEquip_Weapon_MAGE_MageStaff_S, theSkill, "iEquip_Weapon_MAGE_MageStaff_S", 5, 0.33f, new cAudioCollection_Item(cAudioSFXTQ.sMageStaff, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_MAGE_Ice_S, theSkill, "iEquip_Weapon_MAGE_Ice_S", 10, 0.37f, new cAudioCollection_Item(cAudioSFXTQ.sMageIce, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_MAGE_Fire_S, theSkill, "iEquip_Weapon_MAGE_Fire_S", 20, 0.28f, new cAudioCollection_Item(cAudioSFXTQ.sMageFire, GUI_PageTurn));

        crWeapArray(ref rEquip_Weapon_MAGE_MageStaff_M, theSkill, "iEquip_Weapon_MAGE_MageStaff_M", 30, 0.34f, new cAudioCollection_Item(cAudioSFXTQ.sMageStaff, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_MAGE_Ice_M, theSkill, "iEquip_Weapon_MAGE_Ice_M", 40, 0.34f, new cAudioCollection_Item(cAudioSFXTQ.sMageIce, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_MAGE_Fire_M, theSkill, "iEquip_Weapon_MAGE_Fire_M", 50, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sMageFire, GUI_PageTurn)); // 30 - 50

        crWeapArray(ref rEquip_Weapon_MAGE_MageStaff_L, theSkill, "iEquip_Weapon_MAGE_MageStaff_L", 60, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sMageStaff, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_MAGE_Ice_L, theSkill, "iEquip_Weapon_MAGE_Ice_L", 70, 0.36f, new cAudioCollection_Item(cAudioSFXTQ.sMageIce, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_MAGE_Fire_L, theSkill, "iEquip_Weapon_MAGE_Fire_L", 80, 0.26f, new cAudioCollection_Item(cAudioSFXTQ.sMageFire, GUI_PageTurn));


        theSkill = DBSkillTQ.rBard;

        crSpecial(ref rEquip_Weapon_BARD_Special, theSkill, "iEquip_Weapon_BARD_Special_0", 10, 0.3f,null,DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_BARD_Lute_S, theSkill, "iEquip_Weapon_BARD_Lute_S", 5, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sBardLute, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_BARD_Harp_S, theSkill, "iEquip_Weapon_BARD_Harp_S", 10, 0.26f, new cAudioCollection_Item(cAudioSFXTQ.sBardHarp, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_BARD_Drum_S, theSkill, "iEquip_Weapon_BARD_Drum_S", 20, 0.4f, new cAudioCollection_Item(cAudioSFXTQ.sBardDrum, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);

        crWeapArray(ref rEquip_Weapon_BARD_Lute_M, theSkill, "iEquip_Weapon_BARD_Lute_M", 30, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sBardLute, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_BARD_Harp_M, theSkill, "iEquip_Weapon_BARD_Harp_M", 40, 0.24f, new cAudioCollection_Item(cAudioSFXTQ.sBardHarp, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_BARD_Drum_M, theSkill, "iEquip_Weapon_BARD_Drum_M", 50, 0.4f, new cAudioCollection_Item(cAudioSFXTQ.sBardDrum, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);// 30 - 50

        crWeapArray(ref rEquip_Weapon_BARD_Lute_L, theSkill, "iEquip_Weapon_BARD_Lute_L", 60, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sBardLute, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_BARD_Harp_L, theSkill, "iEquip_Weapon_BARD_Harp_L", 70, 0.22f, new cAudioCollection_Item(cAudioSFXTQ.sBardHarp, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_BARD_Drum_L, theSkill, "iEquip_Weapon_BARD_Drum_L", 80, 0.43f, new cAudioCollection_Item(cAudioSFXTQ.sBardDrum, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);


        theSkill = DBSkillTQ.rBlacksmith;

        crSpecial(ref rEquip_Weapon_BLACKSMITH_Special, theSkill, "iEquip_Weapon_BLACKSMITH_Special_0", 10, 0.3f,null,DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_BLACKSMITH_Hammer_S, theSkill, "iEquip_Weapon_BLACKSMITH_Hammer_S", 10, 0.4f, new cAudioCollection_Item(cAudioSFXTQ.sBlacksmithHmmer, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_BLACKSMITH_Ingot_S, theSkill, "iEquip_Weapon_BLACKSMITH_Ingot_S", 10, 0.42f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_BLACKSMITH_Anvil_S, theSkill, "iEquip_Weapon_BLACKSMITH_Anvil_S", 10, 0.37f,null,DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_BLACKSMITH_Hammer_M, theSkill, "iEquip_Weapon_BLACKSMITH_Hammer_M", 10, 0.4f, new cAudioCollection_Item(cAudioSFXTQ.sBlacksmithHmmer, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_BLACKSMITH_Ingot_M, theSkill, "iEquip_Weapon_BLACKSMITH_Ingot_M", 10, 0.3f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_BLACKSMITH_Anvil_M, theSkill, "iEquip_Weapon_BLACKSMITH_Anvil_M", 10, 0.5f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_BLACKSMITH_Hammer_L, theSkill, "iEquip_Weapon_BLACKSMITH_Hammer_L", 10, 0.29f, new cAudioCollection_Item(cAudioSFXTQ.sBlacksmithHmmer, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_BLACKSMITH_Ingot_L, theSkill, "iEquip_Weapon_BLACKSMITH_Ingot_L", 10, 0.33f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_BLACKSMITH_Anvil_L, theSkill, "iEquip_Weapon_BLACKSMITH_Anvil_L", 10, 0.36f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);

        theSkill = DBSkillTQ.rChef;

        crSpecial(ref rEquip_Weapon_CHEF_Special, theSkill, "iEquip_Weapon_CHEF_Special_0", 10, 0.3f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_CHEF_Spoon_S, theSkill, "iEquip_Weapon_CHEF_Spoon_S", 5, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sChefSpoon, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_CHEF_Pan_S, theSkill, "iEquip_Weapon_CHEF_Pan_S", 10, 0.4f, new cAudioCollection_Item(cAudioSFXTQ.sChefPan, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_CHEF_Food_S, theSkill, "iEquip_Weapon_CHEF_Food_S", 20, 0.24f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);

        crWeapArray(ref rEquip_Weapon_CHEF_Spoon_M, theSkill, "iEquip_Weapon_CHEF_Spoon_M", 30, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sChefSpoon, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_CHEF_Pan_M, theSkill, "iEquip_Weapon_CHEF_Pan_M", 40, 0.42f, new cAudioCollection_Item(cAudioSFXTQ.sChefPan, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_CHEF_Food_M, theSkill, "iEquip_Weapon_CHEF_Food_M", 50, 0.26f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);// 30 - 50

        crWeapArray(ref rEquip_Weapon_CHEF_Spoon_L, theSkill, "iEquip_Weapon_CHEF_Spoon_L", 60, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sChefSpoon, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_CHEF_Pan_L, theSkill, "iEquip_Weapon_CHEF_Pan_L", 70, 0.41f, new cAudioCollection_Item(cAudioSFXTQ.sChefPan, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_CHEF_Food_L, theSkill, "iEquip_Weapon_CHEF_Food_L", 80, 0.24f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);

        theSkill = DBSkillTQ.rNinja;

        crSpecial(ref rEquip_Weapon_NINJA_Special, theSkill, "iEquip_Weapon_NINJA_Special_0", 10, 0.3f,null,DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_NINJA_Shuriken_S, theSkill, "iEquip_Weapon_NINJA_Shuriken_S", 5, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sNinjaShuriken, GUI_PageTurn),DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_NINJA_Kunai_S, theSkill, "iEquip_Weapon_NINJA_Kunai_S", 10, 0.25f, new cAudioCollection_Item(cAudioSFXTQ.sNinjaKunai, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_NINJA_KusariGama_S, theSkill, "iEquip_Weapon_NINJA_KusariGama_S", 20, 0.29f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);

        crWeapArray(ref rEquip_Weapon_NINJA_Shuriken_M, theSkill, "iEquip_Weapon_NINJA_Shuriken_M", 30, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sNinjaShuriken, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_NINJA_Kunai_M, theSkill, "iEquip_Weapon_NINJA_Kunai_M", 40, 0.26f, new cAudioCollection_Item(cAudioSFXTQ.sNinjaKunai, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_NINJA_KusariGama_M, theSkill, "iEquip_Weapon_NINJA_KusariGama_M", 50, 0.28f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);// 30 - 50

        crWeapArray(ref rEquip_Weapon_NINJA_Shuriken_L, theSkill, "iEquip_Weapon_NINJA_Shuriken_L", 60, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sNinjaShuriken, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_NINJA_Kunai_L, theSkill, "iEquip_Weapon_NINJA_Kunai_L", 70, 0.25f, new cAudioCollection_Item(cAudioSFXTQ.sNinjaKunai, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_NINJA_KusariGama_L, theSkill, "iEquip_Weapon_NINJA_KusariGama_L", 80, 0.25f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);

        theSkill = DBSkillTQ.rMetalist;

        crSpecial(ref rEquip_Weapon_METALIST_Special, theSkill, "iEquip_Weapon_METALIST_Special_0", 10, 0.3f);
        crWeapArray(ref rEquip_Weapon_METALIST_Strat_S, theSkill, "iEquip_Weapon_METALIST_Strat_S", 5, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sGuitar, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_METALIST_DjentStick_S, theSkill, "iEquip_Weapon_METALIST_DjentStick_S", 10, 0.26f, new cAudioCollection_Item(cAudioSFXTQ.sGuitarChug, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_METALIST_Djenter_S, theSkill, "iEquip_Weapon_METALIST_Djenter_S", 20, 0.4f, new cAudioCollection_Item(cAudioSFXTQ.sGuitarChug, GUI_PageTurn));

        crWeapArray(ref rEquip_Weapon_METALIST_Strat_M, theSkill, "iEquip_Weapon_METALIST_Strat_M", 30, 0.35f, new cAudioCollection_Item(cAudioSFXTQ.sGuitar, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_METALIST_DjentStick_M, theSkill, "iEquip_Weapon_METALIST_DjentStick_M", 40, 0.28f, new cAudioCollection_Item(cAudioSFXTQ.sGuitarChug, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_METALIST_Djenter_M, theSkill, "iEquip_Weapon_METALIST_Djenter_M", 50, 0.34f, new cAudioCollection_Item(cAudioSFXTQ.sGuitarChug, GUI_PageTurn));// 30 - 50

        crWeapArray(ref rEquip_Weapon_METALIST_Strat_L, theSkill, "iEquip_Weapon_METALIST_Strat_L", 60, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sGuitar, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_METALIST_DjentStick_L, theSkill, "iEquip_Weapon_METALIST_DjentStick_L", 70, 0.34f, new cAudioCollection_Item(cAudioSFXTQ.sGuitarChug, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_METALIST_Djenter_L, theSkill, "iEquip_Weapon_METALIST_Djenter_L", 80, 0.26f, new cAudioCollection_Item(cAudioSFXTQ.sGuitarChug, GUI_PageTurn));

        theSkill = DBSkillTQ.rMermaid;

        crSpecial(ref rEquip_Weapon_MERMAID_Special, theSkill, "iEquip_Weapon_MERMAID_Special_0", 10, 0.3f);
        crWeapArray(ref rEquip_Weapon_MERMAID_Shell_S, theSkill, "iEquip_Weapon_MERMAID_Shell_S", 5, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sMermaid, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_MERMAID_Fish_S, theSkill, "iEquip_Weapon_MERMAID_Fish_S", 10, 0.23f, new cAudioCollection_Item(cAudioSFXTQ.sMermaidShell, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_MERMAID_Trident_S, theSkill, "iEquip_Weapon_MERMAID_Trident_S", 20, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sMermaid, GUI_PageTurn));

        crWeapArray(ref rEquip_Weapon_MERMAID_Shell_M, theSkill, "iEquip_Weapon_MERMAID_Shell_M", 30, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sMermaid, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_MERMAID_Fish_M, theSkill, "iEquip_Weapon_MERMAID_Fish_M", 40, 0.28f, new cAudioCollection_Item(cAudioSFXTQ.sMermaidShell, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_MERMAID_Trident_M, theSkill, "iEquip_Weapon_MERMAID_Trident_M", 50, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sMermaid, GUI_PageTurn)); // 30 - 50

        crWeapArray(ref rEquip_Weapon_MERMAID_Shell_L, theSkill, "iEquip_Weapon_MERMAID_Shell_L", 60, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sMermaid, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_MERMAID_Fish_L, theSkill, "iEquip_Weapon_MERMAID_Fish_L", 70, 0.25f, new cAudioCollection_Item(cAudioSFXTQ.sMermaidShell, GUI_PageTurn),DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_MERMAID_Trident_L, theSkill, "iEquip_Weapon_MERMAID_Trident_L", 80, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sMermaid, GUI_PageTurn));

        theSkill = DBSkillTQ.rCat;

        crSpecial(ref rEquip_Weapon_CAT_Special, theSkill, "iEquip_Weapon_CAT_Special_0", 10, 0.3f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_CAT_Yarn_S, theSkill, "iEquip_Weapon_CAT_Yarn_S", 5, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sCat, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_CAT_Mouse_S, theSkill, "iEquip_Weapon_CAT_Mouse_S", 10, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sCat, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_CAT_Paw_S, theSkill, "iEquip_Weapon_CAT_Paw_S", 20, 0.35f, new cAudioCollection_Item(cAudioSFXTQ.sCat, GUI_PageTurn));

        crWeapArray(ref rEquip_Weapon_CAT_Yarn_M, theSkill, "iEquip_Weapon_CAT_Yarn_M", 30, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sCat, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_CAT_Mouse_M, theSkill, "iEquip_Weapon_CAT_Mouse_M", 40, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sCat, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_CAT_Paw_M, theSkill, "iEquip_Weapon_CAT_Paw_M", 50, 0.36f, new cAudioCollection_Item(cAudioSFXTQ.sCat, GUI_PageTurn)); // 30 - 50

        crWeapArray(ref rEquip_Weapon_CAT_Yarn_L, theSkill, "iEquip_Weapon_CAT_Yarn_L", 60, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sCat, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_CAT_Mouse_L, theSkill, "iEquip_Weapon_CAT_Mouse_L", 70, 0.2f, new cAudioCollection_Item(cAudioSFXTQ.sCat, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_CAT_Paw_L, theSkill, "iEquip_Weapon_CAT_Paw_L", 80, 0.35f, new cAudioCollection_Item(cAudioSFXTQ.sCat, GUI_PageTurn));

        theSkill = DBSkillTQ.rPirate;

        crSpecial(ref rEquip_Weapon_PIRATE_Special, theSkill, "iEquip_Weapon_PIRATE_Special_0", 10, 0.3f,null, DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_PIRATE_Hook_S, theSkill, "iEquip_Weapon_PIRATE_Hook_S", 5, 0.28f, new cAudioCollection_Item(cAudioSFXTQ.sPirate, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_PIRATE_Sword_S, theSkill, "iEquip_Weapon_PIRATE_Sword_S", 10, 0.30f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_PIRATE_Cannon_S, theSkill, "iEquip_Weapon_PIRATE_Cannon_S", 20, 0.5f, new cAudioCollection_Item(cAudioSFXTQ.sPirateCanon, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);

        crWeapArray(ref rEquip_Weapon_PIRATE_Hook_M, theSkill, "iEquip_Weapon_PIRATE_Hook_M", 30, 0.27f, new cAudioCollection_Item(cAudioSFXTQ.sPirate, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_PIRATE_Sword_M, theSkill, "iEquip_Weapon_PIRATE_Sword_M", 40, 0.30f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_PIRATE_Cannon_M, theSkill, "iEquip_Weapon_PIRATE_Cannon_M", 50, 0.46f, new cAudioCollection_Item(cAudioSFXTQ.sPirateCanon, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);// 30 - 50

        crWeapArray(ref rEquip_Weapon_PIRATE_Hook_L, theSkill, "iEquip_Weapon_PIRATE_Hook_L", 60, 0.26f, new cAudioCollection_Item(cAudioSFXTQ.sPirate, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_PIRATE_Sword_L, theSkill, "iEquip_Weapon_PIRATE_Sword_L", 70, 0.30f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW);
        crWeapArray(ref rEquip_Weapon_PIRATE_Cannon_L, theSkill, "iEquip_Weapon_PIRATE_Cannon_L", 80, 0.38f, new cAudioCollection_Item(cAudioSFXTQ.sPirateCanon, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);

        theSkill = DBSkillTQ.rNerd;

        crSpecial(ref rEquip_Weapon_NERD_Special, theSkill, "iEquip_Weapon_NERD_Special_0", 10, 0.3f);
        crWeapArray(ref rEquip_Weapon_NERD_Phone_S, theSkill, "iEquip_Weapon_NERD_Phone_S", 5, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sNerdPhone, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_NERD_Comic_S, theSkill, "iEquip_Weapon_NERD_Comic_S", 10, 0.4f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_NERD_Controller_S, theSkill, "iEquip_Weapon_NERD_Controller_S", 20, 0.3f, new cAudioCollection_Item(cAudioSFXTQ.sNerdController, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);

        crWeapArray(ref rEquip_Weapon_NERD_Phone_M, theSkill, "iEquip_Weapon_NERD_Phone_M", 30, 0.27f, new cAudioCollection_Item(cAudioSFXTQ.sNerdPhone, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_NERD_BodyPillow_M, theSkill, "iEquip_Weapon_NERD_BodyPillow_M", 40, 0.4f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_NERD_Controller_M, theSkill, "iEquip_Weapon_NERD_Controller_M", 50, 0.26f, new cAudioCollection_Item(cAudioSFXTQ.sNerdController, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);// 30 - 50

        crWeapArray(ref rEquip_Weapon_NERD_Phone_L, theSkill, "iEquip_Weapon_NERD_Phone_L", 60, 0.33f, new cAudioCollection_Item(cAudioSFXTQ.sNerdPhone, GUI_PageTurn));
        crWeapArray(ref rEquip_Weapon_NERD_Comic_L, theSkill, "iEquip_Weapon_NERD_Comic_L", 70, 0.4f, null, DBItem.PROJECTILE_FLYTYPE_ROTATE);
        crWeapArray(ref rEquip_Weapon_NERD_Controller_L, theSkill, "iEquip_Weapon_NERD_Controller_L", 80, 0.27f, new cAudioCollection_Item(cAudioSFXTQ.sNerdController, GUI_PageTurn), DBItem.PROJECTILE_FLYTYPE_ROTATE);



        //ACCESSORIES

        crAccessoryArray(ref rEquip_Accessory_Ring_Copper, "iEquip_Accessory_Ring_Copper", 10, 1, 0, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_Ring_Silver, "iEquip_Accessory_Ring_Silver", 20, 0, 1, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_Ring_Gold, "iEquip_Accessory_Ring_Gold", 40, 1, 1, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_Ring_Gem, "iEquip_Accessory_Ring_Gem", 60, 0, 1, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_Ring_Platinum, "iEquip_Accessory_Ring_Platinum", 80, 0, 0, 1, 1);

        crAccessoryArray(ref rEquip_Accessory_RatTail, "iEquip_Accessory_RatTail", 4, 0, 1, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_SpiderLeg, "iEquip_Accessory_SpiderLeg", 6, 0, 1, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_BatWing, "iEquip_Accessory_BatWing", 8, 1, 0, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_BatWing_Bloody, "iEquip_Accessory_BatWing_Bloody", 9, 1, 1, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_Leech_Egg, "iEquip_Accessory_Leech_Egg", 11, 0, 0, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_SnakeEye, "iEquip_Accessory_SnakeEye", 13, 1, 0, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_WolfFang, "iEquip_Accessory_WolfFang", 15, 1, 0, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_Blob_Slime, "iEquip_Accessory_Blob_Slime", 12, 0, 0, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_FishScale, "iEquip_Accessory_FishScale", 19, 1, 0, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_CrabClaw, "iEquip_Accessory_CrabClaw", 17, 1, 1, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_GoblinSkull, "iEquip_Accessory_GoblinSkull", 20, 1, 0, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_KoboldHeart, "iEquip_Accessory_KoboldHeart", 52, 1, 0, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_BullHorn, "iEquip_Accessory_BullHorn", 32, 0, 1, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_Mushroom, "iEquip_Accessory_Mushroom", 23, 0, 1, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_Mushroom_Glowing, "iEquip_Accessory_Mushroom_Glowing", 30, 1, 0, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_HarpyWing, "iEquip_Accessory_HarpyWing", 35, 0, 1, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_RabbitFoot, "iEquip_Accessory_RabbitFoot", 30, 0, 0, 1, 1);
        crAccessoryArray(ref rEquip_Accessory_MermaidTail, "iEquip_Accessory_MermaidTail", 42, 0, 1, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_Bone, "iEquip_Accessory_Bone", 35, 0, 1, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_Bone_Fire, "iEquip_Accessory_Bone_Fire", 50, 1, 0, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_Bone_Ice, "iEquip_Accessory_Bone_Ice", 50, 0, 1, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_Ghost_Face, "iEquip_Accessory_Ghost_Face", 56, 0, 0, 1, 1);
        crAccessoryArray(ref rEquip_Accessory_BloodCharm, "iEquip_Accessory_BloodCharm", 70, 1, 0, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_SturdyRock, "iEquip_Accessory_SturdyRock", 62, 0, 1, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_Golem_Gem, "iEquip_Accessory_Golem_Gem", 68, 0, 1, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_FloatingTentacle, "iEquip_Accessory_FloatingTentacle", 65, 0, 1, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_FloatingTentacle_Silver, "iEquip_Accessory_FloatingTentacle_Silver", 72, 1, 0, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_CrocSkin, "iEquip_Accessory_CrocSkin", 51, 1, 1, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_BanditBandana, "iEquip_Accessory_BanditBandana", 34, 0, 1, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_LichSkull, "iEquip_Accessory_LichSkull", 75, 1, 0, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_TeddyBear, "iEquip_Accessory_TeddyBear", 81, 0, 1, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_FloatingSkull_Brain, "iEquip_Accessory_FloatingSkull_Brain", 84, 1, 1, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_DemonFang, "iEquip_Accessory_DemonFang", 87, 1, 0, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_DragonTooth, "iEquip_Accessory_DragonTooth", 92, 1, 0, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_DragonWing, "iEquip_Accessory_DragonWing", 95, 1, 0, 1, 0);
        crAccessoryArray(ref rEquip_Accessory_DragonEye, "iEquip_Accessory_DragonEye", 98, 0, 1, 0, 1);

        crAccessoryArray(ref rEquip_Accessory_Ring_Valchist_Yellow, "iEquip_Accessory_Ring_Valchist_Yellow", 140, 1, 1, 0, 0);
        crAccessoryArray(ref rEquip_Accessory_Ring_Valchist_Teal, "iEquip_Accessory_Ring_Valchist_Teal", 140, 1, 0, 0, 1);
        crAccessoryArray(ref rEquip_Accessory_Ring_Valchist_Pink, "iEquip_Accessory_Ring_Valchist_Pink", 140, 0, 1, 0, 1);

        crAccessoryArray(ref rThrone, "iEquip_Throne", 500, 1, 0, 0, 1);



        cUtil.log("Databse item TQ loaded! Total=" + mTotal);

        mCurrencyItemData = rCoin;
        mDefaultCombatProjectile = rEnemyProjectile_RatSpit;
        mDefaultCombatProjectile_MapObject = rEnemyProjectile_BanditArrow;



    }

  
    public void crEnemyProjectile(ref cItemData itemDataIn, string spriteNameIn, int projectileFlyType, cAction onUseActionIn = null) {
        DBItem.cr(ref itemDataIn, spriteNameIn, DBItem.BASETYPE_PROJECTILE, onUseActionIn, 0.5f, 0, mAudioCollection_EnemyProjectile);
        itemDataIn.mProjectile_FlyType = projectileFlyType;
    }

    public void crSpecial(ref cItemData[] itemDataIn, cSkillData classIn, string spriteNameIn, int attackIn, float cooldownMSIn, cAudioCollection_Item audioCollectionIn = null, int projectileFlyTypeIn = 0) {
        itemDataIn = new cItemData[cGameSettings.PLAYER_EQUIP_SPECIALPOWER_TIERS];

        for (int i = 0; i < cGameSettings.PLAYER_EQUIP_SPECIALPOWER_TIERS; ++i) {
            crWeap(ref itemDataIn[i], classIn, spriteNameIn + i, i, attackIn, cooldownMSIn,audioCollectionIn,projectileFlyTypeIn);
        }
    }

    public void crWeapArray(ref cItemData[] itemDataIn, cSkillData classIn, string spriteNameIn, int levelIn, float cooldownMSIn, cAudioCollection_Item audioCollectionIn = null, int projectileFlyTypeIn = 0, cAction onUseActionIn = null) {
        itemDataIn = new cItemData[cGameSettings.PLAYER_EQUIP_RANK_TIERS];

        float atk = 10;

        for (int i = 0; i < cGameSettings.PLAYER_EQUIP_RANK_TIERS; ++i) {

            atk = cGameSettings.ITEM_PLAYERWEAPON_BASEATTACK;
            atk += levelIn * cGameSettings.ITEM_PLAYERWEAPON_ATTACKLEVELMULT;
            atk *= 1f + (i * cGameSettings.ITEM_PLAYERWEAPON_ATTACKRANKMULT);

            crWeap(ref itemDataIn[i], classIn, spriteNameIn, i, atk, cooldownMSIn, audioCollectionIn,projectileFlyTypeIn,onUseActionIn);
        }
    }

    public void crWeap(ref cItemData itemDataIn, cSkillData skillIn, string spriteNameIn, int rankIn, float attackIn, float cooldownMSIn, cAudioCollection_Item audioCollectionIn = null, int projectileFlyTypeIn = 0, cAction onUseActionIn = null) {
        float orig = attackIn;
        attackIn *= cooldownMSIn / 0.3f;
        crEquip(ref itemDataIn, spriteNameIn, rankIn, cGameSettings.EQUIP_SLOT_WEAPON, attackIn, 0, 0, 0, onUseActionIn, cooldownMSIn * cGameSettings.ITEM_PLAYERWEAPON_COMBATSPEEDMULT, audioCollectionIn, projectileFlyTypeIn, (int)(orig * cGameSettings.ITEM_PLAYERWEAPON_ATTACK_TO_ITEMPRICE_MULT));
        itemDataIn.mSkillData = skillIn;
    }

    public void crAccessoryArray(ref cItemData[] itemDataIn, string spriteNameIn, int levelIn, float attackIn = 0, float defenceIn = 0, float movementSpeedIn = 0, float hpIn = 0) {
        itemDataIn = new cItemData[cGameSettings.PLAYER_EQUIP_RANK_TIERS];

        int numBonuses = 0;
        float atkNew = 0;
        float defNew = 0;
        float moveNew = 0;
        float hpNew = 0;
        float price = 0;

        for (int i = 0; i < cGameSettings.PLAYER_EQUIP_RANK_TIERS; ++i) {
            numBonuses = 0;

            atkNew = attackIn > 0 ? (levelIn * 0.3f) : 0;
            if (atkNew > 0) { numBonuses++; }
            defNew = defenceIn > 0 ? (levelIn * 0.3f) : 0;
            if (defNew > 0) { numBonuses++; }
            moveNew = movementSpeedIn > 0 ? (levelIn/150f * 0.2f) : 0;
            if (moveNew > 0) { numBonuses++; }
            hpNew = hpIn > 0 ? (levelIn/150f * 0.25f) : 0;
            if (hpNew > 0) { numBonuses++; }
            price = 10 + (levelIn * cGameSettings.ITEM_ACCESSORY_ITEMPRICE_MULT);

            if (numBonuses >= 2) {
                atkNew *= 0.65f;
                defNew *= 0.65f;
                moveNew *= 0.65f;
                hpNew *= 0.65f;
                price *= 1.25f;
            }

            crEquip(ref itemDataIn[i], spriteNameIn, i, cGameSettings.EQUIP_SLOT_ACCESSORY_1, atkNew, defNew, moveNew, hpNew, null, 1, null, 0, (int)price);
        }
    }

    public void crEquip(ref cItemData itemDataIn, string spriteNameIn, int rankIn, int equipSlotIn, float attackIn = 0, float defenceIn = 0, float movementSpeedIn = 0, float hpIn = 0, cAction onUseActionIn = null , float cooldownMSIn = 1, cAudioCollection_Item audioCollectionIn = null, int projectileFlyTypeIn = 0, int shopPriceIn = 0) {
        DBItem.cr(ref itemDataIn, spriteNameIn, DBItem.BASETYPE_EQUIPMENT, onUseActionIn,cooldownMSIn,shopPriceIn, audioCollectionIn != null ? audioCollectionIn : mAudioCollection_Equipment);
        itemDataIn.mRank = rankIn;
        itemDataIn.mEquipmentSlot = equipSlotIn;
        itemDataIn.mDoesStack = false;
        itemDataIn.mProjectile_FlyType = projectileFlyTypeIn;

        int numItemBuffs = 0;

        numItemBuffs += attackIn > 0 ? 1 : 0;
        numItemBuffs += defenceIn > 0 ? 1 : 0;
        numItemBuffs += movementSpeedIn > 0 ? 1 : 0;
        numItemBuffs += hpIn > 0 ? 1 : 0;

        if (equipSlotIn == cGameSettings.EQUIP_SLOT_WEAPON) { //weapons get cooldown meter
            numItemBuffs++;
        }

        itemDataIn.itemBuff_SetArraySize(numItemBuffs);

        float weight = 1;
        weight = 1 + (rankIn / 5f) * 2;

        if (attackIn > 0) {
            itemDataIn.itemBuff_CreateNew().set(cBuff.TYPE_ATTACK, attackIn, weight * 1);
        }

        if (defenceIn > 0) {
            itemDataIn.itemBuff_CreateNew().set(cBuff.TYPE_DEFENCE, defenceIn, weight * 1);
        }

        if (movementSpeedIn > 0) {
            itemDataIn.itemBuff_CreateNew().set(cBuff.TYPE_MOVEMENT, movementSpeedIn, weight * 1);
        }

        if (hpIn > 0) {
            itemDataIn.itemBuff_CreateNew().set(cBuff.TYPE_HPMULT, hpIn, weight * 1);
        }

        if (equipSlotIn == cGameSettings.EQUIP_SLOT_WEAPON) { //weapons get cooldown meter
            itemDataIn.itemBuff_CreateNew().set(cBuff.TYPE_COMBATSPEED_DISPLAYPURPOSESONLY, cooldownMSIn, 1);
        }
    }

    public static cItemData rRat_S = null;

}
#endif
