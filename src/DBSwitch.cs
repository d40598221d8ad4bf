/*
 * Keeps a static, fixed-size table of switch records, filled in creation order by cr and looked up
 * by index. setArraySize must run before any cr, because cr writes straight into mData at mTotal.
 * get and hasBeenActivated index directly, while the Safe variants check the index against the
 * array length first. resetToEmpty_ForNewGame clears the state of every created switch for a new
 * game.
 */
using System;
using UnityEngine;
using UnityEngine.U2D;


public class DBSwitch
{
    static public cSwitchData[] mData = null;
    static public int mTotal = 0;
    static public DBSwitch mInstance = null;
    static public cSwitchData mDefaultCombatSkill = null;

    virtual public void loadDatabase()
    {
    }

    /// <summary>
    /// Allocates only on the first call; a later call with another size keeps the existing array,
    /// so the first size must cover every cr call.
    /// </summary>
    static public void setArraySize(int sizeIn)
    {
        if (mData == null)
            mData = new cSwitchData[sizeIn];
    }
    static public cSwitchData get(int indexIn)
    {
        return mData[indexIn];
    }
    static public cSwitchData getSafe(int indexIn)
    {
        if (indexIn >= 0 && indexIn < mData.Length)
            return mData[indexIn];
        return null;
    }
    /// <summary>
    /// A switch counts as activated only when mState is positive; 0 (untouched) and negative values
    /// both read as not activated.
    /// </summary>
    static public bool hasBeenActivated(int indexIn)
    {
        return (mData[indexIn].mState > 0);
    }
    static public bool hasBeenActivatedSafe(int indexIn)
    {
        // An index outside the array gives false instead of throwing.
        if (indexIn >= 0 && indexIn < mData.Length)
            return (mData[indexIn].mState > 0);
        return false;
    }
    static public bool hasBeenActivated_ANDISPERMANENT(int indexIn)
    {
        return (mData[indexIn].mState > 0 && mData[indexIn].mIsPermanent == true);
    }

    //MAIN CREATION

    static public void cr(bool isPermanentIn = true, cAction action_OnActivateIn = null, cAction action_OnDeactivateIn = null, String nameIn = "")
    {
        // Each call takes the next slot, so the stored index equals the position: the third cr
        // call fills mData[2] with mIndexInDatabase 2.
        cSwitchData ret = new cSwitchData();
        mData[mTotal] = ret;
        ret.mName = nameIn;
        ret.mIndexInDatabase = mTotal;
        ret.mIsPermanent = isPermanentIn;
        ret.mAction_OnActivate = action_OnActivateIn;
        ret.mAction_OnDeactivate = action_OnDeactivateIn;
        mTotal++;
    }

    static public void resetToEmpty_ForNewGame()
    {
        // Only mState is reset; the permanence flag, name and actions set by cr stay as they were.
        for (int i = 0; i < mTotal; i++)
        {
            mData[i].mState = 0; //0 is the NOT SET
        }
    }

    virtual public void toSaveString(ref String s)
    {
    }
    virtual public void parseFromSaveString(ref String s)
    {
    }
}
