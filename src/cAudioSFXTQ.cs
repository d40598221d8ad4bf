/*
 * Declares this game's extra sound groups and, in init, binds both the inherited groups and the
 * new ones to their clip names. Each sfx_Set call passes a name, a float from 0.15 to 1.0, and an
 * integer. init runs only once per instance because of mHasBeenInit; until it runs, the groups
 * stay as freshly constructed objects.
 */
using UnityEngine.Audio;

public class cAudioSFXTQ : cAudioSFX
{
    /// <summary>
    /// Static groups are created at type load and filled in place by init, so references taken
    /// earlier still see the configured clips.
    /// </summary>
    public static cAudioClipGroup sAmbience_DungeonSounds = new cAudioClipGroup();
    public static cAudioClipGroup sAmbience_FireLoop = new cAudioClipGroup();


    /// <summary>
    /// All 23 weapon groups declared here are configured in init.
    /// </summary>
    public static cAudioClipGroup sWeaponGeneric = new cAudioClipGroup();
    public static cAudioClipGroup sWarriorHammer = new cAudioClipGroup();
    public static cAudioClipGroup sRogueDart = new cAudioClipGroup();
    public static cAudioClipGroup sMageStaff = new cAudioClipGroup();
    public static cAudioClipGroup sMageIce = new cAudioClipGroup();
    public static cAudioClipGroup sMageFire = new cAudioClipGroup();
    public static cAudioClipGroup sBardLute = new cAudioClipGroup();
    public static cAudioClipGroup sBardHarp = new cAudioClipGroup();
    public static cAudioClipGroup sBardDrum = new cAudioClipGroup();
    public static cAudioClipGroup sBlacksmithHmmer = new cAudioClipGroup();
    public static cAudioClipGroup sChefSpoon = new cAudioClipGroup();
    public static cAudioClipGroup sChefPan = new cAudioClipGroup();
    public static cAudioClipGroup sNinjaShuriken = new cAudioClipGroup();
    public static cAudioClipGroup sNinjaKunai = new cAudioClipGroup();
    public static cAudioClipGroup sGuitar = new cAudioClipGroup();
    public static cAudioClipGroup sGuitarChug = new cAudioClipGroup();
    public static cAudioClipGroup sMermaid = new cAudioClipGroup();
    public static cAudioClipGroup sMermaidShell = new cAudioClipGroup();
    public static cAudioClipGroup sCat = new cAudioClipGroup();
    public static cAudioClipGroup sPirate = new cAudioClipGroup();
    public static cAudioClipGroup sPirateCanon = new cAudioClipGroup();
    public static cAudioClipGroup sNerdPhone = new cAudioClipGroup();
    public static cAudioClipGroup sNerdController = new cAudioClipGroup();



    public cAudioSFXTQ()
    {

    }

    public override void init()
    {
        // Later calls return at once, so init never registers clips twice.
        if (mHasBeenInit)
        {
            return;
        }

        mHasBeenInit = true;
        // The inherited groups from cAudioSFX are configured first, in the same way as the groups
        // declared here.
        sEntity_MonsterDie.sfx_Set(
            "mondie",
            1.0f,
            11);
        sEntity_Leap.sfx_Set(
            "leap",
            0.9f,
            5);
        sEntity_Move_Fly.sfx_Set(
            "flap",
            0.9f,
            4);
        sEntity_Move_FootStep.sfx_Set(
            "footstep",
            0.3f,
            8);
        sEntity_Hurt.sfx_Set(
            "hurt",
            0.4f,
            6);
        sEntity_HurtPlayer.sfx_Set(
            "hurtplayer",
            0.45f,
            5);
        sEntity_LevelUp.sfx_Set(
            "levelUp",
            0.94f,
            1);
        sEntity_MagicalPower.sfx_Set(
            "magicpower",
            0.8f,
            1);
        sEntity_SpecialAttack.sfx_Set(
            "spattack",
            0.7f,
            7);
        sEntity_Sleep.sfx_Set(
            "sleep",
            1.0f,
            1);

        sEntity_SetSpawn.sfx_Set(
            "spawn",
            1.0f,
            1);

        sItem_ConsumeGeneric.sfx_Set(
            "consume",
            0.8f,
            1);
        sItem_PickedUp.sfx_Set(
            "pickup",
            0.2f,
            2);
        sItem_Equip.sfx_Set(
            "equip",
            0.9f,
            1);
        sGUI_PageTurn.sfx_Set(
            "pageturn",
            0.9f,
            1);
        sGUI_DragAndDrop_Activate.sfx_Set(
            "button_move",
            0.4f,
            3);
        sGUI_ButtonAccept.sfx_Set(
            "button_accept",
            0.15f,
            1);
        sGUI_ButtonBack.sfx_Set(
            "button_back",
            0.25f,
            1);
        sMO_Switch.sfx_Set(
            "switch",
            0.8f,
            1);
        sMO_BreakableWallFall.sfx_Set(
            "breakablewallfall",
            1.0f,
            1);
        sMO_BreakableWallHit.sfx_Set(
            "breakablewallhit",
            1.0f,
            1);
        sMO_Chest.sfx_Set(
            "chest",
            1.0f,
            1);
        sMO_Ladder.sfx_Set(
            "ladder",
            1.0f,
            1);
        sMO_BreakGeneric.sfx_Set(
            "mobreak",
            1.0f,
            1);

        // The dungeon group gets the largest integer here, 43. cAudioAmbienceManagerTQ plays it at
        // random volumes.
        sAmbience_DungeonSounds.sfx_Set(
            "dung",
            1.0f,
            43);

        // The fire loop is the only continuous sound cAudioAmbienceManagerTQ.init places in its
        // array, where it starts at volume 0.
        sAmbience_FireLoop.sfx_Set(
            "fireloop",
            1.0f,
            1);


        // The weapon groups are set in alphabetical order of clip name, not in declaration order.
        sBardDrum.sfx_Set(
            "wBardDrum",
            0.95f,
            4);
        sBardHarp.sfx_Set(
            "wBardHarp",
            0.95f,
            3);
        sBardLute.sfx_Set(
            "wBardLute",
            0.95f,
            3);
        sBlacksmithHmmer.sfx_Set(
            "wBlacksmithHammer",
            0.95f,
            3);

        sCat.sfx_Set(
            "wCat",
            0.55f,
            5);

        sChefPan.sfx_Set(
            "wChefPan",
            0.95f,
            3);
        sChefSpoon.sfx_Set(
            "wChefSpoon",
            0.95f,
            3);
        sWeaponGeneric.sfx_Set(
            "wGeneric",
            0.95f,
            5);

        sGuitar.sfx_Set(
            "wGuitar",
            0.95f,
            5);
        // The extra 14 equals 7 here plus the 3, 2 and 2 passed to the three sfx_AddMore calls
        // below, so keep these numbers in step when editing.
        sGuitarChug.sfx_Set(
            "wGuitarChug",
            0.7f,
            7, 14);
        sGuitarChug.sfx_AddMore(
            "wGuitarDeathChug", 0.75f, 3);
        sGuitarChug.sfx_AddMore(
            "wGuitarPinch", 0.6f, 2);
        sGuitarChug.sfx_AddMore(
            "wGuitarSlide", 0.6f, 2);

        sMageFire.sfx_Set(
            "wMageFire",
            0.95f,
            3);
        sMageIce.sfx_Set(
            "wMageIce",
            0.95f,
            3);
        sMageStaff.sfx_Set(
            "wMageStaff",
            0.95f,
            4);

        sMermaid.sfx_Set(
            "wMermaid",
            0.95f,
            3);
        sMermaidShell.sfx_Set(
            "wMermaidShell",
            0.95f,
            3);

        sNerdController.sfx_Set(
            "wNerdController",
            0.95f,
            4);
        sNerdPhone.sfx_Set(
            "wNerdPhone",
            0.95f,
            3);

        sNinjaKunai.sfx_Set(
            "wNinjaKunai",
            0.95f,
            4);
        sNinjaShuriken.sfx_Set(
            "wNinjaShuriken",
            0.95f,
            3);

        sPirate.sfx_Set(
            "wPirate",
            0.55f,
            3);
        sPirateCanon.sfx_Set(
            "wPirateCanon",
            0.6f,
            3);

        sRogueDart.sfx_Set(
            "wRogueDart",
            0.6f,
            3);

        sWarriorHammer.sfx_Set(
            "wWarriorHammer",
            0.95f,
            3);

    }
}
