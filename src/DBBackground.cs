/*
 * Keeps one static table of background entries. setArraySize allocates the array, cr appends an
 * entry at the next free slot and counts it in mTotal, and get, getSafe and getByFileName read
 * entries back. loadDatabase, toSaveString and parseFromSaveString are empty virtual hooks, so the
 * table stays empty until something calls setArraySize and cr.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;


public class DBBackground
{
    public static int mTotal = 0;

    public static cBackgroundData[] mData = null;
    public static DBBackground mInstance = null;

    public virtual void loadDatabase()
    {

    }

    /// <summary>
    /// Allocates only on the first call. A later call with another size keeps the existing array
    /// unchanged.
    /// </summary>
    public static void setArraySize(int sizeIn)
    {
        if (mData == null)
        {
            mData = new cBackgroundData[sizeIn];
        }
    }

    public static cBackgroundData get(int indexIn)
    {
        return mData[indexIn];
    }

    public static cBackgroundData getSafe(int indexIn)
    {
        // The bound is the array length, not mTotal, so an allocated but unfilled slot also comes
        // back as null.
        if (indexIn < 0 || indexIn >= mData.Length)
        {
            return null;
        }
        return mData[indexIn];
    }

    public static cBackgroundData getByFileName(string nameIn)
    {
        // Scans only the filled slots and returns the first entry with an equal file name, or null
        // if none matches.
        for (int i = 0; i < mTotal; i++)
        {
            if (mData[i].mFileName == nameIn)
            {
                return mData[i];
            }
        }
        return null;
    }


    /// <summary>
    /// indexIn is not used; the entry always goes to slot mTotal. setArraySize must already have
    /// made room for it.
    /// </summary>
    public static void cr(int indexIn,
                           string fileNameIn,
                           cColor lightingColorIn = null,
                           string nameIn = "",
                           string descriptionIn = "")
    {
        cBackgroundData data = new cBackgroundData();
        mData[mTotal] = data;

        data.mIndexInDatabase = mTotal;
        data.mFileName = fileNameIn;
        data.mName = nameIn;
        data.mDescription = descriptionIn;
        // With no lighting colour given, the entry is lit white.
        data.mColorLighting = (lightingColorIn != null) ? lightingColorIn.mColor : Color.white;
        mTotal++;
    }

    public virtual void toSaveString(ref string s)
    {

    }

    public virtual void parseFromSaveString(ref string s)
    {

    }



}
