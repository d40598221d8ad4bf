using UnityEngine;

/// <summary>
/// One point of interest. Its sprite and animation are copied from its base type when it is
/// created.
/// </summary>
public class cPOIData
{
    public string mName;
    public int mIndexInDatabase;

    /// <summary>
    /// Holds one of the BASETYPE_ values. That value also indexes the base-type sprite and
    /// animation arrays.
    /// </summary>
    public int mType;//Needs to be int for DB save/load
    public cMapPosition mMapPosition;
    public float mCompletionRate;
    public bool mHasBeenDiscovered;

    public Sprite mSprite;
    public string mAnimationName = string.Empty;
}
//Enum key to File
//1 - Database .txt for editing
//2 - DB Save/Load
//3 - All CS code file references - POI.cs
public class DBPOI
{
    public static cPOIData[] mData = null;
    public static cPOIData[] mData_SORTED_BY_Y_VALUE = null;

    public static int mTotal = 0;
    public static int mTotal_YSorted = 0;
    //Note: Base Types are used as the React-GUI values to handle GUI display information within the Unity scene.
    //Example: A Myloction will have the swirly icon, a dungeon will have the cave icon.
    public const int MAX_BASETYPES = 4;
    public const int BASETYPE_MYLOCATION = 0;
    public const int BASETYPE_DUNGEON = 1;
    public const int BASETYPE_LADDER = 2;
    public const int BASETYPE_CASTLE = 3;
    public static Sprite[] mBaseTypeCursorSprite = new Sprite[DBPOI.MAX_BASETYPES];
    public static string[] mBaseTypeAnimationName = new string[DBPOI.MAX_BASETYPES];
    public static DBPOI mInstance = null;

    public DBPOI() { }
    public virtual void loadDatabase() { }

    /// <summary>
    /// Allocates only once. Later calls with a different size are ignored.
    /// </summary>
    public static void setArraySize(int sizeIn)
    {
        if (DBPOI.mData == null) { DBPOI.mData = new cPOIData[sizeIn]; }
    }

    public static cPOIData get(int indexIn)
    {
        return DBPOI.mData[indexIn];
    }
    public static cPOIData getSafe(int indexIn)
    {
        if (indexIn >= 0 && indexIn < DBPOI.mData.Length) { return DBPOI.mData[indexIn]; }
        return null;
    }

    /// <summary>
    /// Needs setArraySize first and a base-type table filled for typeIn. The first argument is
    /// ignored; the slot is always the next free mTotal.
    /// </summary>
    public static void cr(int indexLabelIn_NOTUSED, int xIn, int yIn, int typeIn = DBPOI.BASETYPE_DUNGEON, string nameIn = "", bool hasBeenDiscoveredByDefault = false)
    {
        cPOIData newPOI = new cPOIData();
        DBPOI.mData[DBPOI.mTotal] = newPOI;

        newPOI.mName = nameIn;
        newPOI.mIndexInDatabase = DBPOI.mTotal;

        newPOI.mType = typeIn;
        newPOI.mMapPosition = new cMapPosition(xIn, yIn);
        newPOI.mHasBeenDiscovered = hasBeenDiscoveredByDefault;

        newPOI.mSprite = mBaseTypeCursorSprite[typeIn];
        newPOI.mAnimationName = mBaseTypeAnimationName[typeIn];

        DBPOI.mTotal += 1;
    }

    //----------------------------------
    //New Game Reset for POI values
    //----------------------------------
    public static void resetToEmpty_ForNewGame()
    {
        for (int i = 0; i < DBPOI.mTotal; i++)
        {
            DBPOI.mData[i].mHasBeenDiscovered = false;
        }
    }

    //---------------------------------
    //Establishing Sorted Values
    //---------------------------------
    public void sortByY_AfterInit()
    {
        // An insertion sort into a fresh array in ascending map Y. If POIs share a Y, the earlier
        // one stays first. mTotal_YSorted is not reset here, so calling this a second time would
        // overrun the array.
        DBPOI.mData_SORTED_BY_Y_VALUE = new cPOIData[DBPOI.mTotal];

        for (int i = 0; i < DBPOI.mTotal; i++)
        {
            sortByY_AfterInit_Sub(mData[i]);
        }
    }
    public void sortByY_AfterInit_Sub(cPOIData p)
    {
        for (int i = 0; i < DBPOI.mTotal_YSorted; i++)
        {
            if (p.mMapPosition.mY < mData_SORTED_BY_Y_VALUE[i].mMapPosition.mY)
            {
                // Shifts the tail right by one to open slot i. Example: sorted Y [2,5,9] and a new
                // Y of 4 gives [2,4,5,9].
                for (int j = DBPOI.mTotal_YSorted; j > i; j--)
                {
                    mData_SORTED_BY_Y_VALUE[j] = mData_SORTED_BY_Y_VALUE[j - 1];
                }

                mData_SORTED_BY_Y_VALUE[i] = p;
                mTotal_YSorted += 1;
                return;
            }
        }

        //If we didn't find one, put it at the end.
        mData_SORTED_BY_Y_VALUE[mTotal_YSorted] = p;
        mTotal_YSorted += 1;
    }

    //------------------------------------
    //Save/Load
    //------------------------------------
    public virtual void toSaveString(ref string s)
    {

    }
    public virtual void parseFromSaveString(ref string s)
    {

    }
}
