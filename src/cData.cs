using UnityEngine;
using System;

#pragma warning disable 0649

/// <summary>
/// cData is a base record that remembers its slot; cDataContainer is a growable array of them in
/// which mTotal is one past the last used slot. Slots below getTotal() can therefore still be null
/// after deletes that do not reorder. Adding fills the first null hole before appending, and grows
/// the array when allowed. Insert, addAtIndex and deletes with reordering keep each item's
/// mIndexInContainer matched to its slot, while the push and swap helpers move items without
/// updating it.
/// </summary>
public class cData
{
    /// <summary>
    /// -1 marks an unplaced item; add assigns an index only while it is still negative.
    /// </summary>
    public int mIndexInContainer = -1; //THIS INDEX MUST NOT BE CHANGED DUE NEXT/PREVIOUS ITERATION RELIANCE!

    virtual public String getName()
    {
        return String.Empty;
    }
}
public class cDataContainer
{
    public cData[] mData;
    public int mTotal = 0;

    public cDataContainer(int arraySizeIn = 50)
    {
        mData = new cData[arraySizeIn];
    }

    public cData get(int indexIn)
    {
        return mData[indexIn];
    }
    public cData getSafe(int indexIn)
    {
        // Checks against mTotal rather than the array length, so slots past the last used one read
        // as null.
        if (indexIn < 0 || indexIn >= mTotal)
            return null;
        return mData[indexIn];
    }
    public int getTotal()
    {
        return mTotal;
    }

    public bool add_OnlyIfValid(cData objIn)
    {
        //this prevents add null objets, and saves one line of code
        if (objIn == null)
            return false;
        int k = 0;
        return add(objIn, ref k, true);
    }
    public bool add(cData objIn, int resizeAmount = 50)
    {
        int k = 0;
        return add(objIn, ref k, true, resizeAmount);
    }
    /// <summary>
    /// Example: items in slots 0 and 2 with slot 1 empty and mTotal 3; the new item goes into slot
    /// 1 and mTotal stays 3. With no holes it goes into slot mTotal. When the array is full and
    /// resizing is allowed, it grows by resizeAmount and the add is retried.
    /// </summary>
    public bool add(cData objIn, ref int indexAddedIn, bool resizeIfNecessary, int resizeAmount = 50)
    {
        int i = 0;
        for (i = 0; i < mTotal; i++)
        {
            if (mData[i] == null)
            {
                mData[i] = objIn;

                // An item that already has an index keeps it even when it lands in another slot.
                if (objIn.mIndexInContainer < 0)
                    objIn.mIndexInContainer = i;

                indexAddedIn = i;

                if (i >= mTotal)
                    mTotal = i + 1;
                return true;
            }
        }

        if (mTotal < mData.Length)
        {
            mData[mTotal] = objIn;

            if (objIn.mIndexInContainer < 0)
                objIn.mIndexInContainer = mTotal;

            indexAddedIn = mTotal;

            mTotal++;
            return true;
        }
        else
        {
            if (resizeIfNecessary == true)
            {
                System.Array.Resize(ref mData, mData.Length + resizeAmount);
                return add(objIn, ref indexAddedIn, resizeIfNecessary);
            }
            else
                return false;
        }
    }

    /// <summary>
    /// Overwrites whatever was in the slot without shifting; indexIn must lie inside the array, and
    /// mTotal grows to cover it.
    /// </summary>
    public void addAtIndex(cData objIn, int indexIn)
    {
        mData[indexIn] = objIn;
        objIn.mIndexInContainer = indexIn;
        if (indexIn >= mTotal)
            mTotal = indexIn + 1;
    }
    //SEARCH
    public bool find(cData dataIn, ref int indexIn)
    {
        for (int i = 0; i < mTotal; i++)
        {
            if (mData[i] == dataIn)
            {
                indexIn = i;
                return true;
            }
        }
        return false;
    }

    public void clear()
    {
        for (int i = 0; i < mData.Length; i++)
        {
            mData[i] = null;
        }
        mTotal = 0;
    }

    /// <summary>
    /// Example: with mTotal 3, inserting at 1 moves slots 2 and 1 up to 3 and 2, puts the item in 1
    /// and makes mTotal 4. Inserting at 6 leaves slots 3 to 5 null and sets mTotal to 7, growing
    /// the array first if it is too short.
    /// </summary>
    public bool insertAtIndex(cData dataIn, int indexIn, bool resizeIfNeccessary = true, int resizeSurplusAmount = 0)
    {
        if (indexIn < 0)
            return false;
        if (indexIn >= mData.Length || mTotal >= mData.Length)
        {
            if (resizeIfNeccessary == true)
            {
                System.Array.Resize(ref mData, Math.Max(indexIn, mTotal) + 1 + resizeSurplusAmount);
            }
            else
                return false;
        }

        //make space for it
        for (int i = mTotal; i > indexIn; i--)
        {
            if (i > 0)
            {
                mData[i] = mData[i - 1];
                mData[i].mIndexInContainer = i;
            }
        }
        mData[indexIn] = dataIn;
        dataIn.mIndexInContainer = indexIn;
        mTotal = Math.Max(mTotal, indexIn) + 1;

        return true;
    }

    /// <summary>
    /// Removes only the first matching slot.
    /// </summary>
    public void delete(cData dataIn, bool reorderToFillTheEmptyGap = false)
    {
        for (int i = 0; i < mTotal; i++)
        {
            if (mData[i] == dataIn)
            {
                deleteAtIndex(i, reorderToFillTheEmptyGap); //we don't actually need to set mTotal, deleteAtIndex addresses that
                return;
            }
        }
    }
    /// <summary>
    /// Without reordering the slot just becomes a hole. mTotal shrinks only when the last used slot
    /// is removed, and then it drops past any trailing holes.
    /// </summary>
    public void deleteAtIndex(int indexIn, bool reorderToFillTheEmptyGap = false, bool syncIndexInContainer = true)
    {
        if (indexIn < 0 || indexIn >= mTotal)
            return;
        mData[indexIn] = null; //thouhg it might be replaced later, this fixes getTotal<->get
        if (reorderToFillTheEmptyGap)
        {
            // Later items move down one slot, and each index is decremented rather than set from
            // its slot, so indexes stay correct only if they matched their slots before.
            mTotal--;
            for (int i = indexIn; i < mTotal; i++)
            {
                mData[i] = mData[i + 1];
                if (syncIndexInContainer == true)
                    mData[i].mIndexInContainer = mData[i].mIndexInContainer - 1; //THIS IS ESSENTIAL FOR NEXT/PREVIOUS TO WORK WELL LATER
            }
            mData[mTotal] = null;
        }
        else
        {
            if (indexIn == mTotal - 1) //if it's the last object then update the container's total
            {
                mTotal = 0;
                // Example: items in slots 0 and 3 only; deleting slot 3 scans the whole array,
                // finds slot 0 as the last item and sets mTotal to 1.
                for (int i = 0; i < mData.Length; i++)
                {
                    if (mData[i] != null) //create a link to the first nonNull
                        mTotal = i + 1;
                }
            }
        }
    }

    /// <summary>
    /// Moves the item to slot 0 and shifts slots 0 to indexIn-1 down one; no mIndexInContainer is
    /// updated.
    /// </summary>
    public void pushToTop(int indexIn)
    {
        cData t = mData[indexIn];
        for (int i = indexIn; i > 0; i--)
        {
            mData[i] = mData[i - 1];
        }
        mData[0] = t;
    }
    public void pushToTop_AtTopIndex(int indexIn, int topIndexIn)
    {
        cData t = mData[indexIn];
        for (int i = indexIn; i > topIndexIn; i--)
        {
            mData[i] = mData[i - 1];
        }
        mData[topIndexIn] = t;
    }
    /// <summary>
    /// Moves the item to slot mTotal-1 and shifts the following items up one; indexes are not
    /// updated.
    /// </summary>
    public void pushToBottom(int indexIn)
    {
        cData t = mData[indexIn];
        for (int i = indexIn; i < mTotal - 1; i++)
        {
            mData[i] = mData[i + 1];
        }
        mData[mTotal - 1] = t;
    }
    public void swapAt(int i1, int i2)
    {
        cData t = mData[i1];
        mData[i1] = mData[i2];
        mData[i2] = t;
    }

    /// <summary>
    /// With onlyIfCurrentIsSmaller false this can also shrink the array, cutting off the slots past
    /// newValueIn.
    /// </summary>
    public void resize(int newValueIn, bool onlyIfCurrentIsSmaller)
    {
        if (newValueIn <= mData.Length && onlyIfCurrentIsSmaller == true)
            return;
        System.Array.Resize(ref mData, newValueIn);
    }
}
