/*
 * Keeps a static table of dialogue chapter records. setArraySize allocates the array, cr fills it
 * in creation order using the running count mTotal, and get, getSafe and the completion queries
 * read entries back by position. resetToEmpty_ForNewGame clears the completion flags of the
 * created entries, and the load and save hooks have empty bodies.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using System.Xml.Schema;
using System.Xml.Serialization;

public class DBDialogueChapter{

    public static cDialogueChapterData[] mData = null;
    public static int mTotal = 0;

    public static DBDialogueChapter mInstance = null;
    public DBDialogueChapter (){}
    public virtual void loadDatabase ()
    {
      
    }
    /// <summary>
    /// The array is allocated only while none exists, so a later call with another size keeps the
    /// first array; it has to run before any cr call.
    /// </summary>
    public static void setArraySize (int sizeIn){
        if (mData == null) {
            mData = new cDialogueChapterData[sizeIn];
        }
    }
    public static cDialogueChapterData get (int indexIn){
        return mData [indexIn];
    }
    //on out of bounds it returns null, so we can see if it succeeded or not
    public static cDialogueChapterData getSafe (int indexIn){
        // Only the index range is checked, so the array must already be allocated.
        if (indexIn >= 0 && indexIn < mData.Length) {
            return mData [indexIn];
        }
        return null;
    }
    public static bool hasBeenCompleted (int indexIn){
        return mData [indexIn].mHasBeenCompleted;
    }
    public static bool hasBeenCompletedSafe (int indexIn){
        if (indexIn >= 0 && indexIn < mData.Length) {
            return mData [indexIn].mHasBeenCompleted;
        }
        return false;
    }
    //create
    public static void cr (int indexIn,
        string chapterFolderName,
        string diaScriptNameIn,
        string chapterVisualName = ""){

        cDialogueChapterData newObj = new cDialogueChapterData ();
        // Each entry lands in slot mTotal, so the order of cr calls fixes its position and
        // mIndexInDatabase; for example, the third call fills slot 2. A call past the array length
        // throws.
        mData [mTotal] = newObj;

        newObj.mChapterFolderName = chapterFolderName;
        newObj.mDiaScriptName = diaScriptNameIn;

        newObj.mIndexInDatabase = mTotal;
        newObj.mChapterVisualName = chapterVisualName;
        mTotal ++;
    }
    public static void resetToEmpty_ForNewGame (){

        //clear the completion state of every chapter for new games
        for (int q = 0; q < mTotal; q ++) {
            mData [q].mHasBeenCompleted = false;
        }
    }
    public  virtual void toSaveString (ref string s){

    }
    public  virtual void parseFromSaveString (ref string s){

    }
}
