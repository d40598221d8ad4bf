/*
 * Controls the darkness alpha of the 2D lighting manager, either at once or through a linear
 * transition that updateManual steps each frame. Alpha is clamped to the range 0 to 1. An alpha of
 * 0 deactivates the lighting object, and any higher value reactivates it.
 */
using UnityEngine;

public class cLightManager
{
    public static bool mIsActive = true;
    public static cPercChanger mPercChanger_AlphaTransition = null;



    //---
    public static void setActive(bool valIn)
    {
        mIsActive = valIn;
        if (LightingManager2D.Get())
        {
            LightingManager2D.instance.gameObject.SetActive(valIn);
        }
    }

    public static bool setDarknessAlpha(float valIn, bool doSoftTransition)
    {
        if (!LightingManager2D.Get())
        {
            return false;
        }

        valIn = Mathf.Clamp(valIn,0,1);
        if (doSoftTransition)
        {
            // The first soft request has no transition yet, so it sets the alpha at once and
            // starts the transition from there.
            if (mPercChanger_AlphaTransition == null)
            {
                mPercChanger_AlphaTransition = new cPercChanger(valIn, cGameSettings.LIGHTING_SOFTTRANSITIONSPEED, 0);


                LightingManager2D.instance.darknessColor.a = valIn;
                return true; //as soon as it is set, normal soft transition rules, including setting it, apply
            }

            mPercChanger_AlphaTransition.setTarget(valIn);
            
            return true;
        }

      

        if (mPercChanger_AlphaTransition == null)
        {
            mPercChanger_AlphaTransition = new cPercChanger(valIn, cGameSettings.LIGHTING_SOFTTRANSITIONSPEED, 0);
        }
        // An instant set also syncs the transition's current and target values, so a later update
        // does not pull the alpha back toward an old target.
        mPercChanger_AlphaTransition.setCurrentAndTarget_AsSame(valIn);

        if (valIn <= 0)
        {
            setActive(false);
        }
        else
        {
            LightingManager2D.instance.darknessColor.a = valIn;
            setActive(true);
        }
       
        
        return true;
    }
	//---
	public static void updateManual()
    {
        if (mPercChanger_AlphaTransition == null)
        {
            return;
        }
        // Alpha and the active state change only when updateLinear returns true.
        if (mPercChanger_AlphaTransition.updateLinear(Time.deltaTime))
        {
            LightingManager2D.instance.darknessColor.a = mPercChanger_AlphaTransition.mCurrent;

            if (mPercChanger_AlphaTransition.mCurrent <= 0)
            {
                setActive(false);
            }
            else if (mIsActive == false)
            {
                setActive(true);
            }
        }
    }
}
