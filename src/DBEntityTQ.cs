/*
 * Builds the table of entity definitions for enemies, shop NPCs, bosses and player sprites. Each
 * definition lives in a public static field that loadDatabase fills by passing it by ref to cr, so
 * every field stays null until loadDatabase has run. Player entries are built by crPlayer as
 * five-element arrays. Each array is also stored in the jagged mDataPlayer array, in the slot
 * given by the running count mDataPlayer_Total. loadDatabase must allocate mDataPlayer before any
 * crPlayer call, and the order of the crPlayer calls fixes each player class's slot.
 */
using UnityEngine;

/// <summary>
/// Extends DBEntity, overriding loadDatabase to create every definition declared below, and
/// registers itself as mInstance in its constructor.
/// </summary>
public class DBEntityTQ : DBEntity
{
    #region Enemies 1-6x
    #region Minor (1-3x)
    #region Rats (1-3x)
    /// <summary>
    /// Rat definitions. Static reference fields with no initializer start as null, so code that
    /// reads any of these before loadDatabase gets null rather than a definition.
    /// </summary>
    public static cEntityData
        rRat_S,
        rRat_L,
        rRat_Bloody;
    #endregion
    #region Spiders (1-3x)
    /// <summary>
    /// Neither spider is ranged, but rSpider_L still gets a web projectile, while rSpider_S gets
    /// none.
    /// </summary>
    public static cEntityData
        rSpider_S,
        rSpider_L;
    #endregion
    #region Bats (1-3x)
    /// <summary>
    /// All three bats use BASETYPE_FLYING. Only rBat_Vampire switches to ranged AI and drops the
    /// bloody wing item instead of the plain one.
    /// </summary>
    public static cEntityData
        rBat_S,
        rBat_L,
        rBat_Vampire;
    #endregion
    #region Leeches (2-6x)
    /// <summary>
    /// rLeech uses generic AI with no projectile; rLeech_Plague is ranged and fires a gloop
    /// projectile.
    /// </summary>
    public static cEntityData
        rLeech,
        rLeech_Plague;
    #endregion
    #region Snakes (3-6x)
    public static cEntityData
        rSnake_Green,
        rSnake_Red,
        rSnake_L;
    #endregion
    #region Wolves (3-6x)
    /// <summary>
    /// No wolf is given a projectile, so all three rely on generic AI alone.
    /// </summary>
    public static cEntityData
        rWolf_S,
        rWolf_L,
        rWolf_Black;
    #endregion
    #region Blobs (3-6x)
    public static cEntityData
        rBlob_S,
        rBlob_L;
    #endregion
    #region Fish (4-9x)
    /// <summary>
    /// Both fish variants use ranged AI and share the same bubble projectile, differing in speed,
    /// level and drop value.
    /// </summary>
    public static cEntityData
        rLandFish,
        rLandFish_Gold;
    #endregion
    #region Crabs (4-9x)
    public static cEntityData
        rCrab_S,
        rCrab_L,
        rCrab_Horned;
    #endregion
    #region Goblins (8-14x)
    /// <summary>
    /// Four goblin variants whose drop values fall 2, 1.8, 1.3, 1 in the order they are created in
    /// loadDatabase.
    /// </summary>
    public static cEntityData
        rGoblin_S,
        rGoblin_Scout,
        rGoblin_Archer,
        rGoblin_Warrior;
    #endregion
    #region Kobolds (10-16x)
    /// <summary>
    /// Kobold levels run 45 to 60, higher than the bullman levels 30 and 38 created right after
    /// them, so the order of definitions does not follow level.
    /// </summary>
    public static cEntityData
        rKobold_S,
        rKobold_Pirate,
        rKobold_Archer,
        rKobold_Warrior;
    #endregion
    #region Bullman (10-16x)
    public static cEntityData
        rBullman,
        rBullman_Armoured;
    #endregion
    #region Mushrooms (11-17x)
    public static cEntityData
        rMushroom_S,
        rMushroom_L,
        rMushroom_Glowing;
    #endregion
    #region Harpy (15-21x)
    public static cEntityData
        rHarpy,
        rHarpy_Dark;
    #endregion
    #region Rabbit (15-21x)
    public static cEntityData
        rRabbit,
        rRabbit_Demon;
    #endregion
    #region Mermaid (15-21x)
    /// <summary>
    /// A single mermaid definition: ranged, level 42, dropping its tail item with value 1.
    /// </summary>
    public static cEntityData
        rMermaid;
    #endregion
    #region Skeles (16-22x)
    /// <summary>
    /// The largest family, with eight variants. rSkele_Flaming and rSkele_Ice drop their own bone
    /// items, while the other six drop the plain bone with values from 2.4 down to 1.
    /// </summary>
    public static cEntityData
        rSkele_Crawler,
        rSkele,
        rSkele_Archer,
        rSkele_Warrior,
        rSkele_Flaming,
        rSkele_Ice,
        rSkele_Wizard,
        rSkele_Pirate;
    #endregion
    #region Ghosts (17-23x)
    public static cEntityData
        rGhost_S,
        rGhost_L,
        rGhost_Bloody;
    #endregion
    #region Vampires (18-24x)
    public static cEntityData
        rVampire,
        rVampire_King;
    #endregion
    #region RockMonster (18-24x)
    public static cEntityData
        rRockMonster_S,
        rRockMonster_L;
    #endregion
    #region Golem (18-24x)
    public static cEntityData
        rGolem;
    #endregion
    #region ArmouredBeasts (19-25x)
    /// <summary>
    /// The field and sprite name are spelled rArmouered_Beast and eArmouered_Beast; any code that
    /// looks them up must use that spelling.
    /// </summary>
    public static cEntityData
        rArmouered_Beast;
    #endregion
    #region FloatingSlither (20-26x)
    public static cEntityData
        rFloatingSlither_S,
        rFloatingSlither_L,
        rFloatingSlither_Silver;
    #endregion
    #region Crocs (21-27x)
    public static cEntityData
        rCroc,
        rCroc_G;
    #endregion
    #region Bandits (22-23x)
    /// <summary>
    /// Bandits span levels 28 to 40, and their speeds vary between 0.44 and 0.53 rather than rising
    /// with level.
    /// </summary>
    public static cEntityData
    rBandit,
    rBandit_Thief,
    rBandit_Warrior,
    rBandit_Priest,
    rBandit_Warlock;
    #endregion
    #region Liches (22-28x)
    public static cEntityData
    rLich,
    rLich_King;
    #endregion
    #region Teddies (22-28x)
    public static cEntityData
    rTeddy_S,
    rTeddy_L;
    #endregion
    #region FloatingTeeth (23-29x)
    public static cEntityData
    rFloatingTeeth,
    rFloatingSkull;
    #endregion
    #region Demon (23-29x)
    /// <summary>
    /// rDemon_Spawn's sprite name is reused by rNPCMerchantDemon, but only the enemy is created as
    /// flying.
    /// </summary>
    public static cEntityData
    rDemon_Spawn,
    rDemon_Fire,
    rDemon_Ice;
    #endregion
    #endregion
    #region Moderate (4-5x)

    #region Dragon (6x)
    /// <summary>
    /// Six dragons, all flying, with levels rising 85, 90, 94, 97, 100, 110 and speeds rising from
    /// 0.5 to 0.85.
    /// </summary>
    public static cEntityData
    rDragon_S,
    rDragon_Green,
    rDragon_Red,
    rDragon_Silver,
    rDragon_Gold,
    rDragon_Black;
    #endregion
    #region Valchist (8x)
    /// <summary>
    /// The lord is the only definition in this class created with two drop entries.
    /// </summary>
    public static cEntityData
    rValchist,
    rValchist_Lord;
    #endregion

    #endregion
    #endregion
    #region NPC
    #region Merchant
    /// <summary>
    /// Shop merchants. Two of them borrow enemy sprite names, eSkele and eDemon_Spawn.
    /// </summary>
    public static cEntityData
    rNPCMerchant,
    rNPCMerchantSkele,
    rNPCMerchantDemon;
    #endregion
    #endregion
    #region Boss 7x+
    /// <summary>
    /// Each boss is created with a cAction that processes a numbered switch, passed as the last cr
    /// argument.
    /// </summary>
    public static cEntityData
    rBOSS_GoldenRat,
    rBOSS_GoblinBoss,
    rBOSS_CrabKing,
    rBOSS_SkeleBoss,
    rBOSS_Demon,
    rBOSS_IceBoss,
    rBOSS_RockBoss,
    rBOSS_OldKing;
    #endregion
    #region Players
    /// <summary>
    /// Counts the slots of mDataPlayer filled so far and is the index the next crPlayer call writes
    /// to. Only this initializer sets it to 0; loadDatabase does not reset it, so the thirteen
    /// crPlayer calls there fill slots 0 to 12 only when the count starts at 0.
    /// </summary>
    public static int mDataPlayer_Total = 0;
    /// <summary>
    /// Jagged array with one slot per player class, each holding the five-entry array built by
    /// crPlayer. loadDatabase sizes it with DBSkill.mTotal, so it stays null until then.
    /// </summary>
    public static cEntityData[][]
    mDataPlayer = null;
    /// <summary>
    /// Each field ends up pointing at the same array object that crPlayer stores in mDataPlayer.
    /// For example, rPlayer_MAGE and mDataPlayer[3] refer to one array after loadDatabase.
    /// </summary>
    public static cEntityData[]
    rPlayer_NULL,
    rPlayer_WARRIOR,
    rPlayer_ROGUE,
    rPlayer_MAGE,
    rPlayer_BARD,
    rPlayer_BLACKSMITH,
    rPlayer_CHEF,
    rPlayer_NINJA,
    rPlayer_METALIST,
    rPlayer_MERMAID,
    rPlayer_CAT,
    rPlayer_PIRATE,
    rPlayer_NERD;
    #endregion
    /// <summary>
    /// Stores this object in mInstance, which is declared outside this class.
    /// </summary>
    public DBEntityTQ()
    {
        mInstance = this;
    }

    /// <summary>
    /// Creates every definition in a fixed order. The audio collections and mDataPlayer are set up
    /// first because the player section at the end needs both. Enemies and NPCs are created one
    /// field at a time through cr; players are created through crPlayer.
    /// </summary>
    public override void loadDatabase()
    {
        #region 1-3x
        // Called before any cr call, with a count that is not explained here.
        setArraySize(161);
        // Must happen before the player section. crPlayer indexes this array, so a null array
        // would throw there. DBSkill.mTotal must also be at least 13, the number of crPlayer
        // calls, or the write at mDataPlayer_Total goes out of range.
        mDataPlayer = new cEntityData[DBSkill.mTotal][];
        // Monster audio pairs the generic hurt sound with the monster death sound. None of the cr
        // calls in this method passes an audio collection in the position where crPlayer passes
        // one.
        mDefaultAudioCollection = new cAudioCollection_Entity(cAudioSFX.sEntity_Hurt, cAudioSFX.sEntity_MonsterDie);

        // A local, so it exists only for this method. It uses the player hurt sound in both
        // positions, and every crPlayer call receives this same object.
        cAudioCollection_Entity mDefaultAudioCollectionPlayer = new cAudioCollection_Entity(cAudioSFX.sEntity_HurtPlayer, cAudioSFX.sEntity_HurtPlayer);
        #region Minor (1-3x)
        #region Rats (1-3x)
        // Argument order for cr, as used throughout: drop list, sprite name, shadow offsets X and
        // Y, speed multiplier, level, base type, AI type, projectile or null. Within each family the weakest variant usually has the largest value in the
        // second cItemDrop argument, e.g. rat drops 2, 1.3, 1.
        cr(ref rRat_S,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_RatTail, 2f, 1, 1) },
            "eRat_S", 0,-3,0.3f,  2, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        // Unlike rRat_S, which passes null, this variant and rRat_Bloody pass the rat spit
        // projectile while keeping generic AI.
        cr(ref rRat_L,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_RatTail, 1.3f, 1, 1) },
            "eRat_L", 0,-2,0.33f,  3, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_RatSpit);
        cr(ref rRat_Bloody,     new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_RatTail, 1f, 1, 1) },
            "eRat_Bloody", 0,-2,0.4f,  5, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_RatSpit);
        #endregion
        #region Spiders (1-3x)
        cr(ref rSpider_S, new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_SpiderLeg, 1.8f, 1, 1) },
            "eSpider_S", 0,-4,0.45f,  3, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rSpider_L,       new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_SpiderLeg, 1f, 1, 1) },
            "eSpider_L", 0,-3,0.55f,  5, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_SpiderWeb);
        #endregion
        #region Bats (1-3x)
        cr(ref rBat_S,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BatWing, 1.5f, 1, 1) },
            "eBat_S", 0,0,0.23f,  5, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_GENERIC, null);
        // The large bat differs from the small one in its first offset, 1 instead of 0, as well as
        // in speed and level.
        cr(ref rBat_L,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BatWing, 1f, 1, 1) },
            "eBat_L", 1, 0,0.4f,  6, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_GENERIC, null);
        // The first ranged enemy; bats are also the first flying entries.
        cr(ref rBat_Vampire,    new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BatWing_Bloody, 1f, 1, 1) },
            "eBat_Vampire", 1, 0, 0.5f, 10, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_BatVenom);
        #endregion
        #region Leeches (2-6x)
        // Drop values follow the descending pattern across the two leeches, 1.8 then 1.
        cr(ref rLeech,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Leech_Egg, 1.8f, 1, 1) },
            "eLeech", 0,-3,0.2f,  9, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rLeech_Plague,   new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Leech_Egg, 1f, 1, 1) },
            "eLeech_Plague", 0,-3,0.25f,  12, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_LeechGloop);
        #endregion
        #region Snakes (3-6x)
        cr(ref rSnake_Green,    new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_SnakeEye, 1.8f, 1, 1) },
            "eSnake_Green", 1,-1,0.4f, 10, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rSnake_Red,      new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_SnakeEye, 1.3f, 1, 1) },
            "eSnake_Red", 1,-1,0.5f, 12, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_SnakeVenom);
        cr(ref rSnake_L,        new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_SnakeEye, 1f, 1, 1) },
            "eSnake_L", 1, 0,0.55f, 15, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_SnakeVenomPutrid);
        #endregion
        #region Wolves (3-6x)
        cr(ref rWolf_S,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_WolfFang, 1.9f, 1, 1) },
            "eWolf_S", 1,-3,0.4f,  10, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rWolf_L,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_WolfFang, 1.3f, 1, 1) },
            "eWolf_L", 1,-1,0.5f,  14, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        // The fastest wolf at 0.7, and the level climbs 10, 14, 20 across the family.
        cr(ref rWolf_Black,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_WolfFang, 1f, 1, 1) },
            "eWolf_Black", 1,-1,0.7f, 20, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        #endregion
        #region Blob (3-6x)
        // Both blobs pass a gloop projectile yet keep generic AI. The small one gets the G variant
        // and the large one the R variant.
        cr(ref rBlob_S,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Blob_Slime, 1.8f, 1, 1) },
            "eBlob_S", 0,-1,0.2f,  9, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_BlobGloopG);
        cr(ref rBlob_L,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Blob_Slime, 1f, 1, 1) },
            "eBlob_L", 0,-1,0.3f,  14, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_BlobGloopR);
        #endregion
        #region Fish (4-9x)
        cr(ref rLandFish,       new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_FishScale, 1.7f, 1, 1) },
            "eLandFish", 0, 0,0.45f,  19, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_Bubble);
        cr(ref rLandFish_Gold,  new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_FishScale, 1f, 1, 1) },
            "eLandFish_Gold",0, 0,0.54f,  22, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_Bubble);
        #endregion
        #region Crabs (4-9x)
        // The small crab has the largest drop value among crabs, 2, and only rCrab_Horned gets a
        // projectile.
        cr(ref rCrab_S,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_CrabClaw, 2f, 1, 1) },
            "eCrab_S", 0,-3,0.3f,  10, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rCrab_L,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_CrabClaw, 1.3f, 1, 1) },
            "eCrab_L", 0,-2,0.34f,  13, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rCrab_Horned,    new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_CrabClaw, 1f, 1, 1) },
            "eCrab_Horned",0,-2,0.4f,  17, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_CrabHorn);
        #endregion
        #region Goblins (8-14x)
        cr(ref rGoblin_S,             new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_GoblinSkull, 2f, 1, 1) },
            "eGoblin_S", 1,-1,0.4f,  16, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rGoblin_Scout,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_GoblinSkull, 1.8f, 1, 1) },
            "eGoblin_Scout", 0,0, 0.5f, 19, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rGoblin_Archer,        new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_GoblinSkull, 1.3f, 1, 1) },
            "eGoblin_Archer", 0,0,0.4f, 22, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_GoblinArrow);
        // Generic AI with a sword projectile, showing that the projectile argument is not tied to
        // the ranged AI type.
        cr(ref rGoblin_Warrior,       new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_GoblinSkull, 1f, 1, 1) },
            "eGoblin_Warrior", 0,0, 0.5f, 25, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_GoblinSword);
        #endregion
        #region Kobolds (10-16x)
        cr(ref rKobold_S,             new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_KoboldHeart, 2f, 1, 1) },
            "eKobold_S", 1,-1,0.4f,  45, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rKobold_Pirate,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_KoboldHeart, 1.6f, 1, 1) },
            "eKobold_Pirate", 1,0, 0.43f, 53, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rKobold_Archer,        new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_KoboldHeart, 1.3f, 1, 1) },
            "eKobold_Archer", 1,0,0.45f, 56, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_KoboldArrow);
        cr(ref rKobold_Warrior,       new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_KoboldHeart, 1f, 1, 1) },
            "eKobold_Warrior", 1,0, 0.56f, 60, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_KoboldSword);
        #endregion
        #region Bullman (10-16x)
        cr(ref rBullman,             new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BullHorn, 1.5f, 1, 1) },
            "eBullman", 1,0,0.45f,  30, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rBullman_Armoured,    new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BullHorn, 1f, 1, 1) },
            "eBullman_Armoured", 1,0, 0.5f, 38, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_BullAxe);
        #endregion
        #region Mushrooms (11-17x)
        // Only the small mushroom uses generic AI with no projectile. The other two are ranged,
        // and the glowing one drops its own item.
        cr(ref rMushroom_S,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Mushroom, 2f, 1, 1) },
    "eMushroom_S", 1, -1, 0.3f, 20, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rMushroom_L,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Mushroom, 1f, 1, 1) },
    "eMushroom_L", 0, 0, 0.34f, 25, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_MushroomGloopR);
        cr(ref rMushroom_Glowing,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Mushroom_Glowing, 1f, 1, 1) },
    "eMushroom_Glowing", 0, 0, 0.45f, 32, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_MushroomGloopG);
        #endregion
        #region Harpy (15-21x)
        cr(ref rHarpy,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_HarpyWing, 1.5f, 1, 1) },
            "eHarpy", 1, 0, 0.5f,  30, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_HarpyFeather);
        cr(ref rHarpy_Dark,    new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_HarpyWing, 1f, 1, 1) },
            "eHarpy_Dark", 1, 0, 0.75f, 37, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_HarpyFeather);
        #endregion
        #region Rabbit (15-21x)
        // The plain rabbit's speed, 0.8, is higher than its demon variant's 0.75, so speed does
        // not always rise with level within a family.
        cr(ref rRabbit,        new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_RabbitFoot, 1.5f, 1, 1) },
            "eRabbit", 1, -1, 0.8f, 32, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rRabbit_Demon, new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_RabbitFoot, 1f, 1, 1) },
            "eRabbit_Demon", 1, -1, 0.75f, 40, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_BunnyHorn);
        #endregion
        #region Mermaid (15-21x)
        cr(ref rMermaid,        new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_MermaidTail, 1f, 1, 1) },
            "eMermaid", 1, 0, 0.6f, 42, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_MermaidShell);
        #endregion
        #region Skeles (16-22x)
        // 2.4 is the largest drop value of any definition here.
        cr(ref rSkele_Crawler,  new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Bone, 2.4f, 1, 1) },
            "eSkele_Crawler", 0, -1, 0.2f,  35, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        // rSkele passes an extra trailing 1 after the projectile, as do the two vampires; the
        // other enemies stop at the projectile.
        cr(ref rSkele,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Bone, 2f, 1, 1) },
            "eSkele", 0, 0, 0.34f,  39, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_Bone, 1);
        cr(ref rSkele_Archer,   new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Bone, 1.6f, 1, 1) },
            "eSkele_Archer", 0, 0, 0.54f,  41, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_BoneArrow);
        cr(ref rSkele_Warrior,  new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Bone, 1.3f, 1, 1) },
            "eSkele_Warrior", 0, 0, 0.56f,  44, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_SkeleSword);
        cr(ref rSkele_Flaming,  new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Bone_Fire, 1f, 1, 1) },
            "eSkele_Flaming", 0, 0, 0.7f,  50, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_SkeleFire);
        cr(ref rSkele_Ice,      new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Bone_Ice, 1f, 1, 1) },
            "eSkele_Ice", 0, 0, 0.65f,  52, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_SkeleIce);
        cr(ref rSkele_Wizard,   new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Bone, 1.1f, 1, 1) },
            "eSkele_Wizard", 0, 0, 0.4f,  60, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_SkeleWizard);
        cr(ref rSkele_Pirate,  new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Bone, 1f, 1, 1) },
            "eSkele_Pirate", 1, 0, 0.5f,  56, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        #endregion
        #region Ghosts (17-23x)
        cr(ref rGhost_S,        new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Ghost_Face, 2f, 1, 1) },
            "eGhost_S", 0, -1, 0.3f,  55, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rGhost_L,        new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Ghost_Face, 1.5f, 1, 1) },
            "eGhost_L", 0, 0, 0.4f,  62, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_GhostEcto);
        cr(ref rGhost_Bloody,   new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Ghost_Face, 1f, 1, 1) },
            "eGhost_Bloody", 0, 0, 0.5f,  68, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_GhostEcto);
        #endregion
        #region Vampires (18-24x)
        // The extra trailing 1 appears here and on rVampire_King, matching rSkele.
        cr(ref rVampire,        new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BloodCharm, 1.8f, 1, 1) },
            "eVampire", 1, 0, 0.55f,  70, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_VampireBlood, 1);
        cr(ref rVampire_King,   new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BloodCharm, 1f, 1, 1) },
            "eVampire_King", 1, 0, 0.72f,  76, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_VampireBlood, 1);
        #endregion
        #region RockMonster (18-24x)
        cr(ref rRockMonster_S,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_SturdyRock, 1.4f, 1, 1) },
    "eRockMonster_S", 1, -1, 0.4f, 60, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_Stone);
        cr(ref rRockMonster_L,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_SturdyRock, 1f, 1, 1) },
    "eRockMonster_L", 0, 0, 0.5f, 63, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_StoneL);
        #endregion
        #region Golem (18-24x)
        cr(ref rGolem,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Golem_Gem, 1f, 1, 1) },
            "eGolem", 1, 0, 0.48f,  70, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        #endregion
        #region ArmouredBeasts (19-25x)
        // The only enemy whose drop is a weapon item, an ingot, rather than an accessory.
        cr(ref rArmouered_Beast,       new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Weapon_BLACKSMITH_Ingot_M, 1f, 1, 1) },
            "eArmouered_Beast", 2,-2,0.6f,  73, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_ArmouredBeastHorn);
        #endregion
        #region FloatingSlither (20-26x)
        // The only definition with a negative first offset and a positive second one, -1 and 1.
        cr(ref rFloatingSlither_S,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_FloatingTentacle, 1.4f, 1, 1) },
    "eFloatingSlither_S", -1, 1, 0.3f, 64, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rFloatingSlither_L,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_FloatingTentacle, 1f, 1, 1) },
    "eFloatingSlither_L", 1, 0, 0.45f, 68, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_Tentacle);
        cr(ref rFloatingSlither_Silver,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_FloatingTentacle_Silver, 1f, 1, 1) },
    "eFloatingSlither_Silver", 1, 0, 0.7f, 74, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_TentacleSilver);
        #endregion
        #region Crocs (21-27x)

        // Crocs share speed 0.34 and differ only in level, drop value, AI type and projectile.
        cr(ref rCroc,           new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_CrocSkin, 2f, 1, 1) },
            "eCroc", 1, -2, 0.34f,  40, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rCroc_G,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_CrocSkin, 1f, 1, 1) },
            "eCroc_G", 1, -2, 0.34f,  60, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_CrocGoldFang);
        #endregion

        #region Bandits (22-23x)
        cr(ref rBandit,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BanditBandana, 2f, 1, 1) },
    "eBandit", 0, 0, 0.45f, 28, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, null);
        cr(ref rBandit_Thief,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BanditBandana, 1.5f, 1, 1) },
    "eBandit_Thief", 0, 0, 0.5f, 33, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_BanditArrow);
        cr(ref rBandit_Warrior,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BanditBandana, 1.3f, 1, 1) },
    "eBandit_Warrior", 0, 0, 0.5f, 35, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_BanditDagger);
        cr(ref rBandit_Priest,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BanditBandana, 1f, 1, 1) },
    "eBandit_Priest", 0, 0, 0.44f, 37, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_BanditSpell);
        // Shares drop value 1 with rBandit_Priest, so the descending 2, 1.5, 1.3, 1 pattern ends
        // with two equal values.
        cr(ref rBandit_Warlock,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_BanditBandana, 1f, 1, 1) },
    "eBandit_Warlock", 0, 0, 0.53f, 40, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_BanditSpellL);
        #endregion
        #region Liches (22-28x)
        cr(ref rLich,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_LichSkull, 1.5f, 1, 1) },
    "eLich", 1, 0, 0.5f, 71, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_LichBlood);
        cr(ref rLich_King,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_LichSkull, 1f, 1, 1) },
    "eLich_King", 1, 0, 0.65f, 77, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_LichBloodL);
        #endregion
        #region Teddies (22-28x)
        cr(ref rTeddy_S, new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_TeddyBear, 2f, 1, 1) },
            "eTeddy_S", 0, -1, 0.5f, 80, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_TeddyFluffS);
        cr(ref rTeddy_L, new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_TeddyBear, 1f, 1, 1) },
            "eTeddy_L", 0, 0, 0.54f, 84, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_TeddyFluffL);
        #endregion
        #region FloatingTeeth (23-29x)
        cr(ref rFloatingTeeth,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_FloatingSkull_Brain, 1.3f, 1, 1) },
    "eFloatingTeeth", 1, 0, 0.5f, 85, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_GiantFang);
        cr(ref rFloatingSkull,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_FloatingSkull_Brain, 1f, 1, 1) },
    "eFloatingSkull", 0, 0, 0.5f, 87, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_SkullFire);
        #endregion
        #region Demon (23-29x)
        // Demon drop values go 1, 1.3, 1, so the spawn does not have the largest value in its
        // family.
        cr(ref rDemon_Spawn,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_DemonFang, 1f, 1, 1) },
    "eDemon_Spawn", 1, 0, 0.6f, 90, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_DemonSpell);
        cr(ref rDemon_Fire,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_DemonFang, 1.3f, 1, 1) },
    "eDemon_Fire", 0, 0, 0.65f, 92, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_DemonSpawnFire);
        cr(ref rDemon_Ice,          new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_DemonFang, 1f, 1, 1) },
    "eDemon_Ice", 0, 0, 0.67f, 95, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_DemonSpawnIce);
        #endregion
        #endregion
        #region Moderate (4-5x)
        #region Dragon (6x)
        // Dragons share drop items in pairs, tooth, wing and eye, and each pair passes 1.2 for the
        // first dragon and 1 for the second.
        cr(ref rDragon_S,           new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_DragonTooth, 1.2f, 1, 1) },
    "eDragon_S", 0, 0, 0.5f, 85, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_WyvernSpell);
        cr(ref rDragon_Green,     new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_DragonTooth, 1f, 1, 1) },
    "eDragon_Green", 0, 1, 0.6f, 90, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_DragonG);
        cr(ref rDragon_Red,         new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_DragonWing, 1.2f, 1, 1) },
    "eDragon_Red", 0, 1, 0.65f, 94, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_DragonR);
        cr(ref rDragon_Silver,      new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_DragonWing, 1f, 1, 1) },
    "eDragon_Silver", 0, 1, 0.7f, 97, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_DragonS);
        cr(ref rDragon_Gold,        new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_DragonEye, 1.2f, 1, 1) },
    "eDragon_Gold", 0, 1, 0.75f, 100, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_DragonG);
        cr(ref rDragon_Black,       new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_DragonEye, 1f, 1, 1) },
    "eDragon_Black", 0, 1, 0.85f, 110, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_DragonB);
        #endregion
        #region Valchist (8x)
        // Valchists do not fly and have the highest levels among normal enemies, 120 and 150.
        cr(ref rValchist,           new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Ring_Valchist_Yellow, 1f, 1, 1) },
    "eValchist", 0, 1, 0.85f, 120, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_GENERIC, DBItemTQ.rEnemyProjectile_ValchistSpell);
        // Two drop entries, the teal ring with 1 and the pink ring with 1.5. The array literal
        // spans two lines.
        cr(ref rValchist_Lord,      new cItemDrop[] { new cItemDrop(DBItemTQ.rEquip_Accessory_Ring_Valchist_Teal, 1f, 1, 1),
            new cItemDrop(DBItemTQ.rEquip_Accessory_Ring_Valchist_Pink, 1.5f, 1, 1) },
    "eValchist_Lord", 0, 1, 0.95f, 150, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_RANGED, DBItemTQ.rEnemyProjectile_ValchistSpellK);
        #endregion

        #endregion
        #region NPC
        // Merchants pass null drops and no projectile, and are level 1 shop NPCs.
        cr(ref rNPCMerchant,         null,
    "eNPCMerchant", 0, 0, 0.5f, 1, BASETYPE_GROUNDBASED, cAIManager.AITYPE_NPC_SHOP, null);
        // Reuses the eSkele sprite name of the rSkele enemy, with shop AI and ground base type.
        cr(ref rNPCMerchantSkele,        null,
    "eSkele", 0, 0, 0.5f, 1, BASETYPE_GROUNDBASED, cAIManager.AITYPE_NPC_SHOP, null);
        // Reuses eDemon_Spawn but is ground-based, while the rDemon_Spawn enemy using the same
        // sprite flies.
        cr(ref rNPCMerchantDemon,        null,
    "eDemon_Spawn", 0, 0, 0.5f, 1, BASETYPE_GROUNDBASED, cAIManager.AITYPE_NPC_SHOP, null);
        #endregion
        #region Boss 7x+
        // Bosses pass no drops and all use the black dragon projectile. Their death action toggles a
        // boss-specific switch; no two bosses share one.
        cr(ref rBOSS_GoldenRat,      null,
    "eBOSS_GoldenRat", 0, 0, 0.6f, 20, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_BOSS_GENERIC, DBItemTQ.rEnemyProjectile_DragonB, 1, 1, false, null, new cAction(cActionManager.GAME_SWITCH_PROCESSSWITCH, 23));
        // Boss levels in creation order are 20, 32, 44, 65, 34, 88, 105, 140, so the demon boss
        // breaks the rise.
        cr(ref rBOSS_GoblinBoss,      null,
    "eBOSS_GoblinBoss", 0, 0, 0.65f, 32, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_BOSS_GENERIC, DBItemTQ.rEnemyProjectile_DragonB, 1, 1, false, null, new cAction(cActionManager.GAME_SWITCH_PROCESSSWITCH, 51));
        cr(ref rBOSS_CrabKing,      null,
    "eBOSS_CrabKing", 0, 0, 0.7f, 44, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_BOSS_GENERIC, DBItemTQ.rEnemyProjectile_DragonB, 1, 1, false, null, new cAction(cActionManager.GAME_SWITCH_PROCESSSWITCH, 50));
        cr(ref rBOSS_SkeleBoss,      null,
    "eBOSS_SkeleBoss", 0, 0, 0.8f, 65, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_BOSS_GENERIC, DBItemTQ.rEnemyProjectile_DragonB, 1, 1, false, null, new cAction(cActionManager.GAME_SWITCH_PROCESSSWITCH, 87));
        // The only flying boss.
        cr(ref rBOSS_Demon,         null,
    "eBOSS_Demon", 0, 0, 0.8f, 34, BASETYPE_FLYING, cAIManager.AITYPE_ENEMY_BOSS_GENERIC, DBItemTQ.rEnemyProjectile_DragonB, 1, 1, false, null, new cAction(cActionManager.GAME_SWITCH_PROCESSSWITCH, 33));
        // The trailing 1, 1, false are the same for every boss, and null sits where crPlayer
        // passes its audio collection.
        cr(ref rBOSS_IceBoss,      null,
    "eBOSS_IceBoss", 0, 0, 0.9f, 88, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_BOSS_GENERIC, DBItemTQ.rEnemyProjectile_DragonB, 1, 1, false, null, new cAction(cActionManager.GAME_SWITCH_PROCESSSWITCH, 89));
        // Slower than the two bosses before it, 0.6 against 0.8 and 0.9, despite its higher level.
        cr(ref rBOSS_RockBoss,      null,
    "eBOSS_RockBoss", 0, 0, 0.6f, 105, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_BOSS_GENERIC, DBItemTQ.rEnemyProjectile_DragonB, 1, 1, false, null, new cAction(cActionManager.GAME_SWITCH_PROCESSSWITCH, 88));
        // This boss passes an int 1 where the others pass a float for the speed multiplier; it is
        // converted to 1f.
        cr(ref rBOSS_OldKing,      null,
    "eBOSS_OldKing", 0, 0, 1, 140, BASETYPE_GROUNDBASED, cAIManager.AITYPE_ENEMY_BOSS_GENERIC, DBItemTQ.rEnemyProjectile_DragonB, 1, 1, false, null, new cAction(cActionManager.GAME_SWITCH_PROCESSSWITCH, 17));
        #endregion
        #region Player
        // The first crPlayer call, so with mDataPlayer_Total at 0 its array lands in
        // mDataPlayer[0] and the count becomes 1.
        crPlayer(ref rPlayer_NULL, "ePlayer_NULL", 1, mDefaultAudioCollectionPlayer);
        // Each following call takes the next slot, so the warrior is at index 1 and the rogue at
        // index 2.
        crPlayer(ref rPlayer_WARRIOR, "ePlayer_WARRIOR", 1, mDefaultAudioCollectionPlayer);
        crPlayer(ref rPlayer_ROGUE, "ePlayer_ROGUE", 1, mDefaultAudioCollectionPlayer);
        crPlayer(ref rPlayer_MAGE, "ePlayer_MAGE", 1, mDefaultAudioCollectionPlayer);
        crPlayer(ref rPlayer_BARD, "ePlayer_BARD", 1, mDefaultAudioCollectionPlayer);
        crPlayer(ref rPlayer_BLACKSMITH, "ePlayer_BLACKSMITH", 1, mDefaultAudioCollectionPlayer);
        crPlayer(ref rPlayer_CHEF, "ePlayer_CHEF", 1, mDefaultAudioCollectionPlayer);
        crPlayer(ref rPlayer_NINJA, "ePlayer_NINJA", 1, mDefaultAudioCollectionPlayer);
        crPlayer(ref rPlayer_METALIST, "ePlayer_METALIST", 1, mDefaultAudioCollectionPlayer);
        crPlayer(ref rPlayer_MERMAID, "ePlayer_MERMAID", 1, mDefaultAudioCollectionPlayer);
        crPlayer(ref rPlayer_CAT, "ePlayer_CAT", 1, mDefaultAudioCollectionPlayer);
        crPlayer(ref rPlayer_PIRATE, "ePlayer_PIRATE", 1, mDefaultAudioCollectionPlayer);
        // The thirteenth and last call puts the nerd in mDataPlayer[12] and leaves
        // mDataPlayer_Total at 13.
        crPlayer(ref rPlayer_NERD, "ePlayer_NERD", 1, mDefaultAudioCollectionPlayer);
        #endregion
        #endregion
    }

    /// <summary>
    /// Creates a five-entry array of inactive ground-based definitions for one player class,
    /// assigns it through the ref parameter, and appends it to mDataPlayer. It needs mDataPlayer
    /// allocated and mDataPlayer_Total below mDataPlayer's length.
    /// </summary>
    public static void crPlayer(ref cEntityData[] eIn, string spriteNameIn, int otherValIn, cAudioCollection_Entity audioCollectionIn)
    {
        // A fresh array on each call, so calling it again for the same field replaces the field's
        // array without changing earlier mDataPlayer slots.
        eIn = new cEntityData[5];
        // Runs five times, i from 0 to 4, since the length was just set to 5.
        for (int i = 0; i < eIn.Length; i++)
        {
            // The sprite name gets the index appended: with "ePlayer_CAT" and i = 3 it becomes
            // "ePlayer_CAT_3". Each entry has no drops, no projectile, speed 1 and level 1,
            // inactive AI, the same 1, 1, false trailing values the bosses pass, and the given
            // audio collection.
            cr(ref eIn[i], null, spriteNameIn + "_" + i, 0, 0, 1, 1, BASETYPE_GROUNDBASED, cAIManager.AITYPE_INACTIVE, null, 1, 1, false, audioCollectionIn);
        }
        // Stores the same array object that eIn now holds, so later changes through either
        // reference show in both.
        mDataPlayer[mDataPlayer_Total] = eIn;
        // Incremented only after the store, so the slot used is the count before this call.
        mDataPlayer_Total++;
    }
}
