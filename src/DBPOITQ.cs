using UnityEngine;

/// <summary>
/// Point of Intersects Database. Tourist Quest Variant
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
		// Marker sprites and animations are per base type. The fourth argument of each cr call
		// below picks one of these four slots (0 to 3), so the tables must be filled first.
		var atlas = cGameSettings.mSpriteAtlas_GUI;
		mBaseTypeCursorSprite[0] = atlas.GetSprite("gui_minimapMarker");
		mBaseTypeCursorSprite[1] = atlas.GetSprite("gui_minimapCrown_Icon_Cave");
		mBaseTypeCursorSprite[2] = atlas.GetSprite("gui_minimapCrown_Icon_Ladder");
		mBaseTypeCursorSprite[3] = atlas.GetSprite("gui_minimapCrown");

		// Each animation name pairs with the sprite at the same slot.
		mBaseTypeAnimationName[0] = "mapCursor_UpAndDown";
		mBaseTypeAnimationName[1] = "mapCursor_FlickerSlow";
		mBaseTypeAnimationName[2] = "mapCursor_FlickerSlow";
		mBaseTypeAnimationName[3] = "mapCursor_UpAndDown";
	}

	// World 02
cr(0, 0, 0, 1		,"0", false); //Manor
// Entries keep their creation order here; sortByY_AfterInit reorders them once all are added.
cr(1, 19, 152, 1	,"1", false);  //Howling Hill
cr(2, 53, 186, 1	,"2", false);  //The Rampart
cr(3, 76, 244, 1	,"3", false);  //Bloodwing Forest
cr(4, 106, 243, 1	,"4", false);  //Bantam
cr(5, 63, 213, 1	,"5", false);
cr(6, 148, 235, 1	,"6", false);
cr(7, 136, 263, 1	,"7", false);
cr(8, 159, 230, 1	,"8", false);
cr(9, 226, 251, 1	,"9", false);
cr(10, 234, 183, 1	,"10", false);
cr(11, 268, 170, 1	,"11", false);
cr(12, 191, 157, 1	,"12", false);
cr(13, 123, 153, 1	,"13", false);
cr(14, 181, 132, 1	,"14", false);
cr(15, 205, 84, 1	,"15", false);
cr(16, 231, 92, 1	,"16", false);
cr(17, 140, 55, 1	,"17", false);
cr(18, 25, 31, 1	,"18", false); //Holmshire
cr(19, 62, 70, 1	,"19", false); //Central Station
cr(20, 53, 82, 1	,"20", false);
cr(21, 126, 192, 1	,"21", false);
cr(22, 48, 180, 2	,"22", false);
cr(23, 92, 146, 2	,"23", false);
cr(24, 147, 135, 2	,"24", false);
cr(25, 67, 128, 2	,"25", false);
cr(26, 27, 77, 2	,"26", false);
cr(27, 163, 43, 2	,"27", false);
cr(28, 181, 47, 2	,"28", false);
cr(29, 221, 13, 2	,"29", false);
cr(30, 180, 98, 2	,"30", false);
cr(31, 207, 177, 2	,"31", false);
cr(32, 214, 17, 2	,"32", false);
cr(33, 146, 217, 2	,"33", false);
cr(34, 154, 202, 2	,"34", false);
cr(35, 236, 199, 2	,"35", false);
cr(36, 239, 191, 2	,"36", false);
cr(37, 256, 191, 2	,"37", false);
// Uses base type 3, the crown marker with the up-and-down animation, and is the only entry created
// with true.
cr(37, 169, 86, 3	,"38", true);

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
