/*
 * Builds the Tourist Quest terrain table. Fifty static cTerrainData fields start null, and
 * loadDatabase passes each one by ref to cr, together with a name, a base type and a subtype.
 * rEmptyMap is registered first; the rest follow in the same order as their field declarations. By
 * base type the table holds 28 ground entries (counting rEmptyMap), 12 walls, 5 water-transition
 * entries, 2 water, 2 pit and 1 BASETYPE_COLLISIONNOSHADOW entry.
 */
using UnityEngine;


/// <summary>
/// `cTerrainData` has all of the terrain related database stuff
///	`DBTerrain` has the actual database
/// Unlike other `DB_` databases, `DBTerrain` is more symbiotic with `cTerrainData` because
/// 	most of the constants we use depend on it
/// </summary>
public class DBTerrainTQ : DBTerrain
{
/// <summary>
/// In this class, the only code that writes these fields is the ref argument of cr in loadDatabase.
/// Read before that runs, a field yields null.
/// </summary>
public static cTerrainData rPit = null;
public static cTerrainData rPit_DepthGraphic = null;
public static cTerrainData rGrass = null;
public static cTerrainData rGrassDark = null;
public static cTerrainData rGrassDirt = null;
public static cTerrainData rDirt = null;
public static cTerrainData rDirtDark = null;
public static cTerrainData rDirtStone= null;
public static cTerrainData rStone = null;
public static cTerrainData rPavement_Grey = null;
public static cTerrainData rPavement_Gold = null;
public static cTerrainData rPavement_Red = null;
public static cTerrainData rPavement_Blue = null;
public static cTerrainData rPavementBorder_Grey = null;
public static cTerrainData rPavementBorder_Gold = null;
public static cTerrainData rPavementBorder_Red = null;
public static cTerrainData rPavementBorder_Blue = null;
public static cTerrainData rSand = null;
public static cTerrainData rGrassSand = null;
public static cTerrainData rDirtSand= null;
public static cTerrainData rFrost = null;
public static cTerrainData rDirtFrost = null;
public static cTerrainData rWater = null;
public static cTerrainData rGrassWater = null;
public static cTerrainData rDirtWater = null;
public static cTerrainData rSandWater = null;
public static cTerrainData rMountain_S = null;
public static cTerrainData rMountain_M = null;
public static cTerrainData rLava = null;
public static cTerrainData rLavaDirtDark = null;
public static cTerrainData rLavaDeep = null;
public static cTerrainData rWall_Brick_Grey = null;
public static cTerrainData rWall_Brick_Gold = null;
public static cTerrainData rWall_Brick_Red = null;
public static cTerrainData rWall_Brick_Blue = null;
public static cTerrainData rWall_Cave_Grey = null;
public static cTerrainData rWall_Cave_Gold = null;
public static cTerrainData rWall_Cave_Red = null;
public static cTerrainData rWall_Cave_Blue = null;
public static cTerrainData rWall_Wood = null;
public static cTerrainData rWall_Wood_Red = null;
public static cTerrainData rWall_Wood_Yellow = null;
public static cTerrainData rBridge_H = null;
public static cTerrainData rBridge_V = null;
public static cTerrainData rWoodenFloorYellow = null;
public static cTerrainData rWoodenFloorRed = null;
public static cTerrainData rWoodenFloorBlue = null;
public static cTerrainData rSnow = null;
public static cTerrainData rSnowDirt= null;
// Empty map data
public static cTerrainData rEmptyMap = null;



/// <summary>
/// The constructor only records this object in mInstance. The static fields stay null until
/// loadDatabase is called.
/// </summary>
public DBTerrainTQ()
{
	// To make the constructor initializes the instance (`mInstance`) of this Singleton
	mInstance = this;
}

public override void loadDatabase()
{
	// Fifty slots: the one rEmptyMap call plus the 49 calls that follow.
	setArraySize(50);
	// Created before every other type and reuses the "tPit" name, but stays a separate entry from
	// rPit, which has a different base type.
	cr(ref rEmptyMap, "tPit", BASETYPE_GROUND, SUBTYPE_NONE);

	// These two pit entries are the only ones with BASETYPE_PIT.
	cr(ref rPit, 						"tPit",						BASETYPE_PIT, SUBTYPE_NONE)	;
	cr(ref rPit_DepthGraphic, 			"tPit_DepthGraphic",						BASETYPE_PIT, SUBTYPE_NONE)	;
	cr(ref rGrass, 						"tGrass",									BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rGrassDark, 					"tGrassDark",								BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rGrassDirt, 					"tGrassDirt",								BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rDirt,						"tDirt",									BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rDirtDark, 					"tDirtDark",								BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rDirtStone, 					"tDirtStone",								BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rStone,						"tStone",									BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rPavement_Grey,				"tPavement_Grey",							BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rPavement_Gold,				"tPavement_Gold",							BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rPavement_Red,				"tPavement_Red",							BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rPavement_Blue,				"tPavement_Blue",							BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rPavementBorder_Grey,		"tPavementBorder_Grey",						BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rPavementBorder_Gold,		"tPavementBorder_Gold",						BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rPavementBorder_Red,			"tPavementBorder_Red",						BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rPavementBorder_Blue,		"tPavementBorder_Blue",						BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rSand,						"tSand",									BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rGrassSand,					"tGrassSand",								BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rDirtSand,					"tDirtSand",								BASETYPE_GROUND, SUBTYPE_NONE)	;
	// rFrost is the only entry with BASETYPE_COLLISIONNOSHADOW. rDirtFrost, just below, is plain
	// ground.
	cr(ref rFrost,						"tFrost",									BASETYPE_COLLISIONNOSHADOW, SUBTYPE_NONE)	;
	cr(ref rDirtFrost,					"tDirtFrost",								BASETYPE_GROUND, SUBTYPE_NONE)	;
	// Water entries are split. rWater and rLavaDeep use BASETYPE_WATER, while the three *Water
	// blends and the two shallower lava entries use BASETYPE_WATER_TRANSITION.
	cr(ref rWater,						"tWater",									BASETYPE_WATER, SUBTYPE_NONE)	;
	cr(ref rGrassWater,					"tGrassWater",								BASETYPE_WATER_TRANSITION, SUBTYPE_NONE)	;
	cr(ref rDirtWater,					"tDirtWater",								BASETYPE_WATER_TRANSITION, SUBTYPE_NONE)	;
	cr(ref rSandWater,					"tSandWater",								BASETYPE_WATER_TRANSITION, SUBTYPE_NONE)	;
	// Same family, different base types: rMountain_S is ground, while rMountain_M is a wall.
	cr(ref rMountain_S,					"tMountain_S",								BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rMountain_M,					"tMountain_M",								BASETYPE_WALL, SUBTYPE_NONE)	;
	// rLava is the only entry whose subtype is not SUBTYPE_NONE. It shares
	// BASETYPE_WATER_TRANSITION with rLavaDirtDark, so only the subtype tells the two apart.
	cr(ref rLava,						"tLava",									BASETYPE_WATER_TRANSITION, SUBTYPE_LAVA)	;
	cr(ref rLavaDirtDark,				"tLavaDirtDark",							BASETYPE_WATER_TRANSITION, SUBTYPE_NONE)	;
	cr(ref rLavaDeep,					"tLavaDeep",								BASETYPE_WATER, SUBTYPE_NONE)	;
	// Eleven consecutive BASETYPE_WALL entries start here. Together with rMountain_M they make up
	// all 12 walls.
	cr(ref rWall_Brick_Grey,			"tWall_Brick_Grey",							BASETYPE_WALL, SUBTYPE_NONE)	;
	cr(ref rWall_Brick_Gold,			"tWall_Brick_Gold",							BASETYPE_WALL, SUBTYPE_NONE)	;
	cr(ref rWall_Brick_Red,				"tWall_Brick_Red",							BASETYPE_WALL, SUBTYPE_NONE)	;
	cr(ref rWall_Brick_Blue,			"tWall_Brick_Blue",							BASETYPE_WALL, SUBTYPE_NONE)	;
	cr(ref rWall_Cave_Grey,				"tWall_Cave_Grey",							BASETYPE_WALL, SUBTYPE_NONE)	;
	cr(ref rWall_Cave_Gold,				"tWall_Cave_Gold",							BASETYPE_WALL, SUBTYPE_NONE)	;
	cr(ref rWall_Cave_Red,				"tWall_Cave_Red",							BASETYPE_WALL, SUBTYPE_NONE)	;
	cr(ref rWall_Cave_Blue,				"tWall_Cave_Blue",							BASETYPE_WALL, SUBTYPE_NONE)	;
	cr(ref rWall_Wood,					"tWall_Wood",								BASETYPE_WALL, SUBTYPE_NONE)	;
	cr(ref rWall_Wood_Red,				"tWall_Wood_Red",							BASETYPE_WALL, SUBTYPE_NONE)	;
	cr(ref rWall_Wood_Yellow,			"tWall_Wood_Yellow",						BASETYPE_WALL, SUBTYPE_NONE)	;
	// Both bridge orientations are registered as ground, so by type they differ from the floors
	// only in name.
	cr(ref rBridge_H,					"tBridge_H",								BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rBridge_V,					"tBridge_V",								BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rWoodenFloorYellow,			"tWoodenFloorYellow",						BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rWoodenFloorRed,				"tWoodenFloorRed",							BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rWoodenFloorBlue,			"tWoodenFloorBlue",							BASETYPE_GROUND, SUBTYPE_NONE)	;
	// The last two ground entries. A new terrain needs its own static field and a cr call here.
	// The setArraySize argument above currently equals the number of cr calls.
	cr(ref rSnow,						"tSnow",									BASETYPE_GROUND, SUBTYPE_NONE)	;
	cr(ref rSnowDirt,					"tSnowDirt",								BASETYPE_GROUND, SUBTYPE_NONE)	;

	// Logs mTotal once all fifty calls have run.
	cUtil.log("Databse terrain TQ loaded! Total=" + mTotal);
}
}
