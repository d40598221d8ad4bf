/// <summary>
/// Builds the game's fixed treasure table and saves and restores which chests have been claimed.
/// The constructor registers this object as the shared `DBTreasure` instance. `loadDatabase` sizes
/// the static table and fills each numbered slot with one item and a quantity. Only the last slot
/// also carries the game-complete action. The save methods walk the static `mData` array in index
/// order, writing or reading one claimed flag per slot after a length prefix, so `loadDatabase` has
/// to run before `parseFromSaveString` fills flags into `mData`.
/// </summary>
public class DBTreasureTQ : DBTreasure
{
    public DBTreasureTQ()
    {
        // Storing this object in the inherited `mInstance` field makes later calls through that
        // field reach this table's overrides. If another `DBTreasure` subclass is constructed
        // afterwards, it takes over that field.
        mInstance = this;
    }

    /// <summary>
    /// Each `cr` call takes a slot number, an item and a quantity. All slots go into static
    /// `DBTreasure` storage, so every piece of code reading `mData` or `mTotal` sees this table.
    /// Slots are written in ascending order from 0 to 200 with no gaps.
    /// </summary>
    override public void loadDatabase()
    {
        // The size must cover the highest slot number used below. Slots run from 0 to 200, which
        // gives 201. Adding a chest at 201 or beyond means raising this value too.
        DBTreasure.setArraySize(201);

        // `cc` is a local shorthand for the coin item. In the `cr` calls that pass it, the third
        // argument is the number of coins rather than a count of items. For example, slot 2 gives
        // 20 coins and slot 197 gives 6000.
        cItemData cc = DBItemTQ.rCoin;
        // Claimed flags are saved by position in `mData`. Moving an entry to a different slot
        // number, or inserting one in the middle, shifts the saved flags so they land on other
        // chests in existing saves. Replacing the item at a slot keeps that slot's claim state.
        DBTreasure.cr(0, DBItemTQ.rEquip_Weapon_WARRIOR_Sword_S[0], 1);
        // The subscript picks one element from an item array, and the subscripts in this table
        // range from 0 to 4. An index past the end of that array throws `IndexOutOfRangeException`
        // while loading, and the entries after it are never registered.
        DBTreasure.cr(1, DBItemTQ.rEquip_Weapon_MAGE_MageStaff_S[0], 1);
        DBTreasure.cr(2, cc, 20);
        DBTreasure.cr(3, cc, 5);
        DBTreasure.cr(4, cc, 9);
        DBTreasure.cr(5, DBItemTQ.rEquip_Weapon_ROGUE_Dart_S[0], 1);
        DBTreasure.cr(6, DBItemTQ.rEquip_Weapon_CHEF_Spoon_S[0], 1);
        // Consumables such as potions, the special meter item and meat use the third argument as a
        // stack size; here slot 7 gives 3. Equipment entries in this table always pass 1.
        DBTreasure.cr(7, DBItemTQ.rPotionHP_S, 3);
        DBTreasure.cr(8, DBItemTQ.rPotionSpecialMeter, 1);
        DBTreasure.cr(9, DBItemTQ.rEquip_Weapon_BLACKSMITH_Hammer_S[0], 1);
        DBTreasure.cr(10, DBItemTQ.rPotionHP_S, 2);
        DBTreasure.cr(11, DBItemTQ.rPotionHP_S, 3);
        DBTreasure.cr(12, DBItemTQ.rEquip_Weapon_CHEF_Spoon_S[0], 1);
        DBTreasure.cr(13, DBItemTQ.rEquip_Weapon_CAT_Yarn_S[0], 1);
        DBTreasure.cr(14, DBItemTQ.rPotionSpecialMeter, 2);
        DBTreasure.cr(15, DBItemTQ.rEquip_Weapon_NINJA_Shuriken_S[1], 1);
        DBTreasure.cr(16, DBItemTQ.rPotionHP_S, 4);
        DBTreasure.cr(17, cc, 23);
        DBTreasure.cr(18, DBItemTQ.rEquip_Accessory_Ring_Copper[1], 1);
        DBTreasure.cr(19, DBItemTQ.rEquip_Accessory_RatTail[4], 1);
        DBTreasure.cr(20, cc, 15);
        DBTreasure.cr(21, DBItemTQ.rEquip_Weapon_WARRIOR_Hammer_S[0], 1);
        DBTreasure.cr(22, DBItemTQ.rPotionHP_S, 3);
        DBTreasure.cr(23, DBItemTQ.rPotionHP_S, 2);
        DBTreasure.cr(24, DBItemTQ.rFood_Meat_L, 2);
        DBTreasure.cr(25, cc, 30);
        DBTreasure.cr(26, DBItemTQ.rPotionSpecialMeter, 1);
        DBTreasure.cr(27, DBItemTQ.rPotionHP_M, 2);
        DBTreasure.cr(28, DBItemTQ.rEquip_Weapon_CAT_Yarn_S[0], 1);
        DBTreasure.cr(29, DBItemTQ.rEquip_Weapon_BLACKSMITH_Ingot_S[1], 1);
        DBTreasure.cr(30, DBItemTQ.rEquip_Weapon_CHEF_Pan_S[1], 1);
        DBTreasure.cr(31, DBItemTQ.rPotionHP_S, 6);
        DBTreasure.cr(32, DBItemTQ.rEquip_Weapon_NINJA_Kunai_S[2], 1);
        DBTreasure.cr(33, DBItemTQ.rEquip_Weapon_METALIST_Djenter_S[0], 1);
        DBTreasure.cr(34, DBItemTQ.rEquip_Weapon_NINJA_Shuriken_S[4], 1);
        DBTreasure.cr(35, DBItemTQ.rEquip_Weapon_BARD_Lute_S[1], 1);
        DBTreasure.cr(36, DBItemTQ.rPotionSpecialMeter, 1);
        DBTreasure.cr(37, DBItemTQ.rPotionHP_S, 3);
        DBTreasure.cr(38, cc, 86);
        DBTreasure.cr(39, DBItemTQ.rEquip_Weapon_ROGUE_DualBlades_S[0], 1);
        DBTreasure.cr(40, DBItemTQ.rEquip_Weapon_MAGE_Ice_S[2], 1);
        DBTreasure.cr(41, DBItemTQ.rEquip_Weapon_PIRATE_Sword_S[0], 1);
        DBTreasure.cr(42, DBItemTQ.rEquip_Weapon_METALIST_DjentStick_S[2], 1);
        DBTreasure.cr(43, DBItemTQ.rEquip_Weapon_BARD_Harp_S[0], 1);
        DBTreasure.cr(44, DBItemTQ.rEquip_Weapon_WARRIOR_Hammer_S[2], 1);
        DBTreasure.cr(45, DBItemTQ.rPotionHP_M, 3);
        DBTreasure.cr(46, DBItemTQ.rEquip_Weapon_NERD_Comic_S[2], 1);
        // Coin amounts rise unevenly along the list, for example 20 at slot 2, 120 at slot 47,
        // 1000 at slot 126 and 1820 at slot 136. They do not strictly increase: slot 114 gives
        // 250, below the 300 at slot 105.
        DBTreasure.cr(47, cc, 120);
        DBTreasure.cr(48, DBItemTQ.rPotionHP_M, 2);
        DBTreasure.cr(49, DBItemTQ.rEquip_Accessory_Ring_Silver[0], 1);
        DBTreasure.cr(50, DBItemTQ.rEquip_Weapon_CAT_Mouse_S[2], 1);
        DBTreasure.cr(51, DBItemTQ.rEquip_Weapon_MERMAID_Shell_S[0], 1);
        DBTreasure.cr(52, DBItemTQ.rEquip_Weapon_ROGUE_Dagger_S[1], 1);
        DBTreasure.cr(53, DBItemTQ.rEquip_Weapon_BLACKSMITH_Hammer_S[3], 1);
        DBTreasure.cr(54, cc, 35);
        DBTreasure.cr(55, DBItemTQ.rEquip_Weapon_CHEF_Pan_S[0], 1);
        DBTreasure.cr(56, DBItemTQ.rEquip_Weapon_NINJA_Shuriken_S[3], 1);
        DBTreasure.cr(57, cc, 100);
        DBTreasure.cr(58, DBItemTQ.rPotionSpecialMeter, 1);
        DBTreasure.cr(59, DBItemTQ.rEquip_Weapon_PIRATE_Sword_S[2], 1);
        DBTreasure.cr(60, DBItemTQ.rEquip_Weapon_METALIST_Djenter_S[1], 1);
        DBTreasure.cr(61, DBItemTQ.rEquip_Weapon_CAT_Mouse_S[0], 1);
        DBTreasure.cr(62, DBItemTQ.rEquip_Weapon_CHEF_Food_S[1], 1);
        DBTreasure.cr(63, DBItemTQ.rEquip_Weapon_PIRATE_Cannon_S[0], 1);
        DBTreasure.cr(64, DBItemTQ.rPotionHP_M, 5);
        DBTreasure.cr(65, DBItemTQ.rEquip_Weapon_MAGE_Fire_S[0], 1);
        DBTreasure.cr(66, DBItemTQ.rEquip_Weapon_BLACKSMITH_Anvil_S[0], 1);
        DBTreasure.cr(67, DBItemTQ.rEquip_Weapon_NERD_Controller_S[2], 1);
        DBTreasure.cr(68, DBItemTQ.rEquip_Weapon_MERMAID_Trident_S[3], 1);
        DBTreasure.cr(69, cc, 120);
        DBTreasure.cr(70, DBItemTQ.rEquip_Weapon_BARD_Harp_S[2], 1);
        DBTreasure.cr(71, DBItemTQ.rEquip_Weapon_WARRIOR_Hatchet_M[0], 1);
        DBTreasure.cr(72, DBItemTQ.rPotionHP_M, 6);
        DBTreasure.cr(73, DBItemTQ.rEquip_Weapon_NINJA_KusariGama_S[3], 1);
        DBTreasure.cr(74, DBItemTQ.rEquip_Weapon_ROGUE_Dart_S[4], 1);
        DBTreasure.cr(75, DBItemTQ.rEquip_Weapon_WARRIOR_Hammer_S[3], 1);
        DBTreasure.cr(76, DBItemTQ.rEquip_Weapon_PIRATE_Hook_S[1], 1);
        DBTreasure.cr(77, DBItemTQ.rPotionSpecialMeter, 1);
        DBTreasure.cr(78, DBItemTQ.rPotionHP_M, 3);
        DBTreasure.cr(79, DBItemTQ.rEquip_Weapon_WARRIOR_Hatchet_S[3], 1);
        DBTreasure.cr(80, DBItemTQ.rEquip_Weapon_MAGE_Fire_S[4], 1);
        DBTreasure.cr(81, DBItemTQ.rPotionSpecialMeter, 2);
        DBTreasure.cr(82, DBItemTQ.rEquip_Weapon_METALIST_Djenter_S[3], 1);
        DBTreasure.cr(83, DBItemTQ.rPotionHP_M, 4);
        DBTreasure.cr(84, DBItemTQ.rEquip_Weapon_MERMAID_Trident_S[2], 1);
        DBTreasure.cr(85, DBItemTQ.rEquip_Weapon_CAT_Paw_S[1], 1);
        DBTreasure.cr(86, DBItemTQ.rPotionHP_M, 5);
        DBTreasure.cr(87, DBItemTQ.rEquip_Weapon_NERD_Phone_M[1], 1);
        DBTreasure.cr(88, cc, 200);
        DBTreasure.cr(89, DBItemTQ.rEquip_Weapon_PIRATE_Cannon_S[3], 1);
        DBTreasure.cr(90, DBItemTQ.rEquip_Weapon_NINJA_KusariGama_S[4], 1);
        DBTreasure.cr(91, DBItemTQ.rPotionHP_L, 2);
        DBTreasure.cr(92, DBItemTQ.rEquip_Weapon_CAT_Paw_S[2], 1);
        DBTreasure.cr(93, cc, 220);
        DBTreasure.cr(94, DBItemTQ.rPotionSpecialMeter, 1);
        DBTreasure.cr(95, DBItemTQ.rEquip_Weapon_MERMAID_Shell_M[2], 1);
        DBTreasure.cr(96, DBItemTQ.rEquip_Weapon_NINJA_Shuriken_M[3], 1);
        DBTreasure.cr(97, DBItemTQ.rEquip_Accessory_Ring_Silver[4], 1);
        DBTreasure.cr(98, cc, 280);
        DBTreasure.cr(99, DBItemTQ.rEquip_Weapon_BLACKSMITH_Anvil_S[3], 1);
        DBTreasure.cr(100, DBItemTQ.rEquip_Weapon_MAGE_MageStaff_M[2], 1);
        DBTreasure.cr(101, DBItemTQ.rPotionHP_L, 5);
        DBTreasure.cr(102, DBItemTQ.rEquip_Weapon_CAT_Yarn_M[2], 1);
        DBTreasure.cr(103, DBItemTQ.rEquip_Weapon_PIRATE_Sword_M[0], 1);
        DBTreasure.cr(104, DBItemTQ.rEquip_Weapon_BARD_Drum_S[4], 1);
        DBTreasure.cr(105, cc, 300);
        DBTreasure.cr(106, DBItemTQ.rEquip_Weapon_METALIST_Strat_M[2], 1);
        DBTreasure.cr(107, DBItemTQ.rEquip_Weapon_NERD_Phone_M[2], 1);
        DBTreasure.cr(108, DBItemTQ.rEquip_Weapon_WARRIOR_Sword_M[1], 1);
        DBTreasure.cr(109, DBItemTQ.rPotionHP_L, 5);
        DBTreasure.cr(110, DBItemTQ.rEquip_Accessory_Ring_Gold[2], 1);
        DBTreasure.cr(111, DBItemTQ.rEquip_Weapon_ROGUE_Dagger_M[3], 1);
        DBTreasure.cr(112, DBItemTQ.rEquip_Weapon_WARRIOR_Hammer_M[0], 1);
        DBTreasure.cr(113, DBItemTQ.rPotionHP_M, 10);
        DBTreasure.cr(114, cc, 250);
        DBTreasure.cr(115, DBItemTQ.rEquip_Weapon_MAGE_MageStaff_M[3], 1);
        DBTreasure.cr(116, DBItemTQ.rEquip_Weapon_BARD_Harp_M[2], 1);
        DBTreasure.cr(117, DBItemTQ.rPotionHP_L, 5);
        DBTreasure.cr(118, DBItemTQ.rEquip_Weapon_BLACKSMITH_Hammer_M[0], 1);
        DBTreasure.cr(119, DBItemTQ.rEquip_Weapon_CHEF_Spoon_M[2], 1);
        // The same item can appear in more than one slot. Slots 95 and 120 both hold this shell,
        // and slots 196 and 199 share a hammer. Each slot has its own claimed flag, so claiming
        // one does not mark the other.
        DBTreasure.cr(120, DBItemTQ.rEquip_Weapon_MERMAID_Shell_M[2], 1);
        DBTreasure.cr(121, DBItemTQ.rPotionHP_L, 3);
        DBTreasure.cr(122, DBItemTQ.rEquip_Weapon_NERD_Phone_M[3], 1);
        DBTreasure.cr(123, DBItemTQ.rEquip_Weapon_METALIST_DjentStick_M[0], 1);
        DBTreasure.cr(124, DBItemTQ.rEquip_Weapon_PIRATE_Sword_M[4], 1);
        DBTreasure.cr(125, DBItemTQ.rEquip_Weapon_NINJA_KusariGama_M[3], 1);
        DBTreasure.cr(126, cc, 1000);
        DBTreasure.cr(127, DBItemTQ.rPotionHP_L, 4);
        // Slots 142 to 164 hold only `_L` weapons and rings. At slot 165 the list returns to small
        // coin amounts, potions and `_S` or `_M` weapons, then rises again up to slot 199.
        DBTreasure.cr(128, DBItemTQ.rEquip_Accessory_Ring_Gem[2], 1);
        DBTreasure.cr(129, DBItemTQ.rEquip_Weapon_NERD_Controller_M[2], 1);
        DBTreasure.cr(130, DBItemTQ.rEquip_Weapon_CAT_Mouse_M[2], 1);
        DBTreasure.cr(131, DBItemTQ.rEquip_Weapon_CAT_Paw_M[4], 1);
        DBTreasure.cr(132, DBItemTQ.rEquip_Weapon_PIRATE_Cannon_M[3], 1);
        DBTreasure.cr(133, cc, 840);
        DBTreasure.cr(134, DBItemTQ.rEquip_Weapon_ROGUE_DualBlades_M[3], 1);
        DBTreasure.cr(135, DBItemTQ.rEquip_Weapon_BARD_Drum_M[4], 1);
        DBTreasure.cr(136, cc, 1820);
        DBTreasure.cr(137, DBItemTQ.rEquip_Weapon_CHEF_Pan_M[3], 1);
        DBTreasure.cr(138, DBItemTQ.rPotionHP_L, 5);
        DBTreasure.cr(139, DBItemTQ.rEquip_Weapon_BLACKSMITH_Anvil_M[4], 1);
        DBTreasure.cr(140, DBItemTQ.rEquip_Weapon_WARRIOR_Hammer_M[3], 1);
        DBTreasure.cr(141, DBItemTQ.rEquip_Weapon_PIRATE_Hook_M[4], 1);
        DBTreasure.cr(142, DBItemTQ.rEquip_Weapon_PIRATE_Sword_L[2], 1);
        DBTreasure.cr(143, DBItemTQ.rEquip_Weapon_NINJA_Kunai_L[3], 1);
        DBTreasure.cr(144, DBItemTQ.rEquip_Weapon_CAT_Mouse_L[4], 1);
        DBTreasure.cr(145, DBItemTQ.rEquip_Weapon_CAT_Yarn_L[4], 1);
        DBTreasure.cr(146, DBItemTQ.rEquip_Weapon_MERMAID_Shell_L[3], 1);
        DBTreasure.cr(147, DBItemTQ.rEquip_Weapon_BLACKSMITH_Ingot_L[2], 1);
        DBTreasure.cr(148, DBItemTQ.rEquip_Weapon_BARD_Harp_L[3], 1);
        DBTreasure.cr(149, DBItemTQ.rEquip_Weapon_METALIST_Djenter_L[1], 1);
        DBTreasure.cr(150, DBItemTQ.rEquip_Accessory_Ring_Platinum[3], 1);
        DBTreasure.cr(151, DBItemTQ.rEquip_Weapon_NERD_Comic_L[3], 1);
        DBTreasure.cr(152, DBItemTQ.rEquip_Weapon_MAGE_Ice_L[0], 1);
        DBTreasure.cr(153, DBItemTQ.rEquip_Weapon_NERD_Phone_L[4], 1);
        DBTreasure.cr(154, DBItemTQ.rEquip_Weapon_ROGUE_Dagger_L[1], 1);
        DBTreasure.cr(155, DBItemTQ.rEquip_Weapon_NINJA_Shuriken_L[4], 1);
        DBTreasure.cr(156, DBItemTQ.rEquip_Weapon_METALIST_DjentStick_L[3], 1);
        DBTreasure.cr(157, DBItemTQ.rEquip_Accessory_Ring_Gem[4], 1);
        DBTreasure.cr(158, DBItemTQ.rEquip_Weapon_ROGUE_Dart_L[4], 1);
        DBTreasure.cr(159, DBItemTQ.rEquip_Weapon_MAGE_MageStaff_L[3], 1);
        DBTreasure.cr(160, DBItemTQ.rEquip_Weapon_CHEF_Spoon_L[3], 1);
        DBTreasure.cr(161, DBItemTQ.rEquip_Weapon_MERMAID_Fish_L[1], 1);
        DBTreasure.cr(162, DBItemTQ.rEquip_Weapon_WARRIOR_Hammer_L[2], 1);
        DBTreasure.cr(163, DBItemTQ.rEquip_Weapon_CHEF_Pan_L[0], 1);
        DBTreasure.cr(164, DBItemTQ.rEquip_Weapon_BLACKSMITH_Hammer_L[4], 1);
        DBTreasure.cr(165, cc, 50);
        DBTreasure.cr(166, DBItemTQ.rPotionHP_M, 2);
        DBTreasure.cr(167, DBItemTQ.rPotionHP_S, 6);
        DBTreasure.cr(168, DBItemTQ.rPotionHP_M, 3);
        DBTreasure.cr(169, DBItemTQ.rEquip_Weapon_MAGE_Fire_S[0], 1);
        DBTreasure.cr(170, DBItemTQ.rPotionHP_M, 3);
        DBTreasure.cr(171, DBItemTQ.rEquip_Weapon_NINJA_Kunai_S[3], 1);
        DBTreasure.cr(172, cc, 78);
        DBTreasure.cr(173, DBItemTQ.rEquip_Weapon_MERMAID_Fish_S[3], 1);
        DBTreasure.cr(174, DBItemTQ.rEquip_Weapon_PIRATE_Cannon_S[4], 1);
        DBTreasure.cr(175, DBItemTQ.rEquip_Accessory_Ring_Silver[3], 1);
        DBTreasure.cr(176, DBItemTQ.rEquip_Weapon_PIRATE_Hook_M[2], 1);
        DBTreasure.cr(177, DBItemTQ.rEquip_Weapon_MERMAID_Fish_M[0], 1);
        DBTreasure.cr(178, DBItemTQ.rEquip_Weapon_BARD_Lute_M[2], 1);
        DBTreasure.cr(179, DBItemTQ.rEquip_Weapon_BLACKSMITH_Anvil_S[3], 1);
        DBTreasure.cr(180, DBItemTQ.rEquip_Weapon_CAT_Yarn_M[3], 1);
        DBTreasure.cr(181, DBItemTQ.rEquip_Weapon_NINJA_Kunai_M[1], 1);
        DBTreasure.cr(182, DBItemTQ.rEquip_Weapon_CHEF_Pan_M[1], 1);
        DBTreasure.cr(183, DBItemTQ.rEquip_Weapon_CHEF_Food_M[2], 1);
        DBTreasure.cr(184, DBItemTQ.rEquip_Weapon_BLACKSMITH_Ingot_M[4], 1);
        DBTreasure.cr(185, DBItemTQ.rPotionHP_M, 7);
        DBTreasure.cr(186, DBItemTQ.rEquip_Weapon_ROGUE_DualBlades_M[3], 1);
        DBTreasure.cr(187, DBItemTQ.rEquip_Weapon_BARD_Drum_M[3], 1);
        DBTreasure.cr(188, DBItemTQ.rPotionHP_L, 3);
        DBTreasure.cr(189, DBItemTQ.rEquip_Weapon_NINJA_KusariGama_M[2], 1);
        DBTreasure.cr(190, DBItemTQ.rEquip_Weapon_METALIST_DjentStick_L[0], 1);
        DBTreasure.cr(191, DBItemTQ.rEquip_Weapon_MERMAID_Trident_M[4], 1);
        DBTreasure.cr(192, DBItemTQ.rEquip_Weapon_PIRATE_Cannon_M[4], 1);
        DBTreasure.cr(193, DBItemTQ.rEquip_Weapon_NERD_Controller_M[4], 1);
        DBTreasure.cr(194, DBItemTQ.rEquip_Weapon_NERD_Comic_L[3], 1);
        DBTreasure.cr(195, DBItemTQ.rEquip_Accessory_Ring_Platinum[1], 1);
        DBTreasure.cr(196, DBItemTQ.rEquip_Weapon_WARRIOR_Hammer_L[0], 1);
        DBTreasure.cr(197, cc, 6000);
        DBTreasure.cr(198, DBItemTQ.rEquip_Weapon_MAGE_MageStaff_L[0], 1);
        DBTreasure.cr(199, DBItemTQ.rEquip_Weapon_WARRIOR_Hammer_L[0], 1);
        // This is the last chest and the only one given the extra arguments: null, then the game
        // completion action, which it carries in addition to its item. Keep it at the highest
        // index when appending, or place the action on whichever entry should keep that role.
        DBTreasure.cr(200, DBItemTQ.rThrone[4], 1, null, new cAction(cActionManagerTQ.ACTION_GAME_COMPLETE, 0));

        // This runs after every `cr` call and prints `mTotal`, which both save methods use as the
        // number of claimed flags.
        cUtil.log("Databse treasure TQ loaded! Total=" + DBTreasure.mTotal);
    }

    /// <summary>
    /// Appends to `s` instead of replacing it, so callers can chain several databases into one save
    /// string. The output is the `mTotal` count with the `ï` separator, followed by one character
    /// per slot. For example, three slots where only slot 1 is claimed add the count and then
    /// "010".
    /// </summary>
    public override void toSaveString(ref string s)
    {
        // `parseFromSaveString` reads this prefix back with `parseSubInt` using the same `ï`
        // character. Changing the separator on one side alone makes older or newer saves misparse.
        cUtil.subData(ref s, DBTreasure.mTotal, 'ï');
        for (int i = 0; i < DBTreasure.mTotal; i++)
        {
            // The flags are written as a plain run of characters with no separators between them.
            // The reader therefore has to consume exactly one character per slot, in the same
            // order.
            s += DBTreasure.mData[i].mHasBeenClaimed ? '1' : '0';
        }
    }

    /// <summary>
    /// This must run after `loadDatabase`, because it writes into the `mData` entries that loading
    /// creates. It reads from the front of `s` through `ref`, so any data for other databases is
    /// left for the next parser.
    /// </summary>
    public override void parseFromSaveString(ref string s)
    {
        // `iLen` is the number of slots the save recorded, and it can differ from the current
        // `mTotal`. For example, a save made with 150 slots against today's 201-slot table gives
        // `iLen` = 150.
        int iLen = cUtil.parseSubInt(ref s, "ï");
        for (int a = 0; a < iLen; a++)
        {
            // Only the character '1' means claimed. A '0', or any other character, sets the flag
            // to false. Each call consumes one character from `s`, so flags stay aligned with slot
            // order.
            DBTreasure.mData[a].mHasBeenClaimed = cUtil.parseFirstChar(ref s) == '1' ? true : false;
        }
        // Slots the save does not cover are reset to unclaimed instead of keeping whatever value
        // they held before. In the 150-slot example, slots 150 to 200 become false, so chests
        // added after that save start out available.
        for (int a = iLen; a < DBTreasure.mTotal; a++)
        {
            DBTreasure.mData[a].mHasBeenClaimed = false;
        }
    }
}
