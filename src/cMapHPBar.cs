/*
 * Pools health bars that sit above entities or map objects and scale a child bar by the health
 * fraction. container_SpawnNew takes the first inactive pooled bar, or spawns and registers a new
 * one, then parents it under its owner and activates it. Deactivating a bar clears the owner's
 * back-reference if it still points to this bar, and unparents the bar. set gives the bar a target
 * fraction and jumps straight to it on the first call after spawning; Update then moves the shown
 * scale toward the target each frame. container_ClearAll deactivates bars up to the in-use mark.
 */
using System;
using UnityEngine;

public class cMapHPBar : MonoBehaviour
{
    //===== STATICS
    public static cMapHPBar[] mStaticArray = new cMapHPBar[40];
    /// <summary>
    /// Counts bars ever created. mStaticArrayTotalInUse is a high-water mark of slots handed out
    /// since the last clear, so container_ClearAll need not visit the rest.
    /// </summary>
    public static int mStaticArrayTotal = 0;
    public static int mStaticArrayTotalInUse = 0;

    //===== VARS
    public bool mIsActive = false;
    public bool mHasBeenSetSinceSpawning;
    public cEntity mLinked_Entity;
    public cMapObject mLinked_MapObject;

    private Transform mTransform_HPBar;

    private cPercChanger mPercChanger_Bar = new cPercChanger(1, 1, 0); //for health display

    public void initFromJustSpawned()
    {
        // The first child is the bar whose x scale shows the fraction.
        mTransform_HPBar = transform.GetChild(0).transform;
    }

    public void setActive(bool valIn)
    {
        if(valIn == mIsActive)
        {
            return;
        }
        

        if (valIn)
        {
            mIsActive = true;
            gameObject.SetActive(true);
        }
        else
        {
            //reset old owners ref if it exists
            if(mLinked_Entity != null && mLinked_Entity.mMapHPBar == this)
            {
                mLinked_Entity.mMapHPBar = null;
            }
            if (mLinked_MapObject != null && mLinked_MapObject.mMapHPBar == this)
            {
                mLinked_MapObject.mMapHPBar = null;
            }


            transform.parent = null;
            
            mIsActive = false;
            gameObject.SetActive(false);
        }
    }

    //======================
    public void set(float val, float max)
    {
        // The fraction is clamped: 30 of 120 gives a target of 0.25, while 150 of 120 gives 1.
        mPercChanger_Bar.setTarget(Mathf.Clamp(val / max,0,1));

        if(mHasBeenSetSinceSpawning == false)
        {
            mPercChanger_Bar.setCurrent(mPercChanger_Bar.mTarget);
            mTransform_HPBar.localScale = new Vector2(mPercChanger_Bar.mCurrent, 1);
            mHasBeenSetSinceSpawning = true;
        }
    }

    //////////////////////////
    ///// CONTAINER
    //////////////////////////
    public static cMapHPBar container_SpawnNew(cEntity eIn, cMapObject moIn)
    {
        cMapHPBar newOne = container_FindFree();
        newOne.mLinked_Entity = eIn;
        newOne.mLinked_MapObject = moIn;


        if (eIn != null)
        {
            newOne.transform.SetParent(eIn.getSortingGroupTransform_ToBeUsedAsParent(), false);
        }
        else if(moIn != null)
        {
            newOne.transform.SetParent(moIn.transform, false);
        }

        newOne.mHasBeenSetSinceSpawning = false; //hide in the case where our target half doesnt start at full yet and we want to set it "simply" (start at its target/current)
        newOne.transform.localPosition = new Vector3(0, cGameSettings.GUI_MAPHPBAR_OFFSETY, 0);
       

        newOne.setActive(true);
        return newOne;
    }

    private static cMapHPBar container_FindFree()
    {
        // Reuses the lowest inactive bar and raises the high-water mark if that slot lies above
        // it.
        for (int i = 0; i < mStaticArrayTotal; i++)
        {
            if (mStaticArray[i].mIsActive == false)
            {
                if (i >= mStaticArrayTotalInUse) { mStaticArrayTotalInUse = i+1; }
                return mStaticArray[i];
            }
        }

        //grow container if required
        if (mStaticArrayTotal >= mStaticArray.Length)
        {
            // Grows by 14 slots, so the 41st bar turns the 40-slot array into 54.
            Array.Resize(ref mStaticArray, mStaticArray.Length + 14);
        }

        cMapHPBar newOne = cSpawnManager.spawnGUIMapHPBar().GetComponent<cMapHPBar>();
        newOne.transform.parent = cMapPresenter.mParentNode_Projectile; //setting parent in editor seems to break/tankbad, so we go this way
        newOne.initFromJustSpawned();

        mStaticArray[mStaticArrayTotal] = newOne;
        mStaticArrayTotal++;
        mStaticArrayTotalInUse = mStaticArrayTotal;
        return newOne;
    }

    public static void container_ClearAll()
    {
        for (int i = 0; i < mStaticArrayTotalInUse; i++)
        {
            mStaticArray[i].setActive(false);
        }
        mStaticArrayTotalInUse = 0;
    }


    //////////////////////////
    //// UPDATE
    /////////////////////////////
    public void Update()
    {
        // The child's x scale is rewritten only when updateLinear returns true.
        if(mPercChanger_Bar.updateLinear(Time.deltaTime))
        {
            mTransform_HPBar.localScale = new Vector2(mPercChanger_Bar.mCurrent, 1);
        }
    }
}
