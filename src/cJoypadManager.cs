/*
 * Reads one joypad's inputs and drives an on-screen cursor that moves between GUI buttons. The
 * constructor registers the named input buttons in mButtonContainer, which updateButtons steps
 * each frame, and any button reporting input marks the joypad as in use. guiNav_Update turns fresh
 * D-pad presses into moves through each button's cJoypadExtension_Button and eases the cursor
 * toward the chosen position. guiNav_CheckForClicks turns Cross, Square and Circle into clicks or
 * a cancel on the current button's window. Window notifications and the scene-change pair keep the
 * current window, button and cursor object in step, and guiNav_SetActive needs the cursor object
 * that sceneChange_ResyncFromSceneChange creates.
 */
using UnityEngine;
using UnityEngine.UI;

public class cJoypadManager 
{
    /// <summary>
    /// Part of every default input name: index 0 gives names such as "Joypad_0_MoveX".
    /// </summary>
    public int mJoypadIndex = 0;
    /// <summary>
    /// Scratch vector reused by both stick reads. After a call it holds that stick's raw reading.
    /// </summary>
    public Vector2 mWorkingVecotr = Vector2.zero;

    public cInputManager mLinkedInputManager = null;

    /// <summary>
    /// updateButtons walks this container and casts each entry to cInputManagerButton, so only
    /// those should be stored in it.
    /// </summary>
    private cDataContainer mButtonContainer = new cDataContainer(20);

    
    public cInputManagerButton mButton_DPad_U = null; 
	public cInputManagerButton mButton_DPad_D = null; 
	public cInputManagerButton mButton_DPad_L = null; 
	public cInputManagerButton mButton_DPad_R = null; 

	public cInputManagerButton mButton_Start = null;
	public cInputManagerButton mButton_Select = null;

	public cInputManagerButton mButton_Cross = null;
	public cInputManagerButton mButton_Circle = null;
	public cInputManagerButton mButton_Square = null;
	public cInputManagerButton mButton_Triangle = null;

	public cInputManagerButton mButton_L1 = null;
	public cInputManagerButton mButton_L2 = null;
	public cInputManagerButton mButton_L3 = null;

	public cInputManagerButton mButton_R1 = null;
	public cInputManagerButton mButton_R2 = null;
	public cInputManagerButton mButton_R3 = null;

    /// <summary>
    /// True while L1 or R1 is held. It is recomputed in each updateButtons and forced false when
    /// joypad input is disabled.
    /// </summary>
    public bool mHotbar_IsHoldingBindButton = false;

    /// <summary>
    /// Set once any joypad button update reports true. Until then, window notifications are ignored
    /// and guiNav_SetCurrentButton hides the cursor. Only the iOS controller check clears it.
    /// </summary>
    public bool mIsUsingJoypad = false;

    /// <summary>
    /// Stick axis names. The constructor fills per-index defaults, and the mapping manager may
    /// replace them on iOS and Android.
    /// </summary>
    public string mAxisName_MovementX = string.Empty;
    public string mAxisName_MovementY = string.Empty;

    public string mAxisName_CombatX = string.Empty;
    public string mAxisName_CombatY = string.Empty;

    //---
    public cJoypadManager(cInputManager inputManagerIn, int joypadIndexIn)
    {
        mJoypadIndex = joypadIndexIn;

        // With index 1 these become "Joypad_1_MoveX" and "Joypad_1_MoveY".
        mAxisName_MovementX = "Joypad_" + mJoypadIndex + "_MoveX";
        mAxisName_MovementY = "Joypad_" + mJoypadIndex + "_MoveY";

        mAxisName_CombatX = "Joypad_" + mJoypadIndex + "_CombatX";
        mAxisName_CombatY = "Joypad_" + mJoypadIndex + "_CombatY";

        // The D-pad is an axis, so up/down share one axis name and left/right another; the update
        // type tells each button which side of the axis it reads.
        mButton_DPad_U = new cInputManagerButton("Joypad_" + mJoypadIndex + "_DPadY", mButtonContainer, cInputManagerButton.UPDATETYPE_AXIS_NEGATIVE_IS_TRUE);
        mButton_DPad_D = new cInputManagerButton("Joypad_" + mJoypadIndex + "_DPadY", mButtonContainer, cInputManagerButton.UPDATETYPE_AXIS_POSITIVE_IS_TRUE);
        mButton_DPad_L = new cInputManagerButton("Joypad_" + mJoypadIndex + "_DPadX", mButtonContainer, cInputManagerButton.UPDATETYPE_AXIS_NEGATIVE_IS_TRUE);
        mButton_DPad_R = new cInputManagerButton("Joypad_" + mJoypadIndex + "_DPadX", mButtonContainer, cInputManagerButton.UPDATETYPE_AXIS_POSITIVE_IS_TRUE);
        mButton_Start = new cInputManagerButton("Joypad_" + mJoypadIndex + "_Start", mButtonContainer, cInputManagerButton.UPDATETYPE_NORMAL);
        mButton_Select = new cInputManagerButton("Joypad_" + mJoypadIndex + "_Select" , mButtonContainer, cInputManagerButton.UPDATETYPE_NORMAL);

        mButton_Cross   = new cInputManagerButton("Joypad_" + mJoypadIndex + "_Cross"   , mButtonContainer, cInputManagerButton.UPDATETYPE_NORMAL);
        mButton_Circle  = new cInputManagerButton("Joypad_" + mJoypadIndex + "_Circle"  , mButtonContainer, cInputManagerButton.UPDATETYPE_NORMAL);
        mButton_Square  = new cInputManagerButton("Joypad_" + mJoypadIndex + "_Square"  , mButtonContainer, cInputManagerButton.UPDATETYPE_NORMAL);
        mButton_Triangle= new cInputManagerButton("Joypad_" + mJoypadIndex + "_Triangle", mButtonContainer, cInputManagerButton.UPDATETYPE_NORMAL);

        mButton_L1      = new cInputManagerButton("Joypad_" + mJoypadIndex + "_L1", mButtonContainer, cInputManagerButton.UPDATETYPE_NORMAL);
        // The triggers are read as axes, unlike the face buttons.
        mButton_L2      = new cInputManagerButton("Joypad_" + mJoypadIndex + "_L2", mButtonContainer, cInputManagerButton.UPDATETYPE_AXIS);
        mButton_L3      = new cInputManagerButton("Joypad_" + mJoypadIndex + "_L3", mButtonContainer, cInputManagerButton.UPDATETYPE_NORMAL);

        mButton_R1      = new cInputManagerButton("Joypad_" + mJoypadIndex + "_R1", mButtonContainer, cInputManagerButton.UPDATETYPE_NORMAL);
        mButton_R2      = new cInputManagerButton("Joypad_" + mJoypadIndex + "_R2", mButtonContainer, cInputManagerButton.UPDATETYPE_AXIS);
        mButton_R3      = new cInputManagerButton("Joypad_" + mJoypadIndex + "_R3", mButtonContainer, cInputManagerButton.UPDATETYPE_NORMAL);

        mLinkedInputManager = inputManagerIn;

        // Platform mapping runs last because setMapping changes fields of the already-built
        // buttons. Other platforms keep the defaults.
        if(cUtil.isIOS())
        {
            cJoypadMappingManager.setMapping(this, cJoypadMappingManager.MAPPING_IOS);
        }
        else if(cUtil.isAndroid())
        {
            cJoypadMappingManager.setMapping(this, cJoypadMappingManager.MAPPING_ANDROID);
        }
    }
    //---------------------------------------------
    //---------------------------------------------
    public bool getMovement_AddToVector(ref Vector2 v)
    {
        // Returns false without touching v when joypad input is off.
        if(cGameSettings.INPUT_JOYPAD_ENABLED == false) { return false; }

		mWorkingVecotr.x = Input.GetAxis(mAxisName_MovementX);
		mWorkingVecotr.y = Input.GetAxis(mAxisName_MovementY);

        // Adds to v instead of overwriting it, so an existing value is summed. For example, a
        // reading of (0.3, -0.4) adds those values and, with magnitude 0.5, returns true. A
        // centred stick returns false.
        v.x += mWorkingVecotr.x;
        v.y += mWorkingVecotr.y;

        return mWorkingVecotr.magnitude > 0;
    }
    //---------------------------------------------
    //---------------------------------------------
    public bool getCombat_AddToVector(ref Vector2 v)
    {
        if(cGameSettings.INPUT_JOYPAD_ENABLED == false) { return false; }

		// Same steps as the movement read, but for the combat stick's axes.
		mWorkingVecotr.x = Input.GetAxis(mAxisName_CombatX);
		mWorkingVecotr.y = Input.GetAxis(mAxisName_CombatY);

        v.x += mWorkingVecotr.x;
        v.y += mWorkingVecotr.y;

        return mWorkingVecotr.magnitude > 0;
    }










    //====================================================================
    //====================================================================
    //====================================================================
    //====================================================================

    private bool   mGUINav_Active                = false;
    /// <summary>
    /// Cursor object created in sceneChange_ResyncFromSceneChange. guiNav_SetActive shows and hides
    /// it.
    /// </summary>
    public GameObject mGUINav_GameObject           = null;
    public Image  mGUINav_Image                = null;
    /// <summary>
    /// Where the cursor should end up. The cursor GameObject eases toward it each update.
    /// </summary>
    public Vector2 mGUINav_CurrentPosition        = Vector2.zero;
    public cWindow mGUINav_CurrentWindow          = null;
    public cGUIButton mGUINav_CurrentButton = null;

    //--
    public bool guiNav_IsActive()
    {
        return mGUINav_Active;
    }
    //---------------------------
    public void guiNav_SetActive(bool valIn)
    {
        // Returns early when the state is unchanged, avoiding redundant SetActive calls. Hiding
        // also drops the current button, so the next direction press goes through
        // guiNav_ProcessComeIntoScope.
        if(valIn == mGUINav_Active) { return;}
        

        mGUINav_Active = valIn;
        mGUINav_GameObject.SetActive(valIn);

        if(mGUINav_Active == false)
        {
            mGUINav_CurrentButton = null;
        }
    }
    //---------------------------
    public void guiNav_Update()
    {
        // With joypad input off, the cursor is hidden and no presses are processed.
        if(cGameSettings.INPUT_JOYPAD_ENABLED == false)
        {
            guiNav_SetActive(false);
            return;
        }

        // All four directions are checked each frame. If two fire in the same frame, both run in
        // the order down, up, left, right.
        if(mButton_DPad_D.mIsFreshPress){ guiNav_ProcessDirectionPress( 0, 1); }
        if(mButton_DPad_U.mIsFreshPress){ guiNav_ProcessDirectionPress( 0,-1); }
        if(mButton_DPad_L.mIsFreshPress){ guiNav_ProcessDirectionPress(-1, 0); }
        if(mButton_DPad_R.mIsFreshPress){ guiNav_ProcessDirectionPress( 1, 0); }
       
        // The target is recomputed every frame rather than only on moves, so the cursor follows a
        // button that moves.
        if(mGUINav_Active && mGUINav_CurrentButton != null)
        {
            guiNav_SetCursorAtCurrentButton();
            guiNav_UpdateCursorSmoothTransition();
        }
    }
    private float  mGUINav_VelocityX = 0;
    private float mGUINav_VelocityY = 0;
    private void guiNav_UpdateCursorSmoothTransition()
    {
        // SmoothDamp eases from the cursor's current position toward mGUINav_CurrentPosition, with
        // INPUT_JOYPAD_MOVEMENTSPEED as the smooth time, so a larger setting gives a slower glide.
        // The velocity fields carry over between frames.
        Vector2 targetVector = mGUINav_GameObject.transform.position;
        
        float time = cGameSettings.INPUT_JOYPAD_MOVEMENTSPEED;

        targetVector.x = Mathf.SmoothDamp(targetVector.x, mGUINav_CurrentPosition.x, ref mGUINav_VelocityX, time);
        targetVector.y = Mathf.SmoothDamp(targetVector.y, mGUINav_CurrentPosition.y, ref mGUINav_VelocityY, time);

        mGUINav_GameObject.transform.position = targetVector;
    }
    //------------------------------------
    public void guiNav_NotifyNewWindowActivated(cWindow w)
    {
        // Ignored until the joypad has been used, so the cursor does not appear for other input
        // when a window opens.
        if(mIsUsingJoypad == false) { return; }

        if(w == null){ return; }
        if(w.mExtension_Joypad == null){ return; }

        mGUINav_CurrentWindow = w;
        // The cursor is shown only if the new window offers a default button.
        mGUINav_CurrentButton = mGUINav_CurrentWindow.joypad_GetDefaultButtonFromJoypadComeIntoScope();

        guiNav_SetActive(mGUINav_CurrentButton != null);
    }       
    //------------------------------------
    public void guiNav_NotifyWindowRemoved(cWindow w)
    {
        if(mIsUsingJoypad == false) { return; }
        
        if(w == null){ return; }
        
        if(w.mExtension_Joypad == null){ return; }

        // The current window becomes the first active joypad window in cGUIManager's list, which
        // is not necessarily the one open before. If none is left, the cursor hides.
        guiNav_SetActive(guiNav_FindWindowDontHaveOne());
        
        if(mGUINav_Active == false) { return; }

        //re-calulate default button --
        mGUINav_CurrentButton = mGUINav_CurrentWindow.joypad_GetDefaultButtonFromJoypadComeIntoScope();
        guiNav_SetCursorAtCurrentButton();
    }
    //------------------------------------
    //called when we try to nav, but there is no active window (current window == null)
    //or when no button
    private void guiNav_ProcessComeIntoScope()
    {
        // With no window, search for one. guiNav_FindWindowDontHaveOne also clears the button, so
        // the default-button step below always runs when a window is found.
        if(mGUINav_CurrentWindow == null)
        {
            guiNav_SetActive(guiNav_FindWindowDontHaveOne());
            if(mGUINav_Active == false){ return; }
        }

        if(mGUINav_CurrentButton != null && mGUINav_CurrentButton.mParentWindow != mGUINav_CurrentWindow)
        {
            mGUINav_CurrentButton = null; //SHould never hit this case, by why not be safe??
        }

        if(mGUINav_CurrentButton == null)
        {
            // If the window has no default button, guiNav_SetCursorAtCurrentButton hides the
            // cursor.
            mGUINav_CurrentButton = mGUINav_CurrentWindow.joypad_GetDefaultButtonFromJoypadComeIntoScope();
            guiNav_SetCursorAtCurrentButton();
        }
    }
    //------------------------------------
    
    //------------------------------------
    private void guiNav_ProcessDirectionPress(float xDir, float yDir)
    {
        // The first press with nothing selected only picks a starting button. It does not also
        // move in the pressed direction.
        if(mGUINav_CurrentWindow == null || mGUINav_CurrentButton == null)
        {
            guiNav_ProcessComeIntoScope();
        }
        else
        {
            guiNav_FindNewButtonFromDir(xDir, yDir);
        }
    }
    //------------------------------------
    //------------------------------------
    private bool guiNav_FindWindowDontHaveOne()
    {
        // Clears both fields first, so a false result leaves no window or button.
        mGUINav_CurrentButton = null;
        mGUINav_CurrentWindow = null;

        // Scans cGUIManager's window list in index order up to mWindowContainer_Total and takes
        // the first active window with a joypad extension.
        for(int i = 0; i < cGUIManager.mWindowContainer_Total; i ++)
        {
            if(cGUIManager.mWindowContainer[i] != null && cGUIManager.mWindowContainer[i].mIsActive)
            {
                if(cGUIManager.mWindowContainer[i].mExtension_Joypad != null)
                {
                    mGUINav_CurrentWindow = cGUIManager.mWindowContainer[i];
                    return true;
                }
            }
        }

        return false;
    }
    //------------------------------------
    private void guiNav_SetCursorAtCurrentButton()
    {
        if(mGUINav_CurrentButton != null)
        {
            guiNav_SetActive(true);
            
            // The window is taken from the button, so moving onto a button of another window
            // switches the current window.
            mGUINav_CurrentWindow = mGUINav_CurrentButton.mParentWindow;
            // Position is the button's transform position plus its scaled pivot offset, shifted by
            // the anchor. With mPixelSizeHalf (50, 20) and anchors (0, 0), x moves by -50 and y by
            // +20. Anchors (0.5, 0.5) leave it unchanged.
            mGUINav_CurrentPosition = mGUINav_CurrentButton.mGameObject.transform.position;
            mGUINav_CurrentPosition += mGUINav_CurrentButton.mScaledPivotOffset;
            
            mGUINav_CurrentPosition.x += mGUINav_CurrentButton.mExtension_Joypad.mAnchorX * 2 * mGUINav_CurrentButton.mPixelSizeHalf.x - mGUINav_CurrentButton.mPixelSizeHalf.x;
            mGUINav_CurrentPosition.y -= mGUINav_CurrentButton.mExtension_Joypad.mAnchorY * 2 * mGUINav_CurrentButton.mPixelSizeHalf.y - mGUINav_CurrentButton.mPixelSizeHalf.y;

            // Reaches the window through the extension's parent button and passes it the hover
            // position.
            mGUINav_CurrentButton.mExtension_Joypad.mParentButton.mParentWindow.button_HandleNewHoverFromJoypad(mGUINav_CurrentButton, mGUINav_CurrentPosition);
        }
        else
        {
            guiNav_SetActive(false);
        }
    }
    //------------------------------------
    private void guiNav_FindNewButtonFromDir(float xDir, float yDir)
    {                    
        // Navigation from a button without an extension is impossible, so this logs and keeps the
        // cursor still.
        if(mGUINav_CurrentButton.mExtension_Joypad == null)
        {
            cUtil.log("CURRENT BUTTON DOES NOT HAVE A JOYPAD EXTENSION!!! ERRROR!");
            return;
        }

        cGUIButton newButton = mGUINav_CurrentButton.mExtension_Joypad.getNewButtonFromDir(xDir, yDir);
        // With no target the current button is kept, and the check below then skips re-selecting
        // it.
        if(newButton == null){ newButton = mGUINav_CurrentButton; }

        if(newButton != mGUINav_CurrentButton)
        {
            guiNav_SetCurrentButton(newButton);
        }
    }
    //------------------------------------
    public void guiNav_SetCurrentButton(cGUIButton bIn)
    {
        // A null button, or a joypad not yet in use, hides the cursor instead of selecting.
        if(bIn == null || mIsUsingJoypad == false)
        {
            guiNav_SetActive(false);
            return;
        }        

        mGUINav_CurrentButton = bIn;
        mGUINav_CurrentWindow = bIn.mParentWindow;

        guiNav_SetCursorAtCurrentButton();
    }
    //------------------------------------
    public bool guiNav_CheckForClicks(cClickInfo clickInfoIn)
    {
        // At most one action is handled per call, checked in the order Cross, Square, Circle. The
        // return value tells the caller whether the press was used.
        if(cGameSettings.INPUT_JOYPAD_ENABLED == false) {return false;}

        if(mGUINav_Active == false) {return false;}
        if(mGUINav_CurrentButton == null) {return false;}

        if(mButton_Cross.mIsFreshPress)
        {
            mButton_Cross.flagDownFreshPressOrRelease();
            // The three booleans record which button made the click: Cross sets the first, Square
            // the second, Circle the third.
            clickInfoIn.setAsJoypad(this, mGUINav_CurrentPosition, true, false, false);
            return mGUINav_CurrentButton.mParentWindow.button_ProcessClickFromJoypad(mGUINav_CurrentButton, clickInfoIn);
        }
        else if(mButton_Square.mIsFreshPress)
        {
            mButton_Square.flagDownFreshPressOrRelease();
            clickInfoIn.setAsJoypad(this, mGUINav_CurrentPosition, false, true, false);
            return mGUINav_CurrentButton.mParentWindow.button_ProcessClickFromJoypad(mGUINav_CurrentButton, clickInfoIn);
        }
        else if(mButton_Circle.mIsFreshPress)
        {
            // Circle sends a cancel or back request to the current window instead of a click.
            mButton_Circle.flagDownFreshPressOrRelease();
            clickInfoIn.setAsJoypad(this, mGUINav_CurrentPosition, false, false, true);
            mGUINav_CurrentButton.mParentWindow.button_HandleCancelOrBackRequest(clickInfoIn);    

            return true; //always return true for circle...
        }

        return false;
    }

    //------------------------------------
    //------------------------------------
    //------------------------------------
    public void hotbar_HandleClicked(int hotbarSlotIndexIn)
    {
        // When a non-critical window is open, the hotbar slot is bound to the item under the
        // cursor. This happens only if the cursor is on an inventory slot in the player's
        // inventory window. Otherwise the slot is used for the controlled entity.
        cPlayer p = mLinkedInputManager.mLinkedPlayer;

        if(cGUIManager.mWindowContainer_AreAnyNonCriticalWindowsOpen || cGUIManager.mWindowContainer_AreAnyNonCriticalWindowsOpen)
        {   
            if( mGUINav_Active && 
                mGUINav_CurrentWindow == p.mWindow_Inventory &&
                mGUINav_CurrentButton is cGUIButton_InvSlot)
            {
                cGameChanger.hotbar_RequestSet(
                    p.mWindow_Hotbar,
                    p.mWindow_Hotbar.mButton_Slot[hotbarSlotIndexIn],
                    ((cGUIButton_InvSlot)mGUINav_CurrentButton).mLinkedItem,
                    true);
            }
        }
        else
        {
            cGameChanger.hotbar_RequestProcess(p.mCurrentlyControllingEntity, hotbarSlotIndexIn);            
        }
    }

    //------------------------------------
    //------------------------------------
    //------------------------------------

    public void sceneChange_PrepareForSceneChange()
    {
        // Hiding also clears the current button before the scene changes.
        guiNav_SetActive(false);
    }
    //------------------------------------
    public void sceneChange_ResyncFromSceneChange()
    {
        // The cursor object is spawned once and reused. After each scene change, it is re-parented
        // under JoypadCursorContainer if that object exists, its scale is reset to 1, and it is
        // left hidden.
        if(mGUINav_GameObject == null)
        {
            mGUINav_GameObject = cSpawnManager.spawnGUIJoypadCursor();
			// The Image is read from the first child of the spawned cursor.
			mGUINav_Image = mGUINav_GameObject.transform.GetChild(0).GetComponent<Image>();
        }

        GameObject g = GameObject.Find("JoypadCursorContainer");
        
        if(g)
        {
            mGUINav_GameObject.transform.SetParent( g.transform );
        }

        // Scale is reset after SetParent, because keeping the world transform on re-parenting can
        // change the local scale.
        mGUINav_GameObject.transform.localScale = new Vector3(1, 1, 1);
        mGUINav_GameObject.SetActive(false);
    }
    //------------------------------------
    //------------------------------------
    public void updateButtons()
    {
        if(cGameSettings.INPUT_JOYPAD_ENABLED)
        {
            // Every button is updated even after one reports true. Any true result marks the
            // joypad as in use, and this loop never clears it.
            for(int i = 0; i < mButtonContainer.mTotal; i ++)
            {
                if(((cInputManagerButton)mButtonContainer.mData[i]).update(cGameSettings.INPUT_JOYPAD_ENABLED))
                {
                    mIsUsingJoypad = true;
                }
            }

		    mHotbar_IsHoldingBindButton = mButton_L1.mIsHeldDown || mButton_R1.mIsHeldDown;
        }
        else
        {
            mHotbar_IsHoldingBindButton = false;
        }

        // down on iOS?
        if(cUtil.isIOS() && cUtil.isUniversalTimeActiveThisFrame_1000ms())
        {
            // On iOS the connected-controller list is checked on frames where
            // cUtil.isUniversalTimeActiveThisFrame_1000ms is true, to switch joypad mode on and
            // off. A list holding one empty name does not count as a controller.
            string[] joystickNames = Input.GetJoystickNames();

            if(joystickNames != null)
            {
                if(mIsUsingJoypad == false && joystickNames.Length > 0)
                {
                    if(joystickNames.Length == 1 && joystickNames[0] == string.Empty)
                    {
                        //false positive..?
                    }
                    else
                    {
                        // Turning joypad mode on also picks a starting window and button, so the
                        // cursor appears right away.
                        mIsUsingJoypad = true;
                        guiNav_ProcessComeIntoScope();
                    }                 
                }
                else if(mIsUsingJoypad == true && joystickNames.Length == 0)
                {
                    // An empty list turns joypad mode off and hides the cursor.
                    mIsUsingJoypad = false;
                    guiNav_SetActive(false);
                }
            }
            else
            {
                // A null list turns joypad mode off without hiding the cursor.
                mIsUsingJoypad = false;
            }
        }
    }
}
