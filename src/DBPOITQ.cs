using UnityEngine;

/// <summary>
/// Point of Interest Database. Tourist Quest Variant
/// </summary>
public class DBPOITQ : DBPOI
{

/// <summary>
/// Assigning the shared instance here makes whichever DBPOI subclass is constructed the one the
/// rest of the game reaches through mInstance.
/// </summary>
public DBPOITQ()
{
	// To make the constructor initializes the instance (`mInstance`) of this Singleton
	mInstance = this;
}



/// <summary>
/// Fills the point table for this variant. The number passed to setArraySize should match the count
/// of cr calls below, here 39.
/// </summary>
public override void loadDatabase()
{
	// Sized before any cr call so every entry below has a slot.
	setArraySize(39);
	//set mBaseTypeCursorSprite before cr method
	{
		// Marker sprites and animations are per base type, and each cr call below reads the slot of
		// its base type, so the tables must be filled first.
		var atlas = cGameSettings.mSpriteAtlas_GUI;
		mBaseTypeCursorSprite[BASETYPE_MYLOCATION] = atlas.GetSprite("gui_minimapMarker");
		mBaseTypeCursorSprite[BASETYPE_DUNGEON] = atlas.GetSprite("gui_minimapCrown_Icon_Cave");
		mBaseTypeCursorSprite[BASETYPE_LADDER] = atlas.GetSprite("gui_minimapCrown_Icon_Ladder");
		mBaseTypeCursorSprite[BASETYPE_CASTLE] = atlas.GetSprite("gui_minimapCrown");

		// Each animation name pairs with the sprite at the same slot.
		mBaseTypeAnimationName[BASETYPE_MYLOCATION] = "mapCursor_UpAndDown";
		mBaseTypeAnimationName[BASETYPE_DUNGEON] = "mapCursor_FlickerSlow";
		mBaseTypeAnimationName[BASETYPE_LADDER] = "mapCursor_FlickerSlow";
		mBaseTypeAnimationName[BASETYPE_CASTLE] = "mapCursor_UpAndDown";
	}

	// World 02
cr(0, 0, 0, BASETYPE_DUNGEON		,"0", false); //Manor
// Entries keep their creation order here; sortByY_AfterInit reorders them once all are added.
cr(1, 19, 152, BASETYPE_DUNGEON	,"1", false);  //Howling Hill
cr(2, 53, 186, BASETYPE_DUNGEON	,"2", false);  //The Rampart
cr(3, 76, 244, BASETYPE_DUNGEON	,"3", false);  //Bloodwing Forest
cr(4, 106, 243, BASETYPE_DUNGEON	,"4", false);  //Bantam
cr(5, 63, 213, BASETYPE_DUNGEON	,"5", false);
cr(6, 148, 235, BASETYPE_DUNGEON	,"6", false);
cr(7, 136, 263, BASETYPE_DUNGEON	,"7", false);
cr(8, 159, 230, BASETYPE_DUNGEON	,"8", false);
cr(9, 226, 251, BASETYPE_DUNGEON	,"9", false);
cr(10, 234, 183, BASETYPE_DUNGEON	,"10", false);
cr(11, 268, 170, BASETYPE_DUNGEON	,"11", false);
cr(12, 191, 157, BASETYPE_DUNGEON	,"12", false);
cr(13, 123, 153, BASETYPE_DUNGEON	,"13", false);
cr(14, 181, 132, BASETYPE_DUNGEON	,"14", false);
cr(15, 205, 84, BASETYPE_DUNGEON	,"15", false);
cr(16, 231, 92, BASETYPE_DUNGEON	,"16", false);
cr(17, 140, 55, BASETYPE_DUNGEON	,"17", false);
cr(18, 25, 31, BASETYPE_DUNGEON	,"18", false); //Holmshire
cr(19, 62, 70, BASETYPE_DUNGEON	,"19", false); //Central Station
cr(20, 53, 82, BASETYPE_DUNGEON	,"20", false);
cr(21, 126, 192, BASETYPE_DUNGEON	,"21", false);
cr(22, 48, 180, BASETYPE_LADDER	,"22", false);
cr(23, 92, 146, BASETYPE_LADDER	,"23", false);
cr(24, 147, 135, BASETYPE_LADDER	,"24", false);
cr(25, 67, 128, BASETYPE_LADDER	,"25", false);
cr(26, 27, 77, BASETYPE_LADDER	,"26", false);
cr(27, 163, 43, BASETYPE_LADDER	,"27", false);
cr(28, 181, 47, BASETYPE_LADDER	,"28", false);
cr(29, 221, 13, BASETYPE_LADDER	,"29", false);
cr(30, 180, 98, BASETYPE_LADDER	,"30", false);
cr(31, 207, 177, BASETYPE_LADDER	,"31", false);
cr(32, 214, 17, BASETYPE_LADDER	,"32", false);
cr(33, 146, 217, BASETYPE_LADDER	,"33", false);
cr(34, 154, 202, BASETYPE_LADDER	,"34", false);
cr(35, 236, 199, BASETYPE_LADDER	,"35", false);
cr(36, 239, 191, BASETYPE_LADDER	,"36", false);
cr(37, 256, 191, BASETYPE_LADDER	,"37", false);
// The castle, the crown marker with the up-and-down animation, is the only entry created with
// true.
cr(37, 169, 86, BASETYPE_CASTLE	,"38", true);

	// Runs after the last cr call so the sort sees every point.
	sortByY_AfterInit();

	cUtil.log("Databse POI TQ loaded! Total=" + mTotal);
}



//===========================
// 				SAVELOAD
//===========================
public override void toSaveString(ref string s)
{
	// The number of POIs in the database
	cUtil.subData(ref s, mTotal, 'ï');
	// Save the values for each POI chronologically
	for (int i = 0; i < mTotal; ++i)
	{
		// Whether the POI has been discovered or not
		s += (mData[i].mHasBeenDiscovered) ? '1' : '0';

		// Subjective data
		// POIs are not subjective in anyway. They are all set in the database and never change
	}
}
/// <summary>
/// The save holds a count followed by one '0' or '1' character per point, in table order. Example:
/// a save written with 30 points, loaded into a table of 39, reads 30 flags and clears the last 9.
/// </summary>
public override void parseFromSaveString(ref string s)
{
	// The number of POIs in the save string
	int totalInSave = cUtil.parseSubInt(ref s, "ï");
	// Ok so to properly do this we need to do three things :
	// 	* We can't use `mTotal` because `s` is Old-version and `mTotal` is the current game version
	// 	* We can't use `totalInSave` because any new elements don't exist there
	for (int i = 0; i < totalInSave; ++i)
	{
		// Any character other than '1' counts as not discovered.
		mData[i].mHasBeenDiscovered = (cUtil.parseFirstChar(ref s) == '1') ? true : false;
	}
	// 	* We need to reset the values that aren't being read here (i.e `for(; i < mTotal; ++i)`)
	for (int i = totalInSave; i < mTotal; ++i)
	{
	    // Points added since the save was written start undiscovered instead of keeping stale
	    // values.
	    mData[i].mHasBeenDiscovered = false;
	}
	// 	* We need to process the original information of `mX` and `mY` of each POI
	// Not needed here though because POI positions don't change
}

}
