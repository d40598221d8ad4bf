using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base window. Activation state is owned by the GUI manager, buttons are hit-tested in insertion
/// order, and position moves are smoothed per axis with velocity kept between frames.
/// </summary>
public class cWindow : MonoBehaviour
{
    public const int WINDOWTYPE_PASSIVE = 0; //HUD, Tooltips, "Warning!". These windows should never block player movement.
    public const int WINDOWTYPE_NONCRITICAL = 1; //Can use player movement; the player will just have to take care of the window when its up.
    public const int WINDOWTYPE_CRITICAL = 2; //"Are you sure you want quit" - will automatically block player movement if happening.

    public int mWindowType = WINDOWTYPE_NONCRITICAL; //Windows by default assumed WINDOWTYPE_NONCRITICAL, WINDOWTYPE_CRITICAL windows will block player movement while they're active. WINDOWTYPE_PASSIVE shouldn't block the player either.
    public bool mPushWindowToTopIfClicked = true; //If this window gets clicked on should we push it to the top?

    public cPlayer mLinkedPlayer; //If you're messing with this, would suggest using .setPlayer() or .setPlayer_AndAddToPlayerWindowContrainer() instead.

    public bool mIsActive; //DO NOT SET THIS DIRECTLY! USE setActive()! Otherwise, *onDeactivated()/onActivated() calls might not be called.
    public bool mHasFullyInit;

    RectTransform mRectTransform;

    public cGUIButton mButton_Backdrop; //If clicked within and no buttons were hit during button collisions check, then this will be called, for popups, etc. - helps to clear framing for full control or keyboard focus.

    public cDataContainer mContainer_Buttons = new cDataContainer(20);

    public float mPositionAnchorX;
    public float mPositionAnchorY;

    //For window positioning/moving towards:
    float mPositionMoveSpeedX;
    float mPositionMoveSpeedY;

    //For joypad:
    public cJoypadExtension_Window mExtension_Joypad;

    //MAIN FUNCTIONS:
    public virtual void fullyInit()
    {
    }

    //Pass ins:
    //Recommended to call GUIManager's .window_SetActive() rather than this
    //Locked shared windows (esp pre-map load requests) might need to force lock without "GUIManager's .window_SetActive()" + reset & update play after mLinkedPlayer is set afterwards mostly (see resetWindowsAfterLinkedPlayerSet for that)
    public void toggleActive() { setActive(!mIsActive); } //For debug stuff mostly
    /// <summary>
    /// The player is assigned before the manager call so that the activation path above already
    /// sees the override when it notifies joypad navigation.
    /// </summary>
    public void setActive_OverrideLinkedPlayer_ONLY_FOR_SHARED_WINDOWS(bool valIn, cPlayer playerOverrideIn) { mLinkedPlayer = playerOverrideIn; cGUIManager.window_SetActive(this, valIn); }
    public void setActive(bool valIn) { cGUIManager.window_SetActive(this, valIn); }
    public void setActive_FromGUIManager(bool valIn)
    {
        // Repeat calls with the same state return here, so fullyInit and the
        // onActivated/onDeactivated hooks only run on a real change.
        if (mIsActive == valIn) { return; }
        mIsActive = valIn;

        // fullyInit runs before the GameObject is enabled and before onActivated, so overrides
        // must tolerate being called on every activation and guard with mHasFullyInit themselves.
        if (valIn == true) { fullyInit(); } //Lazy init on window set active state
       
        gameObject.SetActive(valIn);
        if (valIn==true)
        {
            if (mLinkedPlayer != null)
            {
                // The joypad navigator is only told about the window when a player is linked;
                // shared windows without a player get no joypad focus here.
                mLinkedPlayer.mInputManager_Mem.mJoypadManager.guiNav_NotifyNewWindowActivated(this);
            }
            onActivated();
        }
        else { onDeactivated(); }
    }

    //onActivated()/onDeactivated() are not guarenteed to all call if ur just setting the local active state, so would recommend only using those for visual updates
    //However, "GUIManager.window_SetActive" is straightforward, it shows/hides windows - so that's what I recommend using
    public virtual void onActivated() { }
    public virtual void onDeactivated() { }

    public void setPlayer(cPlayer playerIn)
    {
        mLinkedPlayer = playerIn;
    }

    public cWindow setPlayer_AndAddToPlayerWindowContrainer(cPlayer playerIn) //For OLD way of doing things, can do setPlayer() then call addToPlayerWindowContainer() if you don't need the return
    {
        mLinkedPlayer = playerIn;

        if (playerIn!=null)
        {
            // The container grows in steps of 10 once the count reaches its length, e.g. a length
            // of 10 holding 10 windows becomes 20 before the 11th is stored.
            if (playerIn.mWindow_TotalInArray>= playerIn.mWindow_Container.Length)
            {
                System.Array.Resize(ref playerIn.mWindow_Container, playerIn.mWindow_Container.Length + 10);
            }
            // There is no duplicate check, so calling this twice for the same player stores the
            // window twice.
            playerIn.mWindow_Container[playerIn.mWindow_TotalInArray] = this;
            playerIn.mWindow_TotalInArray++;
        }
        return this; //Here as a chainer utility
    }

    //BACKDROP BUTTON: - currently only for default ability for getting "Override input locks" from dialogue
    public cGUIButton backdrop_Create(Transform transformIn, cAction action_OnPressedIn = null)
    {
        // A null transform yields null and leaves any previous backdrop button in place.
        if (transformIn == null) { return null; }
        mButton_Backdrop = new cGUIButton(this, transformIn.gameObject);
        mButton_Backdrop.mAction_OnPressed = action_OnPressedIn;
        return mButton_Backdrop;
    }

    //BUTTON-CREATION/MOVEMENT:
    public cGUIButton button_CreateFromUIImageTransform(Transform transformIn, cAction action_OnPressedIn = null)
    {
        if (transformIn==null) { return null; }
        cGUIButton buttonNew = new cGUIButton(this, transformIn.gameObject);
        // Every button factory adds to mContainer_Buttons, whose order sets click priority in
        // button_CheckClicks and button_GetIsOver.
        mContainer_Buttons.add(buttonNew, 50);
        buttonNew.mAction_OnPressed = action_OnPressedIn;
        return buttonNew;
    }

    public cGUIButton_InvSlot button_CreateFromUIImageTransform_AsInvSlot(Transform transformIn, cAction action_OnPressedIn = null)
    {
        if (transformIn==null) { return null; }
        cGUIButton_InvSlot buttonNew = new cGUIButton_InvSlot(this, transformIn.gameObject);
        mContainer_Buttons.add(buttonNew, 50);
        buttonNew.mAction_OnPressed = action_OnPressedIn;
        return buttonNew;
    }

    public cGUIButton_Toggle button_CreateFromUIImageTransform_AsToggle(Transform transformIn, cAction action_OnPressedIn = null, Transform transformLeftOverride = null, Transform transformRightOverride = null)
    {
        if (transformIn==null) { return null; }
        cGUIButton_Toggle buttonNew = new cGUIButton_Toggle(this, transformIn.gameObject, transformLeftOverride, transformRightOverride);
        mContainer_Buttons.add(buttonNew, 50);
        buttonNew.mAction_OnPressed = action_OnPressedIn;
        return buttonNew;
    }

    public cGUIButton_Slider button_CreateFromUIImageTransform_AsSlider(Transform transformIn, int linkedValueTypeIn, cAction action_OnPressedIn = null)
    {
        if (transformIn==null) { return null; }
        cGUIButton_Slider buttonNew = new cGUIButton_Slider(this, transformIn.gameObject);
        buttonNew.mLinkedValueType = linkedValueTypeIn;
        mContainer_Buttons.add(buttonNew, 50);
        buttonNew.mAction_OnPressed = action_OnPressedIn;
        return buttonNew;
    }

    public cGUIButton_Thumbpad button_CreateFromUIImageTransform_AsThumbpad(Transform transformIn, cAction action_OnPressedIn = null)
    {
        if (transformIn==null) { return null; }
        cGUIButton_Thumbpad buttonNew = new cGUIButton_Thumbpad(this, transformIn.gameObject);
        mContainer_Buttons.add(buttonNew, 50);
        buttonNew.mAction_OnPressed = action_OnPressedIn;
        return buttonNew;
    }

    public cGUIButton_GameSaveSlot button_CreateFromUIImageTransform_AsGameSaveSlot(Transform transformIn, cAction action_OnPressedIn = null)
    {
        if (transformIn==null) { return null; }
        cGUIButton_GameSaveSlot buttonNew = new cGUIButton_GameSaveSlot(this, transformIn.gameObject);
        mContainer_Buttons.add(buttonNew, 50);
        buttonNew.mAction_OnPressed = action_OnPressedIn;
        return buttonNew;
    }

    //BUTTON INPUT:
    public bool button_ProcessClickFromJoypad(cGUIButton b, cClickInfo clickInfoIn)
    {
        // The action runs whether or not the window then handles the click; the result of
        // processAction is not used.
        if (cActionManager.processAction(b.mAction_OnPressed, mLinkedPlayer!=null?mLinkedPlayer.mCurrentlyControllingEntity:null, mLinkedPlayer))
        {
        }
        if (button_HandleClick(b, clickInfoIn)) { return true; }
        return false;
    }

    public bool button_CheckClicks(cClickInfo clickInfoIn)
    {
        cGUIButton b;
        // The first button in bounds whose handler returns true ends the loop; buttons whose
        // handler returns false let later overlapping buttons and the backdrop also get the click.
        for (int i=0; i < mContainer_Buttons.mTotal; i++)
        {
            b = (cGUIButton)mContainer_Buttons.mData[i];

            if (b.isInBounds(clickInfoIn.mScreenPixelPosition))
            {
                if (cActionManager.processAction(b.mAction_OnPressed, mLinkedPlayer != null ? mLinkedPlayer.mCurrentlyControllingEntity : null, mLinkedPlayer))
                {
                }
                if (button_HandleClick(b, clickInfoIn)) { return true; }
            }
        }
        // The backdrop is tested only after all buttons, so a click on a button that returns false
        // can still fall through to it and consume the click.
        if (mButton_Backdrop!=null && mButton_Backdrop.isInBounds(clickInfoIn.mScreenPixelPosition))
        {
            if (mPushWindowToTopIfClicked) { cGUIManager.window_PushToTop(this); }
            cActionManager.processAction(mButton_Backdrop.mAction_OnPressed, mLinkedPlayer != null ? mLinkedPlayer.mCurrentlyControllingEntity : null, mLinkedPlayer);

            onBackdropClicked();
            return true;
        }
        return false;
    }

    public virtual bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        return false;
    }

    public virtual void onBackdropClicked() { }

    /// <summary>
    /// Buttons win over the backdrop; a backdrop hit reports this window with a null button, so
    /// callers must allow buttonRef to be null while true is returned.
    /// </summary>
    public bool button_GetIsOver(Vector2 screenPositionIn, ref cWindow windowRef, ref cGUIButton buttonRef)
    {
        for (int i=0; i < mContainer_Buttons.mTotal; i++)
        {
            if (((cGUIButton)mContainer_Buttons.mData[i]).isInBounds(screenPositionIn))
            {
                windowRef = this;
                buttonRef = (cGUIButton)mContainer_Buttons.mData[i];
                return true;
            }
        }
        if (mButton_Backdrop!=null && mButton_Backdrop.isInBounds(screenPositionIn))
        {
            windowRef = this;
            buttonRef = null;
            return true;
        }

        return false;
    }

    public virtual void button_HandleNewHoverFromJoypad(cGUIButton bIn, Vector2 positionIn)
    {
        
    }



    public virtual void button_HandleCancelOrBackRequest(cClickInfo clickInfoIn) { }

    //JOYPAD:
    public cJoypadExtension_Window joypad_CreateExtension()
    {
        // Created once and reused, so repeated setup calls keep the same extension.
        if (mExtension_Joypad == null)
        {
            mExtension_Joypad = new cJoypadExtension_Window(this);
        }
        return mExtension_Joypad;
    }

    public virtual cGUIButton joypad_GetDefaultButtonFromJoypadComeIntoScope() { return null; }

    //SFX: - Windows can dynamically toggle to play basic SFX, or get overriden from custom logic (like via cJoypadExtension_Window)
    public void sfx_Play(cAudioClipGroup clipIn)
    {
        cAudioSFX.play(clipIn, 1);
    }

    public void sfx_PlayGenericClick() { sfx_Play(cAudioSFX.sGUI_ButtonAccept); }
    public void sfx_PlayGenericBack() { sfx_Play(cAudioSFX.sGUI_ButtonBack); }

    //POSITION:
    public void windowPosition_Set()
    {
        // The RectTransform is only fetched here, so it stays unset until a position is first
        // applied.
        mRectTransform = GetComponent<RectTransform>();

        // Anchor X of 0..1 maps to -1..1 around the centre, e.g. 0.75 gives 0.5 so the window sits
        // half a half-width right of centre.
        float xNew = (mPositionAnchorX - 0.5f) * 2;
        // Anchor Y is doubled and then used as (1 - yNew), so 0 puts the window one half-height
        // above centre and 0.5 puts it at centre.
        float yNew = mPositionAnchorY * 2;

        // On mobile with the setting on, the safe-area half sizes replace the full screen ones so
        // windows stay inside notches and rounded corners.
        if (cGameSettings.GUI_SCALEWINDOWSTOSAFEAREA_MOBILE==true && cUtil.isMobile())
        {
            cUtil.log("WINDOW SAFEAREA=" + cUtil.screen_GetHalfW_SafeArea() + ", norm=" + cUtil.screen_GetHalfW());
            transform.localPosition = new Vector2(cUtil.screen_GetHalfW_SafeArea() * xNew, cUtil.screen_GetHalfH_SafeArea() * (1 - yNew)) * cGameSettings.GUI_SCREENSIZESCALE/cGameSettings.GUI_SUBSCALE;
        }
        else
        {
            transform.localPosition = new Vector2(cUtil.screen_GetHalfW() * xNew, cUtil.screen_GetHalfH() * (1 - yNew)) * cGameSettings.GUI_SCREENSIZESCALE / cGameSettings.GUI_SUBSCALE;
        }
    }

    //For stuff like quest window moving around
    public void windowPosition_MoveTo_EnsureBetween_LeftAndRight(Vector2 rectTransformPositionIn, cWindow[] wL, cWindow[] wR)
    {
        // SmoothDamp keeps its velocity in the member fields, so this must be called every frame
        // toward the target for the motion to be smooth.
        Vector2 v = transform.position;
        Vector2 vTarget = v;

        //X:
        vTarget.x = Mathf.SmoothDamp(vTarget.x, rectTransformPositionIn.x, ref mPositionMoveSpeedX, 0.2f);
        // Position is written after X is damped so the overlap checks below test against the moved
        // X.
        transform.position = vTarget;
        if (mButton_Backdrop!=null)
        {
            cWindow w;
            for (int i=0; i < wL.Length; i++)
            {
                w = wL[i];
                // isInBounds_WindowMove_X may rewrite vTarget.x by ref; stopping the X speed keeps
                // the next frame from pushing back into the neighbour.
                if (w!=null && w!=this && w.mButton_Backdrop!=null && mButton_Backdrop.isInBounds_WindowMove_X(w.mButton_Backdrop, ref vTarget.x, true))
                {
                    mPositionMoveSpeedX = 0;
                    break;
                }
            }
            for (int i = 0; i < wR.Length; i++)
            {
                w = wR[i];
                if (w != null && w != this && w.mButton_Backdrop != null && mButton_Backdrop.isInBounds_WindowMove_X(w.mButton_Backdrop, ref vTarget.x, false))
                {
                    mPositionMoveSpeedX = 0;
                    break;
                }
            }
        }
        
        //Y:
        vTarget.y = Mathf.SmoothDamp(vTarget.y, rectTransformPositionIn.y, ref mPositionMoveSpeedY, 0.34f);
        // Y is damped more slowly (0.34 s against 0.2 s) and is not checked against neighbours.
        transform.position = vTarget;
    }


    //For Tooltip:
    public void windowPosition_MoveTo(Vector2 rectTransformPositionIn)
    {
        Vector2 v = transform.position;
        Vector2 vTarget = v;

        //X:
        vTarget.x = Mathf.SmoothDamp(vTarget.x, rectTransformPositionIn.x, ref mPositionMoveSpeedX, 0.2f);
        transform.position = vTarget;

        //Y:
        vTarget.y = Mathf.SmoothDamp(vTarget.y, rectTransformPositionIn.y, ref mPositionMoveSpeedY, 0.34f);
        transform.position = vTarget;

        transform.position = vTarget;
    }
}
