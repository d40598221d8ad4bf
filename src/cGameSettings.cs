/*
 * Holds the game-wide tuning values and, through init(), fills in the ones that depend on the
 * running device and project setup. Most values are consts or statics with an initialiser. Some
 * statics are left at the language defaults (0, false or null) until init() runs: the layer
 * indices, collision masks, sorting IDs and sprite atlases. init() must therefore run before
 * anything reads those fields. Inside init() the order matters: layer indices come before the
 * masks built from them, and the entity sorting ID comes before the map item ID copied from it.
 * init() then creates the game-specific manager and database objects and loads the sprite atlases.
 */
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// sets all the key variables around game specifically THRONEQUEST.
/// </summary>
public class cGameSettings {
	/// <summary>
	/// A const is fixed at compile time and copied into every place that reads it, so changing one
	/// means rebuilding all code that uses it. The static fields further down can be reassigned
	/// while the game runs.
	/// </summary>
	public const string APP_VERSION = "v1.65";
	/// <summary>
	/// GAME_THRONEQUEST is the only one of these game flags set to true. Because they are consts,
	/// any branch tested on them is settled when the code is compiled.
	/// </summary>
	public const bool ISDEMO = false;
	public const bool GAME_THRONEQUEST = true;
	public const bool GAME_THRONEQUEST2 = false;
	public const bool GAME_9THDAWNREMAKE = false;
	public const bool GAME_9THDAWN3 = false;
	public const bool GAME_DATINGSIM = false;
	public const bool GAME_FLEWFIESADVENTURE = false;
	
	//----------------------------------------------
	//                CORE GAME INFO
	//----------------------------------------------
	public const bool GAMETYPE_2DRPG = true;
	/// <summary>
	/// GAMETYPE_2DRPG, just above, is the only one of the three game-type flags set to true.
	/// </summary>
	public const bool GAMETYPE_2DSIDESCROLLER = false;
	public const bool GAMETYPE_VISUALNOVEL = false;
	
	
	//----------------------------------------------
	//                 INPUT
	//----------------------------------------------
	public const int INPUT_TOUCH_MAXSUPPORTED = 2;
	public const float INPUT_TOUCH_DRAGANDDROP_TIMETHATCOUNTSASASINGLECLICK = 0.4f;
	public const float INPUT_TOUCH_DRAGANDDROP_GRAPHICOFFSET_PERCENTH_Y = 0.05f;
	public const float INPUT_TOUCH_THUMBPADAXISMULT = 1.5f;
	public const float INPUT_TOUCH_TOUCHPADSCREENOFFSET_PERCENTH_X = 0.25f;
	public const float INPUT_TOUCH_TOUCHPADSCREENOFFSET_PERCENTH_Y = 0.25f;
	/// <summary>
	/// Reads as false until init() stores the result of cUtil.useTouchInsteadOfMouse_SLOW() here.
	/// Keeping that result in a field means later code reads it instead of repeating the call.
	/// </summary>
	public static bool INPUT_TOUCH_USETOUCHINSTEADOFMOUSE;
	public static bool INPUT_TOUCH_FLOATINGTHUMBSTICKS = true;
	
	public static bool INPUT_JOYPAD_ENABLED = true;
	public const float INPUT_JOYPAD_DEFAULTANCHORX = 0.8f;
	public const float INPUT_JOYPAD_DEFAULTANCHORY = 0.6f;
	public const float INPUT_JOYPAD_MOVEMENTSPEED = 0.08f;
	public const float INPUT_JOYPAD_DRAGANDDROP_GRAPHICOFFSET_PERCENTH_Y = 0.02f;
	
	
	//----------------------------------------------
	//                 GAMEPLAY RULES
	//----------------------------------------------
	public const bool RULE_WEAPON_CHANGES_CLASS = true;
	
	public const bool RULE_MAPOBJECT_RANDOMISE_TREE_CHILDREN = true; //On load each tree shall PERMANENTLY randomise if has child or not.
	public const bool RULE_SKILL_DETERMINES_SPECIAL_WEAPON = true;
	public const bool RULE_ALWAYSLOADGAMEWITHPLAYERALIVE = true;
	
	public const bool RULE_SAVEGAMEWHENSETSPAWN = true;
	/// <summary>
	/// Has no initialiser, so it stays false unless some other code assigns it; nothing in this
	/// file does.
	/// </summary>
	public static bool RULE_ENTITY_CANJUMP;
	
	public const bool RULE_ENTITY_SPRITEBASED_UNITYANIM_INSTEADOFSPINE = true;
	
	public static bool RULE_BATTERYSAVER_ENABLED_MOBILEONLY;
	public static bool GODOT_IMPORTEDGAMESAVEDATA;
	
	
	//----------------------------------------------
	//                 AI
	//----------------------------------------------
	public const float AI_WANDER_CHANCETOFINDNEWTARGET = 0.7f;
	public const float AI_WANDER_CHANCE = 0.01f;
	public const float AI_WANDER_SPEED = 0.4f;
	public const float AI_WANDER_MAXTILES = 3.0f;
	public const float AI_MELEERANGETILESX = 1.0f;
	public const float AI_MELEERANGETILESY = 0.96f; //0.96 = exactly one top-down tile squished
	/// <summary>
	/// Holds twice AI_WANDER_MAXTILES (3.0 gives 6.0) as its own literal, so changing one does not
	/// change the other.
	/// </summary>
	public const float AI_WANDERMAXTILESx2 = 6.0f;
	/// <summary>
	/// The detection area is 7 tiles across and 5 tiles down. It is much larger than the melee
	/// range of 1 by 0.96 tiles set just above.
	/// </summary>
	public const int AI_ENTITYTARGETDETECTIONTILESX = 7;
	public const int AI_ENTITYTARGETDETECTIONTILESY = 5;
	
	//----------------------------------------------
	//                 AUDIO
	//----------------------------------------------
	public static float AUDIO_VOLUMEMULT_MUSIC = 1f;
	public static float AUDIO_VOLUMEMULT_SFX = 1f;
	public const float AUDIO_VOLUMEMULT_SFX_EXTRA = 0.8f;
	public const float AUDIO_MUSIC_FADESPEEDBASE = 1f;
	public const float AUDIO_MUSIC_FADESPEED_MULTWHENFADINGOUTDURINGCHANGINGMAP = 1.3f;
	public static float AUDIO_MAXHEARINGDISTANCE_UNITYUNITS = 3.0f;
	public static float AUDIO_MAXHEARINGDISTANCE_UNITYUNITS_AMBIENCE = 3.0f;
	public const float AUDIO_MAXHEARINGDISTANCE_UNITYUNITS_CALCMULT = 1.0f;
	public const float AUDIO_MAXHEARINGDISTANCE_UNITYUNITS_AMBIENCE_CALCMULT = 0.6f;
	public static float AUDIO_AMBIENCE_VOLUMEMUTBASE = 0.1f;
	
	//----------------------------------------------
	//                 AUTOSAVE
	//----------------------------------------------
	public static bool AUTOSAVE_ENABLED = true;
	public static float AUTOSAVE_DELAY_SECONDS = 240f;
	
	//----------------------------------------------
	//                 CAMERA
	//----------------------------------------------
	public static bool CAMERA_ALLOWFOLLOWTARGET = true;
	public const float CAMERA_LERPSPEED = 0.14f;
	public const bool CAMERA_USINGPIXELPERFECT = true;
	/// <summary>
	/// Both start at 1, a value that is its own reciprocal. Unlike the GUI scale pair, init() does
	/// not recompute this pair.
	/// </summary>
	public static float CAMERA_PIXELPERFECTSCALE = 1f;
	public static float CAMERA_PIXELPERFECTSCALE_1OVER = 1f;
	public static bool CAMERA_SHAKE_ENABLED = true;
	public static float CAMERA_SHAKE_SPEED = 10f;
	public static float CAMERA_SHAKE_MULT = 0.05f;
	public static float CAMERA_SHAKE_REQUESTMULTMAX = 1.0f;
	
	//----------------------------------------------
	//                 CHEATS
	//----------------------------------------------
	public static bool CHEAT_IMMORTAL;
	
	//----------------------------------------------
	//                 COMBAT
	//----------------------------------------------
	public const float COMBAT_COOLDOWNBASE = 0.25f;
	public const float COMBAT_COOLDOWNMELEEMULT = 5f;
	public const float COMBAT_PROJECTILECHANCE_FORMELEEENTITIES = 0.034f;
	public const float COMBAT_PROJECTILECHANCE_FORRANGEDENTITIES = 0.2f;
	public static float COMBAT_ENEMYCHANCETOCHANGECOMBATTARGETONHITIFALREADYHASTARGET = 0.1f;
	public const float COMBAT_PROJECTILERENDERANGLEOFFSET_DEGREES = -45;
	public const float COMBAT_PROJECTILELIFESPAN = 4f;
	public const float COMBAT_PROJECTILELIFESPAN_MELEE = 0.12f;
	public static bool COMBAT_INVERTAIM;
	public const float COMBAT_PROJECTILE_PROJECTFORWARDSDEFAULT = 0.002f;
	public const float COMBAT_ENEMYLEAP_CHANCE = 0.02f;
	public const float COMBAT_ENEMYLEAP_CHANCE_RANGED = 0.09f;
	public static float COMBAT_ENEMYLEAP_MOVEMENTSPEEDMULT = 1.12f;
	public static float COMBAT_ENEMYLEAP_DURATION = 0.5f;
	
	public const bool COMBAT_MAPOBJECT_PROJECTILE_CANHITENEMIES = false;
	public const float COMBAT_MAPOBJECT_PROJECTILE_PROJECTFORWARDSDEFAULT = 0.1f;
	
	public const float COMBAT_PLAYER_ATTACKMULT_FROMEQUIP = 0.5f;
	public const float COMBAT_PLAYER_ATTACKMULT_FROMLEVEL = 0.3f;
	/// <summary>
	/// At SKILL_MAXLEVEL 100, multiplying by 0.004 gives 0.4. That is close to the 0.5 and 0.3 used
	/// for equipment and level.
	/// </summary>
	public const float COMBAT_PLAYER_ATTACKMULT_FROMSKILL = 0.004f; //s-scaled to 100 since our Max Skill Level is 100.
	public const float COMBAT_PLAYER_ATTACKMULT_OVERALL = 0.73f;
	public const float COMBAT_PLAYER_ATTACK_BASE = 10f;
	public const float COMBAT_PLAYER_DEFENCE_MULT = 0.4f;
	
	public const float COMBAT_ENEMY_ATTACKBASE = 25f;
	public const float COMBAT_ENEMY_ATTACKMULT_PROJECTILE = 0.055f;
	public const float COMBAT_ENEMY_ATTACKMULT_MELEE = 0.6f;
	public const float COMBAT_ENEMY_DEFENCE_MULT = 0.2f;

	//----------------------------------------------
	//                 DATABASE
	//----------------------------------------------
	public const int DBTERRAIN_SPRITE_NUMEROFSIGFIGINFILENAME = 2;//the number of digits in the name of the game file IF we are numbering.


	//----------------------------------------------
	//                 ENTITIES
	//----------------------------------------------
	public const float ENTITY_JUMP_VELOCITY = 0.2f;
	public const float ENTITY_SPRITE_VARIATIONCOOLDOWN = 0.18f;
	/// <summary>
	/// Bosses use a multiplier of 8.5 instead of 8. The base of 50 is the same for both.
	/// </summary>
	public const float ENTITY_ENEMY_THP_BASE = 50f;
	public const float ENTITY_ENEMY_THP_MULT = 8f;
	public const float ENTITY_ENEMY_THP_MULT_BOSS = 8.5f;
	
	public const float ENTITY_LAVA_DEPLETEHPAMOUNT = 0.04f;
	public const float ENTITY_NONPLAYER_MOVEMENTSPEED_MULT = 1.0f;
	
	//----------------------------------------------
	//                 EQUIP
	//----------------------------------------------
	public const int EQUIP_MAXSLOTS = 5;
	/// <summary>
	/// Slot indices must stay below EQUIP_MAXSLOTS.
	/// </summary>
	public const int EQUIP_SLOT_WEAPON = 0;
	/// <summary>
	/// Also serves as the slot type for every accessory. cGameChangerTQ treats an item whose
	/// mEquipmentSlot is 1 as fitting any of slots 1 to 4, and fills the first empty one in that
	/// order.
	/// </summary>
	public const int EQUIP_SLOT_ACCESSORY_1 = 1;
	public const int EQUIP_SLOT_ACCESSORY_2 = 2;
	public const int EQUIP_SLOT_ACCESSORY_3 = 3;
	/// <summary>
	/// The last slot index, 4, is one below EQUIP_MAXSLOTS (5), as the summary on the weapon slot
	/// requires. cGameChangerTQ uses these values directly as indices into mEquipSlot.
	/// </summary>
	public const int EQUIP_SLOT_ACCESSORY_4 = 4;
	
	//----------------------------------------------
	//                 FALLMANAGER
	//----------------------------------------------
	public const float FALL_HPDEPLETEPERCENT_FROMPLAYER = -0.32f;
	
	//----------------------------------------------
	//                 GAMESAVE
	//----------------------------------------------
	public const int GAMESAVE_MAXSAVESLOTS = 4;
	
	//----------------------------------------------
	//                 GUI
	//----------------------------------------------
	public static float GUI_SCREENSIZESCALE = 1f;
	/// <summary>
	/// Both GUI scale fields start at 1 and keep that value until init() replaces them with the
	/// screen-based scale and its reciprocal.
	/// </summary>
	public static float GUI_SCREENSIZESCALE_1OVER = 1f;
	public static bool GUI_SCALEWINDOWSTOSAFEAREA_MOBILE = true;
	public static float GUI_SUBSCALE_MINSUPORTED_ASPECTRATIO = 1.5136719f;
	public static float GUI_SUBSCALE_MINSUPORTED_ASPECTRATIO_DIFFMULT = 0.75f;
	public static float GUI_SUBSCALE = 1f;
	public static float GUI_CORNERS_BLOOD_FADESPEED_IN = 8f;
	public static float GUI_CORNERS_BLOOD_FADESPEED_OUT = 1f;
	public static float GUI_CORNERS_BLOOD_BASESCALE_X = 3.4f;
	public static float GUI_CORNERS_BLOOD_BASESCALE_Y = 4.8f;
	public static float GUI_CORNERS_BLOOD_MAXALPHA = 0.9f;
	public static float GUI_CORNERS_BLOOD_REQUESTMULT = 1.5f;
	public static float GUI_DIALOGUEBOX_TEXTSPEED = 50f;
	public static float GUI_FADEMANAGER_BASESPEED = 1f;
	public static float GUI_FADEMANAGER_CRITICALWINDOW_SPEED = 3f;
	public static float GUI_FADEMANAGER_CRITICALWINDOW_ALPHA = 0.8f;
	/// <summary>
	/// Design height of the GUI; init() computes GUI_SCREENSIZESCALE from it.
	/// </summary>
	public const float GUI_TARGETGUI_H = 1000f;
	
	public const float GUI_DEFAULTBUTTONSPEED_FADE = 2.4f;
	public const float GUI_DEFAULTBUTTONSPEED_MOVE = 0.13f;
	public const float GUI_DRAGANDDROP_HOVERPROCESSDELAY = 0.4f;
	public const int GUI_EQUIP_NUMBEROFBUFFSDISPLAYEDFORITEM = 2;
	public const int GUI_FULLMAP_CURSOROFFSET_X = 0;
	public const int GUI_FULLMAP_CURSOROFFSET_Y = 0;
	/// <summary>
	/// A 5 by 5 grid gives 25 inventory slots.
	/// </summary>
	public const int GUI_INV_SLOTS_X = 5;
	public const int GUI_INV_SLOTS_Y = 5;
	public const float GUI_INV_SLOTSPACINGOFFSET_X = -1f;
	public const float GUI_INV_SLOTSPACINGOFFSET_Y = -1f;
	public static int GUI_HOTBAR_TOTALSLOTS_MAIN = 10;
	public const float GUI_MINIMAP_TARGET_UV_FOROVERWORLD = 0.1f;
	public const float GUI_MINIMAP_UV_MULT_FORDUNGEON = 0.5f;
	public const float GUI_MINIMAP_ALPHA = 0.8f;
	public static float GUI_MAPHPBAR_OFFSETY = 0.08f;
	
	public const int GUI_SHOP_SLOTSPERSHOP = 5;
	

	
	//----------------------------------------------
	//                 ITEMS!!!
	//----------------------------------------------
	public static float ITEM_DROPS_PROBABILITYMULT_ENTITY = 0.15f;
	public static float ITEM_DROPS_PROBABILITYMULT_MAPOBJECT = 1.0f;
	public const float ITEM_COOLDOWNMULT_POTION = 0.2f;
	public const float ITEM_COOLDOWNMULT_FOOD = 0.5f;
	public const float ITEM_PRICEMULT_POTION = 1.0f;
	public const float ITEM_PRICEMULT_FOOD = 1.0f;
	public const float ITEM_PLAYERWEAPON_BASEATTACK = 3f;
	public const float ITEM_PLAYERWEAPON_ATTACKLEVELMULT = 5f;
	public const float ITEM_PLAYERWEAPON_ATTACKRANKMULT = 0.4f;
	public const float ITEM_PLAYERWEAPON_COMBATSPEEDMULT = 0.72f;
	public const float ITEM_PLAYERWEAPON_ATTACK_TO_ITEMPRICE_MULT = 8.23f;
	
	public const float ITEM_ACCESSORY_ITEMPRICE_MULT = 1.0f;
	
	//----------------------------------------------
	//                 ITEMMAP
	//----------------------------------------------
	public const int ITEM_MAP_TIMETILLEXPIRE = 2 * 60; //120 = two minutes
	/// <summary>
	/// 80 percent of ITEM_MAP_TIMETILLEXPIRE, 96 seconds.
	/// </summary>
	public const int ITEM_MAP_TIMETILLEXPIRE_80PERCENT = 80 * ITEM_MAP_TIMETILLEXPIRE/100;
	public const int ITEM_MAP_MAXITEMSONMAP = 200;
	public const float ITEM_MAP_MAPGRAPHIC_TILEOFFSETX = +0f;
	public const float ITEM_MAP_MAPGRAPHIC_TILEOFFSETY = -0.5f;
	
	//----------------------------------------------
	//                 PROJECTILES
	//----------------------------------------------
	public const float ITEM_PROJECTILE_ROTATION_SLOW = 0.2f;
	public const float ITEM_PROJECTILE_ROTATION = 0.35f;
	
	//----------------------------------------------
	//                 USAGE
	//----------------------------------------------
	public const float ITEM_USAGE_POTION_RECOVER_MULT = 1.3f;
	public const float ITEM_USAGE_FOOD_RECOVER_MULT = 1.3f;
	
	//----------------------------------------------
	//                 LANGUAGE
	//----------------------------------------------
	public static string LANGUAGE_GUI_MESSAGE_LEAVEGAME = "";
	public static string LANGUAGE_GUI_MESSAGE_DELETEGAME = "";
	public static string LANGUAGE_GUI_MESSAGE_FORCEKILL = "";
	
	//----------------------------------------------
	//                 LIGHTING
	//----------------------------------------------
	public const bool LIGHTING_ENABLED = true;
	public const float LIGHTING_SOFTTRANSITIONSPEED = 1f;
	
	//----------------------------------------------
	//                 MAPOBJECT
	//----------------------------------------------
	public static bool MAPPING_LOSENABLED = true;
	
	public const float MAPOBJECT_THP_DEFAULT = 8f;
	public const float MAPOBJECT_THP_BREAKABLESTRONG = 27.0f;
	public const float MAPOBJECT_COMBAT_PROJECTILEATTACK_THPPERCENT = 0.18f;
	public const bool MAPOBJECT_AUTODOOR_CANBELOCKED = false;
	
	//----------------------------------------------
	//                 MAPPING
	//----------------------------------------------
	public const int MAPPING_MAXMAPS = 5;
	public const int MAPPING_TILESINMAP = 1000;
	public static float UNITY_TILEW;
	public static float UNITY_TILEH;
	public static float UNITY_TILEWHALF;
	public static float UNITY_TILEHHALF;
	public static float UNITY_PIXELW;
	public static float UNITY_PIXELH;
	public static bool MAPPING_TERRAINRENDERORDER_USEPREDEFINEDGROUPS;
	public static int MAPPING_TERRAINRENDERORDER_USEPREDEFINEDGROUPS_RESOLVEDWALLSHADOWINDEX_SETINTERRAINDATABASE;
	public const int MAPPING_TILEDESIGNEDW = 12;
	public const int MAPPING_TILEDESIGNEDH = 12;
	public const int MAPPING_TARGETTILESH = 11;
	
	/// <summary>
	/// Equals MAPPING_TILEDESIGNEDH (12) times MAPPING_TARGETTILESH (11), which is 132. It is
	/// written as a separate literal, so it does not follow changes to either of those values.
	/// </summary>
	public const int MAPPING_PIXELPERFECTCAMERASIZE = 132;
	
	//----------------------------------------------
	//                 MAPTEXT
	//----------------------------------------------
	public const float MAPTEXT_TILEOFFSETX = +0f;
	public const float MAPTEXT_TILEOFFSETY = -0.5f;
	public const float MAPTEXT_DURATION = 0.8f;
	public const float MAPTEXT_STARTTOFADEOUTTIME = 0.3f;
	public const float MAPTEXT_MOVESPEED_Y = 0.25f;
	
	//----------------------------------------------
	//                 PATH
	//----------------------------------------------
	public const string PATH_MAP = "Maps/TQ/";
	public const string PATH_PREFAB_UNIQUE = "Prefab/TQ/";
	public const string PATH_GAMESAVE = "SaveData/";
	public const string PATH_AUDIO_MUSIC = "Audio/Music/";
	public const string PATH_AUDIO_SFX = "Audio/SFX/";
	public const string PATH_CONFIG = "";
	public const string PATH_RESOURCE_BACKGROUNDS = "";
	
	//----------------------------------------------
	//                 PHYSICS
	//----------------------------------------------
	public const float PHYSICS_GRAVITY = 1.0f;
	
	
	//----------------------------------------------
	//                 PLAYERS
	//----------------------------------------------
	public const float PLAYER_HP_THP_BASE = 100f;
	public const float PLAYER_HP_THP_MULT = 3.4f;
	public static float PLAYER_REGEN_BASEHP = 4f;
	public static float PLAYER_REGEN_THPMULT = 0.02f;
	public const int PLAYER_MAXPLAYERS = 4;
	public const float PLAYER_MP_BASETMP = 1000f;
	public const bool PLAYER_MP_STARTWITHFULL = false;
	public const float PLAYER_SP_BASETSP = 1000f;
	
	public static float PLAYER_MOVEMENT_BASESPEED = 0.6f;
	public static float PLAYER_MOVEMENT_SLOWDOWNWHENATTACKINGMULT = 0.6f;
	/// <summary>
	/// Starts at 1, the top of the range from PLAYER_MOVEMENT_CURRENTOPTIONALMULT_MIN (0.8) to
	/// PLAYER_MOVEMENT_CURRENTOPTIONALMULT_MAX (1.0) declared just below.
	/// </summary>
	public static float PLAYER_MOVEMENT_CURRENTOPTIONALMULT = 1f;
	public const float PLAYER_MOVEMENT_CURRENTOPTIONALMULT_MAX = 1.0f;
	public const float PLAYER_MOVEMENT_CURRENTOPTIONALMULT_MIN = 0.8f;
	public const float PLAYER_MOVEMENT_MAXMOVEMENTBUFFMULT = 1.3f;
	
	/// <summary>
	/// The player level cap matches SKILL_MAXLEVEL, which the COMBAT_PLAYER_ATTACKMULT_FROMSKILL
	/// scaling is based on.
	/// </summary>
	public const int PLAYER_MAXLEVEL = 100;
	public const float PLAYER_LEVEL_EXPTNL_BASE = 50f;
	public const float PLAYER_LEVEL_EXPTNL_MULT = 1f;
	public const float PLAYER_LEVEL_EXP_FROMDEADENEMY_MULT = 1f;
	
	public const float PLAYER_SKILL_EXPTNL_BASE = 50f;
	public const float PLAYER_SKILL_EXPTNL_MULT = 1f;
	
	public const bool PLAYER_SPECIALPOWER_USESYSTEM = true;
	public const float PLAYER_SPECIALPOWER_GAINMULT = 2f;
	public const float PLAYER_SPECIALPOWER_DEPLETEMULT = 40f;
	public const float PLAYER_SPECIALPOWER_DEPLETEMULT_WHENFIRE = 75f;
	public const float PLAYER_SPECIALPOWER_ATTACKMULT = 1.25f; //all special power attacks are stronger than normal, 25% more
	public const float PLAYER_SPECIALPOWER_PROJECTILESCALE = 1.5f;
	
	public const int PLAYER_EQUIP_SPECIALPOWER_TIERS = 5;
	
	public const int PLAYER_EQUIP_RANK_TIERS = 5;//always 5
	
	public static bool PLAYER_HASCOMPLETEDGAME;
	
	public const float PLAYER_IMMORTAL_AFTER_RESPAWN = 3.5f;
	
	//----------------------------------------------
	//                 SHOP
	//----------------------------------------------
	public const int SHOP_DEFAULTMAXITEMS = 5;
	/// <summary>
	/// This is the only double among the multipliers. Arithmetic that mixes it with the float
	/// values is carried out in double.
	/// </summary>
	public const double SHOP_SELLMULTIPLIER = 0.12;
	public const bool SHOP_CANSELLEQUIPPEDITEMS = false;
	
	//----------------------------------------------
	//                 SKILL
	//----------------------------------------------
	public const int SKILL_MAXSPECIALTIERS = 5;
	public const int SKILL_MAXLEVEL = 100;
	public const float SKILL_GAINMULT_FROMCOMBAT = 0.3f;
	public const float SKILL_GAINMULT_FROMCRAFT = 1f;
	
	//----------------------------------------------
	//                 SPLASH
	//----------------------------------------------
	public const string SPLASH_SCENENAME = "sceneAppState_Splash";
	public const float SPLASH_FADESPEEDMULT = 2.5f;
	public const float SPLASH_DELAYTIME = 0.7f;
	

	
	//----------------------------------------------
	//                 TRAP
	//----------------------------------------------
	public const float TRAP_SPIKES_PERCENTAGEDAMAGEDEALT = -0.28f;
	public const float TRAP_BLADES_PERCENTAGEDAMAGEDEALT = -0.18f;
	public const float TRAP_BLADES_AGAINSTENEMIESMULT = 0.3f;
	
	/// <summary>
	/// All layer, mask and sorting fields below read as 0 until init() sets them, so any lookup
	/// done earlier gets layer 0.
	/// </summary>
	public static int LAYER_TERRAIN_GROUND;
	public static int LAYER_TERRAIN_WATER;
	public static int LAYER_TERRAIN_WALL;
	public static int LAYER_ENTITY_GROUND;
	public static int LAYER_ENTITY_WATER;
	public static int LAYER_ENTITY_FLYING;
	public static int LAYER_MAPOBJECT;
	public static int LAYER_MAPITEM;
	
	public static int LAYERMASK_ENTITYCOLLISION_GROUND;
	public static int LAYERMASK_ENTITYCOLLISION_WATER;
	public static int LAYERMASK_ENTITYCOLLISION_FLYING;
	public static int LAYERMASK_ANYENTITIES;
	
	public static int SORTINGORDER_ID_ENTITY;
	public static int SORTINGORDER_ID_MAPTEXT;
	public static int SORTINGORDER_ID_MAPITEM_MAPGRAPHIC;
	public static int SORTINGORDER_ID_MAPITEM_NORMALITEM;
	
	/// <summary>
	/// Null until init() loads them. Four of the five fields end up pointing to the same terrain
	/// atlas.
	/// </summary>
	public static SpriteAtlas mSpriteAtlas_GameTerrain;
	public static SpriteAtlas mSpriteAtlas_GameEntity;
	public static SpriteAtlas mSpriteAtlas_GameMapObject;
	public static SpriteAtlas mSpriteAtlas_GameItem;
	public static SpriteAtlas mSpriteAtlas_GUI;
	
	
	public static void init() {
		// The touch choice is settled once per call to init(), before any of the screen-dependent
		// scaling.
		INPUT_TOUCH_USETOUCHINSTEADOFMOUSE = cUtil.useTouchInsteadOfMouse_SLOW();
		// Scales the GUI to the GUI_TARGETGUI_H design height; on a 1080-pixel screen this gives
		// 1000/1080, about 0.926.
		GUI_SCREENSIZESCALE = GUI_TARGETGUI_H / Screen.height;
		// Stored as a reciprocal so later code can multiply instead of divide. On a 1080-pixel
		// screen the scale is 1000/1080, so this is 1.08.
		GUI_SCREENSIZESCALE_1OVER = 1f / GUI_SCREENSIZESCALE;
		// Each name must match a layer defined in the Unity project settings. NameToLayer returns
		// -1 for an unknown name, and in C# 1 << -1 shifts by 31, so the mask code below would
		// then set bit 31.
		LAYER_TERRAIN_GROUND = LayerMask.NameToLayer("terrainGround");
		LAYER_TERRAIN_WATER = LayerMask.NameToLayer("terrainWater");
		LAYER_TERRAIN_WALL = LayerMask.NameToLayer("terrainWall");
		LAYER_ENTITY_GROUND = LayerMask.NameToLayer("entityGround");
		LAYER_ENTITY_WATER = LayerMask.NameToLayer("entityWater");
		LAYER_ENTITY_FLYING = LayerMask.NameToLayer("entityFlying");
		LAYER_MAPOBJECT = LayerMask.NameToLayer("mapObject");
		LAYER_MAPITEM = LayerMask.NameToLayer("mapItem");
		
		// Ground entities are blocked by water, walls and map objects; water entities by ground,
		// walls and map objects; flying entities only by walls and map objects. For example, if
		// terrainWater were layer 9, its term here would be 1 << 9 = 512.
		LAYERMASK_ENTITYCOLLISION_GROUND = (1 << LAYER_TERRAIN_WATER) | (1 << LAYER_TERRAIN_WALL) | (1 << LAYER_MAPOBJECT);
		LAYERMASK_ENTITYCOLLISION_WATER = (1 << LAYER_TERRAIN_GROUND) | (1 << LAYER_TERRAIN_WALL) | (1 << LAYER_MAPOBJECT);
		LAYERMASK_ENTITYCOLLISION_FLYING = (1 << LAYER_TERRAIN_WALL) | (1 << LAYER_MAPOBJECT);
		// Combines the three entity layers, so a single mask matches an entity whatever way it
		// moves.
		LAYERMASK_ANYENTITIES = (1 << LAYER_ENTITY_GROUND) | (1 << LAYER_ENTITY_WATER) | (1 << LAYER_ENTITY_FLYING);
		
		SORTINGORDER_ID_ENTITY = SortingLayer.NameToID("entity");
		SORTINGORDER_ID_MAPTEXT = SortingLayer.NameToID("mapText");
		SORTINGORDER_ID_MAPITEM_MAPGRAPHIC = SortingLayer.NameToID("mapItem_MapGraphic");
		// Map items share the entity sorting layer ID. This line must come after
		// SORTINGORDER_ID_ENTITY is set, or it would copy 0.
		SORTINGORDER_ID_MAPITEM_NORMALITEM = SORTINGORDER_ID_ENTITY;
		
		//initialising base classes, these are for our game
		new cGameChangerTQ();
		new cGameSpecificFunctionsTQ();
		new cActionManagerTQ();
		new cAIManagerTQ();
		new cNewGameManagerTQ();
		new cFormulaManagerTQ();
		
		// As with the managers above, each database object is created and the reference is
		// discarded.
		new DBSkillTQ();
		new DBTerrainTQ();
		new DBEntityTQ();
		new DBMapObjectTQ();
		new DBItemTQ();
		new DBShopTQ();
		new DBPOITQ();
		new DBSwitchTQ();
		new DBTreasureTQ();
		new DBMapTQ();
		
		// Resources.Load looks up the path under a Resources folder and returns null if no
		// SpriteAtlas exists there.
		mSpriteAtlas_GameTerrain = Resources.Load<SpriteAtlas>("SpriteAtlas/TQ/terrain");
		// Entities, map objects and items all read their sprites from the terrain atlas. Only the
		// GUI loads a separate atlas.
		mSpriteAtlas_GameEntity = mSpriteAtlas_GameTerrain;
		mSpriteAtlas_GameMapObject = mSpriteAtlas_GameTerrain;
		mSpriteAtlas_GameItem = mSpriteAtlas_GameTerrain;
		mSpriteAtlas_GUI = Resources.Load<SpriteAtlas>("SpriteAtlas/TQ/gui");
	}
}
