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
/// These fields stay null until loadDatabase runs and assigns them through cr.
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
/// Assigning the shared instance here makes this subclass the one reached through mInstance.
/// </summary>
public DBTerrainTQ()
{
	// To make the constructor initializes the instance (`mInstance`) of this Singleton
	mInstance = this;
}

/// <summary>
/// Fills the terrain table for this variant. setArraySize(50) covers rEmptyMap plus the 49 tile
/// types below. Other code keeps terrain by creation order, so new types belong at the end.
/// </summary>
public override void loadDatabase()
{
	setArraySize(50);
	// Created before every other type and reuses the "tPit" name, but stays a separate entry from
	// rPit, which has different numbers.
	cr(ref rEmptyMap, "tPit", 0, 0);

	// The third and fourth arguments differ per type. Tiles of the same family share a value in
	// the third, for example every wall uses 1 and every water edge uses 3.
	cr(ref rPit, 						"tPit",						4, 0)	;
	cr(ref rPit_DepthGraphic, 			"tPit_DepthGraphic",						4, 0)	;
	cr(ref rGrass, 						"tGrass",									0, 0)	;
	cr(ref rGrassDark, 					"tGrassDark",								0, 0)	;
	cr(ref rGrassDirt, 					"tGrassDirt",								0, 0)	;
	cr(ref rDirt,						"tDirt",									0, 0)	;
	cr(ref rDirtDark, 					"tDirtDark",								0, 0)	;
	cr(ref rDirtStone, 					"tDirtStone",								0, 0)	;
	cr(ref rStone,						"tStone",									0, 0)	;
	cr(ref rPavement_Grey,				"tPavement_Grey",							0, 0)	;
	cr(ref rPavement_Gold,				"tPavement_Gold",							0, 0)	;
	cr(ref rPavement_Red,				"tPavement_Red",							0, 0)	;
	cr(ref rPavement_Blue,				"tPavement_Blue",							0, 0)	;
	cr(ref rPavementBorder_Grey,		"tPavementBorder_Grey",						0, 0)	;
	cr(ref rPavementBorder_Gold,		"tPavementBorder_Gold",						0, 0)	;
	cr(ref rPavementBorder_Red,			"tPavementBorder_Red",						0, 0)	;
	cr(ref rPavementBorder_Blue,		"tPavementBorder_Blue",						0, 0)	;
	cr(ref rSand,						"tSand",									0, 0)	;
	cr(ref rGrassSand,					"tGrassSand",								0, 0)	;
	cr(ref rDirtSand,					"tDirtSand",								0, 0)	;
	cr(ref rFrost,						"tFrost",									5, 0)	;
	cr(ref rDirtFrost,					"tDirtFrost",								0, 0)	;
	cr(ref rWater,						"tWater",									2, 0)	;
	cr(ref rGrassWater,					"tGrassWater",								3, 0)	;
	cr(ref rDirtWater,					"tDirtWater",								3, 0)	;
	cr(ref rSandWater,					"tSandWater",								3, 0)	;
	cr(ref rMountain_S,					"tMountain_S",								0, 0)	;
	cr(ref rMountain_M,					"tMountain_M",								1, 0)	;
	// The only type with a nonzero fourth argument.
	cr(ref rLava,						"tLava",									3, 1)	;
	cr(ref rLavaDirtDark,				"tLavaDirtDark",							3, 0)	;
	cr(ref rLavaDeep,					"tLavaDeep",								2, 0)	;
	cr(ref rWall_Brick_Grey,			"tWall_Brick_Grey",							1, 0)	;
	cr(ref rWall_Brick_Gold,			"tWall_Brick_Gold",							1, 0)	;
	cr(ref rWall_Brick_Red,				"tWall_Brick_Red",							1, 0)	;
	cr(ref rWall_Brick_Blue,			"tWall_Brick_Blue",							1, 0)	;
	cr(ref rWall_Cave_Grey,				"tWall_Cave_Grey",							1, 0)	;
	cr(ref rWall_Cave_Gold,				"tWall_Cave_Gold",							1, 0)	;
	cr(ref rWall_Cave_Red,				"tWall_Cave_Red",							1, 0)	;
	cr(ref rWall_Cave_Blue,				"tWall_Cave_Blue",							1, 0)	;
	cr(ref rWall_Wood,					"tWall_Wood",								1, 0)	;
	cr(ref rWall_Wood_Red,				"tWall_Wood_Red",							1, 0)	;
	cr(ref rWall_Wood_Yellow,			"tWall_Wood_Yellow",						1, 0)	;
	cr(ref rBridge_H,					"tBridge_H",								0, 0)	;
	cr(ref rBridge_V,					"tBridge_V",								0, 0)	;
	cr(ref rWoodenFloorYellow,			"tWoodenFloorYellow",						0, 0)	;
	cr(ref rWoodenFloorRed,				"tWoodenFloorRed",							0, 0)	;
	cr(ref rWoodenFloorBlue,			"tWoodenFloorBlue",							0, 0)	;
	cr(ref rSnow,						"tSnow",									0, 0)	;
	cr(ref rSnowDirt,					"tSnowDirt",								0, 0)	;

	cUtil.log("Databse terrain TQ loaded! Total=" + mTotal);
}
}
