/*
 * Holds, for one GUI button, where joypad navigation goes when the D-pad is pushed up, down, left
 * or right, plus an anchor that places the cursor on the button. Navigation code calls
 * getNewButtonFromDir with a direction. It picks that side's window array and button array, and
 * getButton tries the windows first, taking the first active one with a joypad extension whose
 * default button is non-null. Failing that, it takes the first button in the array that passes
 * isButtonValid. The many set overloads only fill these arrays and return this, so calls can be
 * chained after the constructor.
 */
using UnityEngine;

public class cJoypadExtension_Button 
{
    /// <summary>
    /// The button this extension belongs to. The cursor code reaches the owning window through it
    /// when reporting a hover.
    /// </summary>
    public cGUIButton mParentButton = null;

    /// <summary>
    /// Anchor within the button, used by cJoypadManager to place the cursor. The x offset is
    /// anchorX*2*half - half, so 0 gives -half, 0.5 gives 0 and 1 gives +half. The y offset is
    /// subtracted the same way.
    /// </summary>
    public float mAnchorX = 0;
    public float mAnchorY = 0;

    /// <summary>
    /// Candidate target buttons per direction, tried in array order with null entries skipped. They
    /// are used only when no window in the matching mTravelToWindow array yields a button.
    /// </summary>
    public cGUIButton[] mButtonU = null;
    public cGUIButton[] mButtonD = null;
    public cGUIButton[] mButtonL = null;
    public cGUIButton[] mButtonR = null;

    /// <summary>
    /// Windows per direction that take priority over the button arrays. A window counts only if it
    /// is non-null, active and has a joypad extension.
    /// </summary>
    public cWindow[] mTravelToWindowU = null;
    public cWindow[] mTravelToWindowD = null;
    public cWindow[] mTravelToWindowL = null;
    public cWindow[] mTravelToWindowR = null;

    //---------------------------------------------
    //---------------------------------------------
    public cJoypadExtension_Button(cGUIButton parentButtonIn, float anchorX, float anchorY)
    {
        mAnchorX = anchorX;
        mAnchorY = anchorY;
        mParentButton = parentButtonIn;
    }
    //---------------------------------------------
    //---------------------------------------------
    public cGUIButton getNewButtonFromDir(float xDir, float yDir)
    {
        // Vertical wins over horizontal, so a diagonal (1,-1) goes up. Negative y means up,
        // matching cJoypadManager passing (0,-1) for a D-pad up press.
        if(yDir < 0)
        {
            return getButton(mTravelToWindowU, mButtonU);
        }
        else if(yDir > 0)
        {
            return getButton(mTravelToWindowD, mButtonD);
        }
        else if(xDir < 0)
        {
            return getButton(mTravelToWindowL, mButtonL);
        }
        else if(xDir > 0)
        {
            return getButton(mTravelToWindowR, mButtonR);
        }

        // A (0,0) direction matches no side and yields null, which the caller treats as staying on
        // the current button.
        return null;
    }
    //---------------------------------------------
    //---------------------------------------------
    private cGUIButton getButton(cWindow[] travelToWindowIn, cGUIButton[] containerIn)
    {
        // first try the window --

        if(travelToWindowIn != null)
        {
            // The first qualifying window wins. A window whose default button is null does not
            // stop the search, so the next window in the array is tried.
            for(int i = 0; i < travelToWindowIn.Length; i ++)
            {
                if(travelToWindowIn[i] != null && travelToWindowIn[i].mIsActive)
                {
                    if(travelToWindowIn[i].mExtension_Joypad != null)
                    {
                        cGUIButton p = travelToWindowIn[i].joypad_GetDefaultButtonFromJoypadComeIntoScope();
                        
                        if(p != null)
                        {
                            return p;
                        }
                    }
                }
            }
        }

        // then try the buttons --
        
        if(containerIn == null){ return null; }        

        // Buttons are tried in order, so with setU(a, b), b is chosen only when a fails
        // isButtonValid, for example when a's GameObject is inactive in the hierarchy.
        for(int i = 0; i < containerIn.Length; i ++)
        {            
            if(isButtonValid(containerIn[i]))
            {
                return containerIn[i];
            }
        }

        // Null here leaves the cursor on the current button.
        return null;
    }
    //---------------------------------------------
    //---------------------------------------------
    private bool isButtonValid(cGUIButton bIn)
    {
        // A button needs a joypad extension to be a target, because navigating onward from it
        // calls into that extension.
        if(bIn == null){ return false;}
        if(bIn.mGameObject.activeInHierarchy == false) {return false;}
        if(bIn.mExtension_Joypad == null) {return false;}

        // A button whose alpha changer has a target of 0 or less is rejected, even if its
        // GameObject is still active.
        if(bIn.mPercChanger_AlphaChanger != null && bIn.mPercChanger_AlphaChanger.mTarget <= 0)
        {
            return false;
        }

        return true;
    }
    //---------------------------------------------
    //---------------------------------------------
    public cJoypadExtension_Button setButtons(cGUIButton U, cGUIButton D, cGUIButton L, cGUIButton R)
    {
        // Each null argument clears that side instead of keeping an earlier value, so setButtons
        // replaces all four sides at once. The window arrays are left as they were.
        mButtonU = U != null ? new cGUIButton[]{U} : null;
        mButtonD = D != null ? new cGUIButton[]{D} : null;
        mButtonL = L != null ? new cGUIButton[]{L} : null;
        mButtonR = R != null ? new cGUIButton[]{R} : null;

        return this;
    }

    /// <summary>
    /// Single-button setters replace only that side's button array. The side's window array is
    /// kept.
    /// </summary>
    public cJoypadExtension_Button setU(cGUIButton b)
    {
        mButtonU = b != null ? new cGUIButton[]{b} : null;
        return this;
    }
    public cJoypadExtension_Button setD(cGUIButton b)
    {
        mButtonD = b != null ? new cGUIButton[]{b} : null;
        return this;
    }
    public cJoypadExtension_Button setL(cGUIButton b)
    {
        mButtonL = b != null ? new cGUIButton[]{b} : null;
        return this;
    }
    public cJoypadExtension_Button setR(cGUIButton b)
    {
        mButtonR = b != null ? new cGUIButton[]{b} : null;
        return this;
    }

    //-----
    
    public cJoypadExtension_Button setU(cWindow w, cGUIButton b = null)
    {
        // Replaces both arrays for the side. Passing no button clears the side's fallback buttons.
        mTravelToWindowU = w != null ? new cWindow[]{w} : null;
        mButtonU = b != null ? new cGUIButton[]{b} : null;
        
        return this;
    }
    public cJoypadExtension_Button setD(cWindow w, cGUIButton b = null)
    {
        mTravelToWindowD = w != null ? new cWindow[]{w} : null;
        mButtonD = b != null ? new cGUIButton[]{b} : null;
        
        return this;
    }
    public cJoypadExtension_Button setL(cWindow w, cGUIButton b = null)
    {
        mTravelToWindowL = w != null ? new cWindow[]{w} : null;
        mButtonL = b != null ? new cGUIButton[]{b} : null;
        
        return this;
    }
    public cJoypadExtension_Button setR(cWindow w, cGUIButton b = null)
    {
        mTravelToWindowR = w != null ? new cWindow[]{w} : null;
        mButtonR = b != null ? new cGUIButton[]{b} : null;
        
        return this;
    }

    //-----

    public cJoypadExtension_Button setU(cWindow w, cWindow w2, cGUIButton b = null)
    {
        // The array is built only when w is non-null, so a null w drops w2 as well. A null w2 is
        // stored and later skipped by getButton.
        mTravelToWindowU = w != null ? new cWindow[]{w, w2} : null;
        mButtonU = b != null ? new cGUIButton[]{b} : null;
        
        return this;
    }
    public cJoypadExtension_Button setD(cWindow w, cWindow w2, cGUIButton b = null)
    {
        mTravelToWindowD = w != null ? new cWindow[]{w, w2} : null;
        mButtonD = b != null ? new cGUIButton[]{b} : null;
        return this;
    }
    public cJoypadExtension_Button setL(cWindow w, cWindow w2, cGUIButton b = null)
    {
        mTravelToWindowL = w != null ? new cWindow[]{w, w2} : null;
        mButtonL = b != null ? new cGUIButton[]{b} : null;
        return this;
    }
    public cJoypadExtension_Button setR(cWindow w, cWindow w2, cGUIButton b = null)
    {
        mTravelToWindowR = w != null ? new cWindow[]{w, w2} : null;
        mButtonR = b != null ? new cGUIButton[]{b} : null;
        return this;
    }

    //-----

    public cJoypadExtension_Button setU(cWindow w, cGUIButton b, cGUIButton b2)
    {
        mTravelToWindowU = w != null ? new cWindow[]{w} : null;
        // Unlike the single-button setter, the array is always built, even when b and b2 are null.
        // getButton then skips the null entries and may return null.
        mButtonU = new cGUIButton[]{b, b2};
        
        return this;
    }
    public cJoypadExtension_Button setD(cWindow w, cGUIButton b, cGUIButton b2)
    {
        mTravelToWindowD = w != null ? new cWindow[]{w} : null;
        mButtonD = new cGUIButton[]{b, b2};
        
        return this;
    }
    public cJoypadExtension_Button setL(cWindow w, cGUIButton b, cGUIButton b2)
    {
        mTravelToWindowL = w != null ? new cWindow[]{w} : null;
        mButtonL = new cGUIButton[]{b, b2};
        
        return this;
    }
    public cJoypadExtension_Button setR(cWindow w, cGUIButton b, cGUIButton b2)
    {
        mTravelToWindowR = w != null ? new cWindow[]{w} : null;
        mButtonR = new cGUIButton[]{b, b2};
        
        return this;
    }

    //-----

    public cJoypadExtension_Button setU(cGUIButton b, cGUIButton b2)
    {
        // The plain two-button forms touch only the button array, keeping any window set for the
        // side.
        mButtonU = new cGUIButton[]{b, b2};
        
        return this;
    }
    public cJoypadExtension_Button setD(cGUIButton b, cGUIButton b2)
    {
        mButtonD = new cGUIButton[]{b, b2};
        return this;
    }
    public cJoypadExtension_Button setL(cGUIButton b, cGUIButton b2)
    {
        mButtonL = new cGUIButton[]{b, b2};
        return this;
    }
    public cJoypadExtension_Button setR(cGUIButton b, cGUIButton b2)
    {
        mButtonR = new cGUIButton[]{b, b2};
        return this;
    }

    //-----

    public cJoypadExtension_Button setU(cGUIButton b, cGUIButton b2, cGUIButton b3)
    {
        // The three- and four-button forms work the same way, with earlier entries tried first.
        mButtonU = new cGUIButton[]{b, b2, b3};
        
        return this;
    }
    public cJoypadExtension_Button setD(cGUIButton b, cGUIButton b2, cGUIButton b3)
    {
        mButtonD = new cGUIButton[]{b, b2, b3};
        
        return this;
    }
    public cJoypadExtension_Button setL(cGUIButton b, cGUIButton b2, cGUIButton b3)
    {
        mButtonL = new cGUIButton[]{b, b2, b3};
        
        return this;
    }
    public cJoypadExtension_Button setR(cGUIButton b, cGUIButton b2, cGUIButton b3)
    {
        mButtonR = new cGUIButton[]{b, b2, b3};
        
        return this;
    }

    //-----

    public cJoypadExtension_Button setU(cGUIButton b, cGUIButton b2, cGUIButton b3, cGUIButton b4)
    {
        mButtonU = new cGUIButton[]{b, b2, b3, b4};
        
        return this;
    }
    public cJoypadExtension_Button setD(cGUIButton b, cGUIButton b2, cGUIButton b3, cGUIButton b4)
    {
        mButtonD = new cGUIButton[]{b, b2, b3, b4};
        
        return this;
    }
    public cJoypadExtension_Button setL(cGUIButton b, cGUIButton b2, cGUIButton b3, cGUIButton b4)
    {
        mButtonL = new cGUIButton[]{b, b2, b3, b4};
        
        return this;
    }
    public cJoypadExtension_Button setR(cGUIButton b, cGUIButton b2, cGUIButton b3, cGUIButton b4)
    {
        mButtonR = new cGUIButton[]{b, b2, b3, b4};
        
        return this;
    }

    //-----

    public cJoypadExtension_Button setU(cGUIButton[] b = null)
    {
        // The caller's array is stored by reference, so later changes to it change navigation.
        // Calling with no argument clears the side.
        mButtonU = b;
        return this;
    }
    public cJoypadExtension_Button setD(cGUIButton[] b = null)
    {
        mButtonD = b;
        return this;
    }
    public cJoypadExtension_Button setL(cGUIButton[] b = null)
    {
        mButtonL = b;
        return this;
    }
    public cJoypadExtension_Button setR(cGUIButton[] b = null)
    {
        mButtonR = b;
        return this;
    }

    public cJoypadExtension_Button setU(cWindow[] w, cGUIButton[] b = null)
    {
        // Both arrays are replaced. Omitting b clears the side's buttons.
        mTravelToWindowU = w;
        mButtonU = b;
        return this;
    }
    public cJoypadExtension_Button setD(cWindow[] w, cGUIButton[] b = null)
    {
        mTravelToWindowD = w;
        mButtonD = b;
        return this;
    }
    public cJoypadExtension_Button setL(cWindow[] w, cGUIButton[] b = null)
    {
        mTravelToWindowL = w;
        mButtonL = b;
        return this;
    }
    public cJoypadExtension_Button setR(cWindow[] w, cGUIButton[] b = null)
    {
        mTravelToWindowR = w;
        mButtonR = b;
        return this;
    }
    //-------------------------------
    //-------------------------------
}
