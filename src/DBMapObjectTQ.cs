/*
 * Builds the table of map object definitions for this game variant. loadDatabase first sets up the
 * table and shared settings, then loads prefabs, builds item drop arrays, and registers each entry
 * through cr, which receives a static cMapObjectData field by ref. The pre helper resolves every
 * prefab under one fixed folder and logs a null result but still returns it. Prefabs used by
 * several entries are loaded once into locals; the rest are loaded inline for each entry. The
 * static fields are handed to cr only when loadDatabase runs, so code that reads them should run
 * after it.
 */
using System;
using UnityEngine;

/// <summary>
/// Derives from DBMapObject, which supplies setArraySize, cr, the BASETYPE_ and VISIBLEBLOCKTYPE_
/// constants, and the fields mInstance, mBaseTypesRequireUpdate, mDefaultAudioCollection and mTotal
/// used below.
/// </summary>
public class DBMapObjectTQ : DBMapObject
{
    /// <summary>
    /// Stores this instance in the inherited mInstance field, so a second construction replaces the
    /// first there. Nothing else is set up until loadDatabase is called.
    /// </summary>
    public DBMapObjectTQ() { mInstance = this; }

    /// <summary>
    /// Loads one prefab by name from the map object folder and returns it, or null if loading
    /// fails.
    /// </summary>
    public GameObject pre(String pathIn)
    {
        // The folder prefix is prepended unchanged, so "mapObject_Door" becomes
        // "Prefab/TQ/MapObjects/mapObject_Door". In C# a null pathIn concatenates as nothing, so
        // it would ask for the folder path itself.
        GameObject result = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/MapObjects/"+pathIn);
        // A missing prefab is only logged, and null is still returned. The log message rebuilds
        // the same prefix by hand, so a change to the folder has to be made in both strings to
        // keep the message accurate.
        if (result == null) { cUtil.log("prefab is null! path=" + "Prefab/TQ/MapObjects/" + pathIn); }
        // Callers in this file pass the result straight into cr or into a local without checking
        // it, so this log line is the only sign of a failed load.
        return result;
        
    }

    /// <summary>
    /// Runs in a fixed order: table setup and the update flag, the default sound set, the shared
    /// prefabs, the drop arrays, then one cr call per entry, and finally a log of mTotal. Each cr
    /// call takes, in order: a drop array or null, a base type, a string or null, a prefab or null,
    /// three booleans, another string or null, three ints, a hit point constant, an int, the
    /// literal 1, null, and optionally an audio collection.
    /// </summary>
    public override void loadDatabase()
    {

        // The 92 passed here equals the number of cr calls in this method, so adding or removing
        // an entry changes that count. The prefab from pre("mapObject") is loaded before any
        // per-entry prefab.
        setArraySize(92, 32, pre("mapObject"));

        // OPEN and FALLSIDE are local to this method and only name the values 0 and 1 for the int
        // arguments of cr. Entries that pass a literal 0 instead, such as the chest, switch and
        // ladders, pass the same value as OPEN.
        int OPEN = 0;
        // FALLSIDE only ever appears in the first of the three int slots. OPEN is used in both the
        // first and the third slot, and the third slot also takes VISIBLEBLOCKTYPE_ constants for
        // rDoor and rWindow.
        int FALLSIDE = 1;
        // Spikes are the only base type whose objects update every frame.
        mBaseTypesRequireUpdate[BASETYPE_SPIKES] = true;




        // Assigned before any entry is registered. Its four arguments follow the same layout as
        // the per-entry collections below: a null first slot, the generic break sound, the shared
        // hit sound and -1.
        mDefaultAudioCollection = new cAudioCollection_MapObject(null, cAudioSFX.sMO_BreakGeneric, cAudioSFX.sMO_Hit,-1);


        #region prefabs
        // Prefabs shared by several entries are loaded once here. A failed load is therefore
        // logged once but reaches every entry that uses it: pDoor feeds both doors, and pLadder
        // feeds the two ladders and the two caves.
        GameObject pDoor = pre("mapObject_Door");
        GameObject pTrapSpikeFloor = pre("mapObject_FloorSpikes");
        GameObject pTrapWallSpikes = pre("mapObject_WallSpikes");
        // pTrapArrowShoot backs all three BASETYPE_SHOOT entries. Two of them add a string
        // argument and "sprite/s1".
        GameObject pTrapArrowShoot = pre("mapObject_TrapArrowShoot");
        // pTrapSpinner, pTrapSwitch and pTrapArrowRotate each back exactly one CW entry and one
        // CCW entry.
        GameObject pTrapSpinner = pre("mapObject_RotatingSpinners");
        GameObject pTrapSwitch = pre("mapObject_RotatingSwitch");
        GameObject pTrapArrowRotate = pre("mapObject_RotatingShoot");
        // pCollisionOverride_None is shared by many decor entries, including the small pot,
        // torches, webs, mine tracks and every Decor entry. pCollisionOverride_Wide is used by
        // rTableL alone.
        GameObject pCollisionOverride_None = pre("mapObject_NoCollision");
        GameObject pCollisionOverride_Wide = pre("mapObject_WideCollision");
        // pPillar serves both rPillar and rPillarBroken, which differ only in their string
        // argument.
        GameObject pPillar = pre("mapObject_Pillar");
        GameObject pLadder = pre("mapObject_Ladder");

        #endregion


        #region item drops

        // Each drop array is a local handed to exactly one breakable entry through cr's first
        // argument. Every cItemDrop here takes an item from DBItemTQ, a float between 0.2 and
        // 0.95, and two ints whose first is never larger than the second.
        cItemDrop[] d_CBarrel = new cItemDrop[]
        {
            new cItemDrop(DBItemTQ.rCoin, 0.9f, 0, 4),
            new cItemDrop(DBItemTQ.rFood_Meat_S, 0.7f, 0, 2),
        };

        // The basket and vase arrays hold only food items and no coins.
        cItemDrop[] d_CBasket = new cItemDrop[]
        {
            new cItemDrop(DBItemTQ.rFood_Apple, 0.5f, 0, 3),
            new cItemDrop(DBItemTQ.rFood_Orange, 0.7f, 0, 2),
        };

        // The crate array is the only one with three entries and the only one with potions. Its
        // coin entry is one of three whose first int is above zero; the urn and coffin hold the
        // other two.
        cItemDrop[] d_CCrate = new cItemDrop[]
        {
            new cItemDrop(DBItemTQ.rCoin, 0.9f, 1, 7),
            new cItemDrop(DBItemTQ.rPotionHP_S, 0.3f, 0, 3),
            new cItemDrop(DBItemTQ.rPotionHP_M, 0.2f, 0, 2),
        };

        // Both vase entries use floats below 0.5, lower than the food floats in the barrel and
        // basket arrays.
        cItemDrop[] d_CVase = new cItemDrop[]
        {
            new cItemDrop(DBItemTQ.rFood_Cheese, 0.35f, 0, 3),
            new cItemDrop(DBItemTQ.rFood_Carrot, 0.4f, 0, 2),
        };


        // The urn and coffin each hold a single coin entry with the same float and lower int, 0.95
        // and 4. Only the upper int differs: 13 for the urn, 15 for the coffin.
        cItemDrop[] d_CUrn = new cItemDrop[]
        {
            new cItemDrop(DBItemTQ.rCoin, 0.95f, 4, 13),
        };

        // Apart from that upper int, the coffin array is identical to the urn array.
        cItemDrop[] d_CCoffin = new cItemDrop[]
        {
            new cItemDrop(DBItemTQ.rCoin, 0.95f, 4, 15),
        };

        // This array is used by rPotL only. rPotS passes null as its first argument and so gets no
        // drops.
        cItemDrop[] d_CPot = new cItemDrop[]
        {
            new cItemDrop(DBItemTQ.rCoin, 0.95f, 0, 4),
        };

        #endregion

        #region MapObject


        // The floor torch and the campfire are the only entries whose audio collection ends in 0
        // rather than -1. Both leave their first two sound slots null.
        cr(ref rFloorTorch, 
        /**/null,  BASETYPE_GENERIC, null, pre("mapObject_FloorTorch"),
        /**/false, false, false, null, 
        /**/FALLSIDE,0,OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null,
        /**/new cAudioCollection_MapObject(null, null, cAudioSFX.sMO_Hit, 0));

                   
        // The chest, switch and shop table set the first two booleans true and the third false.
        // The chest and switch also supply their own first sound in front of the shared hit sound.
        cr(ref rChest, 
        /**/null, BASETYPE_CHEST, null, pre("mapObject_Chest"),
        /**/true, true, false, null,
        /**/0, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null,
        /**/new cAudioCollection_MapObject(cAudioSFX.sMO_Chest,null, cAudioSFX.sMO_Hit, -1));

                   
        // Both doors share pDoor and are told apart only by the strings "0" and "1".
        cr(ref rDoor, 
        /**/null, BASETYPE_AUTODOOR, "0", pDoor,
        /**/false, false, false, null,
        /**/OPEN, 0, VISIBLEBLOCKTYPE_SWITCHBASED_BLOCKWHEN_STATE_0, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The windowed door passes FALLSIDE, 0, OPEN, while rDoor passes OPEN, 0 and a
        // VISIBLEBLOCKTYPE_ constant. So beyond the strings "0" and "1", the two doors also differ
        // in their int slots.
        cr(ref rDoorWindowed, 
        /**/null, BASETYPE_AUTODOOR, "1", pDoor,
        /**/false, false, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The window has no prefab, so it depends on the table-wide fallback given to
        // setArraySize.
        cr(ref rWindow,
        /**/null, BASETYPE_WINDOW, "o_oWindow", null,
        /**/false, false, false, null,
        /**/OPEN, 0, VISIBLEBLOCKTYPE_WINDOW, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // Ladders and caves share pLadder.
        cr(ref rLadderD, 
        /**/null, BASETYPE_LADDER_D, "o_oLadderD", pLadder,
        /**/true, true, true, null,
        /**/0, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null,
        /**/new cAudioCollection_MapObject(cAudioSFX.sMO_Ladder, null,null, -1));

                   
        // The up ladder differs from rLadderD in its second and third booleans and in its second
        // int, which is -4 here and 0 there. rLadderD and rCaveD are the entries with all three
        // booleans true.
        cr(ref rLadderU, 
        /**/null, BASETYPE_LADDER_U, "o_oLadderU", pLadder,
        /**/true, false, false, null,
        /**/0, -4, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null,
        /**/new cAudioCollection_MapObject(cAudioSFX.sMO_Ladder, null, null, -1));

                   
        // Spawn sets the first and third booleans but not the second, the same combination as
        // rCaveU. It registers no audio collection.
        cr(ref rSpawn,
        /**/null, BASETYPE_SPAWN, null, pre("mapObject_Spawn"), 
        /**/true, false, true, null ,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The switch's audio collection differs from the chest's only in its first sound.
        cr(ref rSwitch,
        /**/null, BASETYPE_SWITCH, null, pre("mapObject_Switch"),
        /**/true, true, false, null,
        /**/0, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null,
        /**/new cAudioCollection_MapObject(cAudioSFX.sMO_Switch, null, cAudioSFX.sMO_Hit, -1));

                   
        // The gate passes false, true, false, like the switchable and shooting traps, and supplies
        // no audio collection or string.
        cr(ref rGate,
        /**/null, BASETYPE_GATE, null, pre("mapObject_Gate"),
        /**/false, true, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The plain and switchable spike traps share one prefab each and differ only in the base
        // type and in the second boolean.
        cr(ref rTrapFloorSpikes, 
        /**/null, BASETYPE_SPIKES, null, pTrapSpikeFloor, 
        /**/false, false, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // Besides the base type, only the second boolean changes from rTrapFloorSpikes. The update
        // flag set earlier names BASETYPE_SPIKES only and is not set here for
        // BASETYPE_SPIKES_SWITCHABLE.
        cr(ref rTrapFloorSpikes_Switchable, 
        /**/null, BASETYPE_SPIKES_SWITCHABLE, null, pTrapSpikeFloor,
        /**/false, true, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The wall spikes mirror the floor spikes argument for argument, with pTrapWallSpikes as
        // the prefab.
        cr(ref rTrapWallSpikes, 
        /**/null, BASETYPE_SPIKES, null, pTrapWallSpikes, 
        /**/false, false, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // Pairs with rTrapWallSpikes the same way rTrapFloorSpikes_Switchable pairs with
        // rTrapFloorSpikes.
        cr(ref rTrapWallSpikes_Switchable, 
        /**/null, BASETYPE_SPIKES_SWITCHABLE, null, pTrapWallSpikes,
        /**/false, true, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // This plain shooter leaves both string arguments null, unlike the two variants that
        // follow.
        cr(ref rTrapArrowShoot, 
        /**/null, BASETYPE_SHOOT, null, pTrapArrowShoot,
        /**/false, true, false, null, 
        /**/FALLSIDE, 0, OPEN,cGameSettings.MAPOBJECT_THP_DEFAULT,0,1,null);

                   
        // The spread and fire variants both supply "sprite/s1" as the second string. They differ
        // from each other only in the suffix of the first string, _01 against _02.
        cr(ref rTrapArrowShootSpread, 
        /**/null, BASETYPE_SHOOT, "o_oTrapArrowShoot_top_01", pTrapArrowShoot,
        /**/false, true, false, "sprite/s1",
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

        // Apart from that string, rTrapFireShoot has the same base type, prefab, booleans and ints
        // as rTrapArrowShootSpread.
        cr(ref rTrapFireShoot,
            /**/null, BASETYPE_SHOOT, "o_oTrapArrowShoot_top_02", pTrapArrowShoot,
            /**/false, true, false, "sprite/s1",
            /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);
                   
        // The rotating entries pass 1 for CW and -1 for CCW in the int after the hit points, where
        // every non-rotating entry passes 0. Each CW/CCW pair otherwise matches argument for
        // argument.
        cr(ref rTrapRotatingSpinners_CW, 
        /**/null, BASETYPE_ROTATINGSPINNERS, null, pTrapSpinner, 
        /**/false, true, false, null,
        /**/OPEN, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 1, 1, null);

                   
        // Only the sign of that int, -1 here, separates this from the CW spinner above.
        cr(ref rTrapRotatingSpinners_CCW, 
        /**/null, BASETYPE_ROTATINGSPINNERS, null, pTrapSpinner, 
        /**/false, true, false, null,
        /**/OPEN, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, -1, 1, null);

                   
        // The rotating switch pair follows the spinner pattern, with pTrapSwitch and
        // BASETYPE_ROTATINGSWITCH.
        cr(ref rTrapRotatingSwitch_CW, 
        /**/null, BASETYPE_ROTATINGSWITCH, null, pTrapSwitch,      
        /**/false, true, false, null,
        /**/OPEN, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 1, 1, null);

                   
        // Same as the CW entry above except for the -1.
        cr(ref rTrapRotatingSwitch_CCW, 
        /**/null, BASETYPE_ROTATINGSWITCH, null, pTrapSwitch,
        /**/false, true, false, null,
        /**/OPEN, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, -1, 1, null);

                   
        // The rotating shooter pair uses pTrapArrowRotate and its own base type,
        // BASETYPE_ROTATINGSHOOT, rather than BASETYPE_SHOOT.
        cr(ref rTrapRotatingArrowShoot_CW, 
        /**/null, BASETYPE_ROTATINGSHOOT, null, pTrapArrowRotate,
        /**/false, true, false, null, 
        /**/OPEN, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 1, 1, null);

                   
        // Same as the CW entry above except for the -1.
        cr(ref rTrapRotatingArrowShoot_CCW, 
        /**/null, BASETYPE_ROTATINGSHOOT, null, pTrapArrowRotate, 
        /**/false, true, false, null, 
        /**/OPEN, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, -1, 1, null);

                   
        // The breakable wall is the only entry with more than the default hit points. It also
        // brings its own fall and hit sounds.
        cr(ref rBreakableWall, 
        /**/null,BASETYPE_BREAKABLESTRONG, null, pre("mapObject_BreakableWall"), 
        /**/false, false, false, null,
        /**/OPEN, 0, OPEN, cGameSettings.MAPOBJECT_THP_BREAKABLESTRONG, 0, 1, null,
        /**/new cAudioCollection_MapObject(null, cAudioSFX.sMO_BreakableWallFall, cAudioSFX.sMO_BreakableWallHit, -1));

                   
        // The bed sets only the first boolean, as rLadderU does, and has its own prefab and base
        // type.
        cr(ref rBed, 
        /**/null, BASETYPE_BED, null, pre("mapObject_Bed"), 
        /**/true, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);


                   
        // The collectable is registered with BASETYPE_GENERIC like the decor entries but loads its
        // own prefab and passes no string.
        cr(ref rOrbCollectable, 
        /**/null, BASETYPE_GENERIC, null, pre("mapObject_DragonCoin"), 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // Both cave entries use the same "oCave" string and take up and down behaviour from the
        // ladder base types.
        cr(ref rCaveU, 
        /**/null, BASETYPE_LADDER_U, "oCave", pLadder, 
        /**/true, false, true, null,          
        /**/0, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null,
        /**/new cAudioCollection_MapObject(cAudioSFX.sMO_Ladder, null, null, -1));

                   
        // rCaveD matches rCaveU in string, prefab and audio, but also sets the second boolean, as
        // rLadderD does. Unlike the ladder pair, both caves pass 0 for the second int.
        cr(ref rCaveD, 
        /**/null, BASETYPE_LADDER_D, "oCave", pLadder, 
        /**/true, true, true, null,
        /**/0, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null,
        /**/new cAudioCollection_MapObject(cAudioSFX.sMO_Ladder, null, null, -1));

                   
        // Breakables all share one base type and differ only in drop table and prefab. An
        // entry gets drops only through the first argument.
        cr(ref rBarrel,
        /**/d_CBarrel, BASETYPE_BREAKABLE, null, pre("mapObject_Barrel"),
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // Each breakable loads its prefab inline through pre, so a missing prefab is logged at its
        // own entry and affects no other.
        cr(ref rFruitBasket, 
        /**/d_CBasket, BASETYPE_BREAKABLE, null, pre("mapObject_FruitBasket"), 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The crate gets the three-entry drop array, the largest here.
        cr(ref rCrate,
        /**/d_CCrate, BASETYPE_BREAKABLE, null, pre("mapObject_Crate"), 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rVase, 
        /**/d_CVase, BASETYPE_BREAKABLE, null, pre("mapObject_Vase"), 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The urn and coffin are the entries whose drops start above zero coins.
        cr(ref rUrn, 
        /**/d_CUrn, BASETYPE_BREAKABLE, null, pre("mapObject_Urn"), 
        /**/false, false, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rCoffin, 
        /**/d_CCoffin, BASETYPE_BREAKABLE, null, pre("mapObject_Coffin"), 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // rPotL is the only pot with drops. rPotS further down is a generic entry on the
        // no-collision prefab.
        cr(ref rPotL,
        /**/d_CPot, BASETYPE_BREAKABLE, null, pre("mapObject_PotL"), 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The three trees use BASETYPE_TREE with their own prefabs and no drops, string or audio.
        cr(ref rTreeDead, 
        /**/null, BASETYPE_TREE, null, pre("mapObject_TreeDead"), 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rTreeM,
        /**/null, BASETYPE_TREE, null, pre("mapObject_TreeM"),
        /**/false, false, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rTreeL,
        /**/null, BASETYPE_TREE, null, pre("mapObject_TreeL"),
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // This entry passes OPEN with -2 in the second int. rRockS does the same, and rStool (-3),
        // rLog (-4) and rLadderU (literal 0 with -4) are the other entries with a negative second
        // int.
        cr(ref rPotS, 
        /**/null, BASETYPE_GENERIC, "oPotS", pCollisionOverride_None, 
        /**/false, false, false, null, 
        /**/OPEN, -2, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The left and right wall torches differ only in their string and share
        // pCollisionOverride_None.
        cr(ref rWallTorchL, 
        /**/null, BASETYPE_GENERIC, "oWallTorchL", pCollisionOverride_None, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN,cGameSettings.MAPOBJECT_THP_DEFAULT,0,1,null);

                   
        cr(ref rWallTorchR, 
        /**/null, BASETYPE_GENERIC, "oWallTorchR", pCollisionOverride_None, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN,cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // Passes null for the prefab, like rWindow, so its string is the only value that sets it
        // apart from the other null-prefab decor.
        cr(ref rPlant, 
        /**/null, BASETYPE_GENERIC, "oPlant", null,
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rStaticSpikes, 
        /**/null, BASETYPE_GENERIC, "oStaticSpikes", null,
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rTableRound, 
        /**/null, BASETYPE_GENERIC, "oTableRound", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rTableS, 
        /**/null, BASETYPE_GENERIC, "oTableS", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // This is the only entry on pCollisionOverride_Wide; the other tables pass null.
        cr(ref rTableL, 
        /**/null, BASETYPE_GENERIC, "oTableL", pCollisionOverride_Wide, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The stool's -3 falls between the -2 of the small pot and rock and the -4 of the log.
        cr(ref rStool,
        /**/null, BASETYPE_GENERIC, "oStool", pCollisionOverride_None,
        /**/false, false, false, null,
        /**/OPEN, -3, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The four web corners set only the third boolean. Every entry that sets only that
        // boolean, including the grave, log, floor candles, mine tracks and Decor entries, also
        // uses pCollisionOverride_None.
        cr(ref rWebCornerTL, 
        /**/null, BASETYPE_GENERIC, "oWebCornerTL", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rWebCornerTR, 
        /**/null, BASETYPE_GENERIC, "oWebCornerTR", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rWebCornerBL, 
        /**/null, BASETYPE_GENERIC, "oWebCornerBL", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rWebCornerBR,         
        /**/null, BASETYPE_GENERIC, "oWebCornerBR", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The two gravestones pass a null prefab, while rGrave below uses the no-collision prefab
        // and sets the third boolean.
        cr(ref rGraveStoneS, 
        /**/null, BASETYPE_GENERIC, "oGraveStoneS", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rGraveStoneL, 
        /**/null, BASETYPE_GENERIC, "oGraveStoneL", null, 
        /**/false, false, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rGrave, 
        /**/null, BASETYPE_GENERIC, "oGrave", pCollisionOverride_None,
        /**/false, false, true, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The hay, sacks and wheelbarrow entries are identical except for their strings.
        cr(ref rHay, 
        /**/null, BASETYPE_GENERIC, "oHay", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rSacks, 
        /**/null, BASETYPE_GENERIC, "oSacks", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rWheelbarrow, 
        /**/null, BASETYPE_GENERIC, "oWheelbarrow", null, 
        /**/false, false, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // Both pillar entries go through the shared pPillar local instead of calling pre.
        cr(ref rPillar, 
        /**/null, BASETYPE_GENERIC, "oPillar", pPillar, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rPillarBroken, 
        /**/null, BASETYPE_GENERIC, "oPillarBroken", pPillar, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rWell, 
        /**/null, BASETYPE_GENERIC, "oWell", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rStocks,
        /**/null, BASETYPE_GENERIC, "oStocks", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The three shop signposts differ only in their string suffix.
        cr(ref rSignpostShop_General, 
        /**/null, BASETYPE_GENERIC, "oSignpostShop_General", null,
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rSignpostShop_Weapons, 
        /**/null, BASETYPE_GENERIC, "oSignpostShop_Weapons", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rSignpostShop_Accessory, 
        /**/null, BASETYPE_GENERIC, "oSignpostShop_Accessory", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The campfire is the only BASETYPE_GENERIC entry that passes both a string and an
        // inline-loaded prefab, and it adds its own audio collection.
        cr(ref rCampfire, 
        /**/null, BASETYPE_GENERIC, "oCampfire", pre("mapObject_CampFire"),
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null,
        /**/new cAudioCollection_MapObject(null, null, cAudioSFX.sMO_Hit, 0));

                   
        // The log pairs OPEN with -4 and sets the third boolean. The log pile below keeps the
        // FALLSIDE, 0 defaults.
        cr(ref rLog, 
        /**/null, BASETYPE_GENERIC, "oLog", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/OPEN, -4, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rLogPile, 
        /**/null, BASETYPE_GENERIC, "oLogPile", null, 
        /**/false, false, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rMinecart,
        /**/null, BASETYPE_GENERIC, "oMinecart", null,
        /**/false, false, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rCrystals, 
        /**/null, BASETYPE_GENERIC, "oCrystals", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rStalegs, 
        /**/null, BASETYPE_GENERIC, "oStalegs", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rCactus, 
        /**/null, BASETYPE_GENERIC, "oCactus", null, 
        /**/false, false, false, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The small rock uses the no-collision prefab and -2, like rPotS. The large rock passes a
        // null prefab and the defaults.
        cr(ref rRockS, 
        /**/null, BASETYPE_GENERIC, "oRockS", pCollisionOverride_None, 
        /**/false, false, false, null, 
        /**/OPEN, -2, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rRockL, 
        /**/null, BASETYPE_GENERIC, "oRockL", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rCandleStick, 
        /**/null, BASETYPE_GENERIC, "oCandleStick", null, 
        /**/false, false, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rFloorCandles, 
        /**/null, BASETYPE_GENERIC, "oFloorCandles", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The six mine track pieces, V, H, TL, TR, BL and BR, differ only in their strings.
        cr(ref rMinetrackV, 
        /**/null, BASETYPE_GENERIC, "oMinetrackV", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rMinetrackH, 
        /**/null, BASETYPE_GENERIC, "oMinetrackH", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rMinetrackTL, 
        /**/null, BASETYPE_GENERIC, "oMinetrackTL", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rMinetrackTR, 
        /**/null, BASETYPE_GENERIC, "oMinetrackTR", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rMinetrackBL, 
        /**/null, BASETYPE_GENERIC, "oMinetrackBL", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rMinetrackBR, 
        /**/null, BASETYPE_GENERIC, "oMinetrackBR", pCollisionOverride_None, 
        /**/false, false, true, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        // The ten Decor entries from here on all use the same arguments apart from their strings.
        cr(ref rDecorBloodS, 
        /**/null, BASETYPE_GENERIC, "oDecorBloodS", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rDecorBloodL, 
        /**/null, BASETYPE_GENERIC, "oDecorBloodL", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rDecorStonesS, 
        /**/null, BASETYPE_GENERIC, "oDecorStonesS", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rDecorStonesL, 
        /**/null, BASETYPE_GENERIC, "oDecorStonesL", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rDecorWoodPlank, 
        /**/null, BASETYPE_GENERIC, "oDecorWoodPlank", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rDecorBrokenPots, 
        /**/null, BASETYPE_GENERIC, "oDecorBrokenPots", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rDecorSkulls, 
        /**/null, BASETYPE_GENERIC, "oDecorSkulls", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rDecorBones, 
        /**/null, BASETYPE_GENERIC, "oDecorBones", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rDecorFlowers, 
        /**/null, BASETYPE_GENERIC, "oDecorFlowers", pCollisionOverride_None, 
        /**/false, false, true, null,
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

                   
        cr(ref rDecorMushrooms, 
        /**/null, BASETYPE_GENERIC, "oDecorMushrooms", pCollisionOverride_None, 
        /**/false, false, true, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);


                   
        // The shop table gets its own prefab and base type, and sets the first two
        // booleans like the chest and switch.
        cr(ref rTableShopWide,
        /**/null, BASETYPE_SHOP, null, pre("mapObject_Shop"),
        /**/true, true, false, null, 
        /**/FALLSIDE, 0, OPEN, cGameSettings.MAPOBJECT_THP_DEFAULT, 0, 1, null);

        #endregion

        // Logs mTotal as it stands after the last cr call.
        cUtil.log("Databse mapObject TQ loaded! Total=" + mTotal);

    }

    #region vars
        

    /// <summary>
    /// Each entry is a public static field initialised to a fresh cMapObjectData when the class
    /// loads and passed by ref to cr in loadDatabase. Because of the ref, cr may fill the object or
    /// replace the field's reference, so a reference copied before loadDatabase may not be the
    /// object the field holds afterwards.
    /// </summary>
    public static cMapObjectData rFloorTorch = new cMapObjectData();

    //chest
    public static cMapObjectData rChest = new cMapObjectData();

    //door
    public static cMapObjectData rDoor = new cMapObjectData();
    /// <summary>
    /// Both door fields share one prefab and one base type in their cr calls.
    /// </summary>
    public static cMapObjectData rDoorWindowed = new cMapObjectData();

    //window
    public static cMapObjectData rWindow = new cMapObjectData();

    //ladder
    public static cMapObjectData rLadderD = new cMapObjectData();
    /// <summary>
    /// rLadderU and rLadderD are registered with separate base types, BASETYPE_LADDER_U and
    /// BASETYPE_LADDER_D.
    /// </summary>
    public static cMapObjectData rLadderU = new cMapObjectData();

    //spawn
    public static cMapObjectData rSpawn = new cMapObjectData();

    //switch
    public static cMapObjectData rSwitch = new cMapObjectData();

    //gate
    public static cMapObjectData rGate = new cMapObjectData();

    //traps

    //trap floor spikes
    public static cMapObjectData rTrapFloorSpikes = new cMapObjectData();
    /// <summary>
    /// The switchable spike fields are registered under BASETYPE_SPIKES_SWITCHABLE, while their
    /// plain counterparts use BASETYPE_SPIKES.
    /// </summary>
    public static cMapObjectData rTrapFloorSpikes_Switchable = new cMapObjectData();

    //trap wall spikes
    public static cMapObjectData rTrapWallSpikes = new cMapObjectData();
    public static cMapObjectData rTrapWallSpikes_Switchable = new cMapObjectData();

    //trap shoot arrow
    public static cMapObjectData rTrapArrowShoot = new cMapObjectData();
    /// <summary>
    /// rTrapArrowShootSpread and rTrapFireShoot are set apart from rTrapArrowShoot only by their
    /// two string arguments.
    /// </summary>
    public static cMapObjectData rTrapArrowShootSpread = new cMapObjectData();
    public static cMapObjectData rTrapFireShoot = new cMapObjectData();

    //trap spinner
    public static cMapObjectData rTrapRotatingSpinners_CW = new cMapObjectData();
    /// <summary>
    /// Each CW/CCW field pair is told apart by the sign of one int in its cr call.
    /// </summary>
    public static cMapObjectData rTrapRotatingSpinners_CCW = new cMapObjectData();

    //trap switch rotate
    public static cMapObjectData rTrapRotatingSwitch_CW = new cMapObjectData();
    public static cMapObjectData rTrapRotatingSwitch_CCW = new cMapObjectData();

    //trap rotating shoot
    public static cMapObjectData rTrapRotatingArrowShoot_CW = new cMapObjectData();
    public static cMapObjectData rTrapRotatingArrowShoot_CCW = new cMapObjectData();

    //breakable wall
    public static cMapObjectData rBreakableWall = new cMapObjectData();

    //bed
    public static cMapObjectData rBed = new cMapObjectData();
    
    //collectable
    public static cMapObjectData rOrbCollectable = new cMapObjectData();


    //cave
    public static cMapObjectData rCaveU= new cMapObjectData();
    /// <summary>
    /// Both cave fields reuse the ladder base types and pLadder.
    /// </summary>
    public static cMapObjectData rCaveD = new cMapObjectData();

    //breakables
    public static cMapObjectData rBarrel = new cMapObjectData();
    public static cMapObjectData rFruitBasket = new cMapObjectData();
    public static cMapObjectData rCrate = new cMapObjectData();
    public static cMapObjectData rVase = new cMapObjectData();
    public static cMapObjectData rUrn = new cMapObjectData();
    public static cMapObjectData rCoffin = new cMapObjectData();
    /// <summary>
    /// These seven breakables are the only fields whose cr call passes a drop array.
    /// </summary>
    public static cMapObjectData rPotL = new cMapObjectData();

    //decor
    public static cMapObjectData rTreeDead = new cMapObjectData();
    public static cMapObjectData rTreeM = new cMapObjectData();
    /// <summary>
    /// The three tree fields are the only ones registered with BASETYPE_TREE.
    /// </summary>
    public static cMapObjectData rTreeL = new cMapObjectData();
    public static cMapObjectData rPotS = new cMapObjectData();
    public static cMapObjectData rWallTorchL = new cMapObjectData();
    public static cMapObjectData rWallTorchR = new cMapObjectData();
    public static cMapObjectData rPlant = new cMapObjectData();
    public static cMapObjectData rStaticSpikes = new cMapObjectData();
    public static cMapObjectData rTableRound = new cMapObjectData();
    public static cMapObjectData rTableS = new cMapObjectData();
    /// <summary>
    /// rTableL is the one table registered with the wide collision prefab.
    /// </summary>
    public static cMapObjectData rTableL = new cMapObjectData();
    public static cMapObjectData rStool = new cMapObjectData();
    public static cMapObjectData rWebCornerTL = new cMapObjectData();
    public static cMapObjectData rWebCornerTR = new cMapObjectData();
    public static cMapObjectData rWebCornerBL = new cMapObjectData();
    public static cMapObjectData rWebCornerBR = new cMapObjectData();
    public static cMapObjectData rGraveStoneS = new cMapObjectData();
    public static cMapObjectData rGraveStoneL = new cMapObjectData();
    public static cMapObjectData rGrave = new cMapObjectData();
    public static cMapObjectData rHay= new cMapObjectData();
    public static cMapObjectData rSacks = new cMapObjectData();
    public static cMapObjectData rWheelbarrow = new cMapObjectData();
    public static cMapObjectData rPillar = new cMapObjectData();
    public static cMapObjectData rPillarBroken = new cMapObjectData();
    public static cMapObjectData rWell = new cMapObjectData();
    public static cMapObjectData rStocks = new cMapObjectData();
    public static cMapObjectData rSignpostShop_General = new cMapObjectData();
    public static cMapObjectData rSignpostShop_Weapons = new cMapObjectData();
    public static cMapObjectData rSignpostShop_Accessory = new cMapObjectData();
    public static cMapObjectData rCampfire = new cMapObjectData();
    /// <summary>
    /// rLog is registered with -4 in its second int, the same value as rLadderU.
    /// </summary>
    public static cMapObjectData rLog = new cMapObjectData();
    public static cMapObjectData rLogPile = new cMapObjectData();
    public static cMapObjectData rMinecart= new cMapObjectData();
    public static cMapObjectData rCrystals = new cMapObjectData();
    public static cMapObjectData rStalegs= new cMapObjectData();
    public static cMapObjectData rCactus = new cMapObjectData();
    public static cMapObjectData rRockS = new cMapObjectData();
    public static cMapObjectData rRockL = new cMapObjectData();
    public static cMapObjectData rCandleStick = new cMapObjectData();
    public static cMapObjectData rFloorCandles = new cMapObjectData();
    public static cMapObjectData rMinetrackV = new cMapObjectData();
    public static cMapObjectData rMinetrackH = new cMapObjectData();
    public static cMapObjectData rMinetrackTL = new cMapObjectData();
    public static cMapObjectData rMinetrackTR = new cMapObjectData();
    public static cMapObjectData rMinetrackBL = new cMapObjectData();
    /// <summary>
    /// The six track fields share identical arguments apart from their strings.
    /// </summary>
    public static cMapObjectData rMinetrackBR = new cMapObjectData();
    public static cMapObjectData rDecorBloodS = new cMapObjectData();
    public static cMapObjectData rDecorBloodL = new cMapObjectData();
    public static cMapObjectData rDecorStonesS = new cMapObjectData();
    public static cMapObjectData rDecorStonesL = new cMapObjectData();
    public static cMapObjectData rDecorWoodPlank = new cMapObjectData();
    public static cMapObjectData rDecorBrokenPots = new cMapObjectData();
    public static cMapObjectData rDecorSkulls = new cMapObjectData();
    public static cMapObjectData rDecorBones = new cMapObjectData();
    public static cMapObjectData rDecorFlowers = new cMapObjectData();
    public static cMapObjectData rDecorMushrooms = new cMapObjectData();
    /// <summary>
    /// rTableShopWide is registered last, as the final cr call in loadDatabase.
    /// </summary>
    public static cMapObjectData rTableShopWide = new cMapObjectData();
    #endregion


}
