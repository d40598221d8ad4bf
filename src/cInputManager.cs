/*
 * Per-player input hub, polled once per frame through update(), which dispatches on the game
 * state. In the menu and in game it refreshes mouse, touch and button states, then routes fresh
 * presses to GUI windows through updateGUIClicks. That step sets mGUIClickedThisFrame when a
 * window takes a click, and in game this flag and any open window then block movement and combat,
 * so the GUI step must run first. The per-frame outputs are the clamped mMovementVector and the
 * normalized mCombatVector. cInputManagerButton wraps one named Unity input and derives held,
 * fresh-press and fresh-release states from Unity's button queries, from frame-to-frame comparison
 * or from an axis sign.
 */
using UnityEngine;

public class cInputManager
{
  public cPlayer mLinkedPlayer;
  public int mMouseX;
  public int mMouseY;
  public bool mAnyKeyPressed;
  public bool mGUIClickedThisFrame;
  public bool mCombatPressed_WasActivatedFromALegitimateClick;
  public bool mCombatPressed;
  public cClickInfo mClickInfo;
  public cJoypadManager mJoypadManager;
  public Vector2 mMousePos_UnityScreenPixels;
  public Vector2 mMousePos_UnityCameraUnits;
  public Vector2 mMousePos_UnityCameraUnits_FromCentreOfScreen;
  public Vector2 mMovementVector = Vector2.zero;
  /// <summary>
  /// Keyboard and pad buttons add themselves here in their constructor, so resetAll and
  /// updateButtons can loop over them; the three mouse buttons pass null and are updated separately
  /// in updateMouse.
  /// </summary>
  cDataContainer mButtonContainer = new cDataContainer(20);
  public Vector2 mCombatVector = new Vector2(0, 0);
  public cInputManagerButton mButton_MouseButtonLeft;
  public cInputManagerButton mButton_MouseButtonRight;
  public cInputManagerButton mButton_MouseButtonMiddle;
  public cInputManagerButton mButtonKB_Inventory;
  public cInputManagerButton mButtonKB_Interact;
  public cInputManagerButton mButtonKB_Escape;
  public cInputManagerButton mButtonKB_Map;
  public cInputManagerButton mButtonKB_QuickSave;
  public cInputManagerButton mButton_Cross;
  public cInputManagerButton mButton_Circle;
  public cInputManagerButton mButton_Triangle;
  public cInputManagerButton mButton_Square;
  public cInputManagerButton mButton_Start;
  /// <summary>
  /// Fixed pool of touch slots reused by finger ID; fingers beyond the pool size are ignored by
  /// updateTouch.
  /// </summary>
  public cTouch[] mTouch = new cTouch[cGameSettings.INPUT_TOUCH_MAXSUPPORTED];

  public cInputManager(cPlayer pIn)
  {
    mLinkedPlayer = pIn;
    // One shared click record, refilled for every click this manager dispatches.
    mClickInfo = new cClickInfo(pIn);

    mButton_MouseButtonLeft = new cInputManagerButton("MouseButtonLeft", null);
    mButton_MouseButtonRight = new cInputManagerButton("MouseButtonLeft", null);
    mButton_MouseButtonMiddle = new cInputManagerButton("MouseButtonLeft", null);
    mButtonKB_Inventory = new cInputManagerButton("KB_Inventory", mButtonContainer);
    mButtonKB_Interact = new cInputManagerButton("KB_Interact", mButtonContainer);
    mButtonKB_Escape = new cInputManagerButton("KB_Escape", mButtonContainer);
    mButtonKB_Map = new cInputManagerButton("KB_Map", mButtonContainer);
    mButtonKB_QuickSave = new cInputManagerButton("KB_QuickSave", mButtonContainer);
    mButton_Cross = new cInputManagerButton("Cross", mButtonContainer);
    mButton_Circle = new cInputManagerButton("Circle", mButtonContainer);
    mButton_Triangle = new cInputManagerButton("Triangle", mButtonContainer);
    mButton_Square = new cInputManagerButton("Square", mButtonContainer);
    mButton_Start = new cInputManagerButton("Start", mButtonContainer);

    // Fills every slot up front, so findFreeTouch and findTouchFromFingerID never meet a null
    // entry.
    for (int i = 0; i < mTouch.Length; i++)
    {
      mTouch[i] = new cTouch();
    }

    // Created last, after the buttons and touches it may rely on, and given this manager and the
    // player's index.
    mJoypadManager = new cJoypadManager(this, pIn.mPlayerIndexInContainer);
  }

  /// <summary>
  /// Zeroes both output vectors and every button state; the combat flags and touch slots are left
  /// untouched.
  /// </summary>
  public void resetAll()
  {
    mAnyKeyPressed = false;
    mMovementVector.x = 0; mMovementVector.y = 0;
    mCombatVector.x = 0; mCombatVector.y = 0;

    mButton_MouseButtonLeft.resetButton();
    mButton_MouseButtonRight.resetButton();
    mButton_MouseButtonMiddle.resetButton();
    for (int i = 0; i < mButtonContainer.mTotal; i++)
    {
      ((cInputManagerButton)mButtonContainer.mData[i]).resetButton();
    }
  }

  /// <summary>
  /// Returns false only when there is a controlled entity and it is dead; with no entity it returns
  /// true.
  /// </summary>
  public bool canDoAnyInputAtAll()
  {
    if(mLinkedPlayer.mCurrentlyControllingEntity && mLinkedPlayer.mCurrentlyControllingEntity.mIsDead)
    {
      return false;
    }

    return true;
  }

  /// <summary>
  /// Reads mGUIClickedThisFrame, so it is only meaningful after updateGUIClicks has run in the same
  /// frame.
  /// </summary>
  public bool canDoMovementAndCombat()
  {
    if (mGUIClickedThisFrame) { return false; }

    if (cGUIManager.mWindowContainer_AreAnyCriticalWindowsOpen) { return false; }
    if (cGUIManager.mWindowContainer_AreAnyNonCriticalWindowsOpen) { return false; }

    return true;
  }

  /// <summary>
  /// Unlike movement, hotbar input still works with non-critical windows open, but not during drag
  /// and drop or without an entity.
  /// </summary>
  public bool canDoHotbarInput()
  {
    if (cGUIManager.mWindowContainer_AreAnyCriticalWindowsOpen) { return false; }

    if (mLinkedPlayer.mCurrentlyControllingEntity == null) { return false; }
    if (mLinkedPlayer.mDragAndDropManager.mIsActive) { return false; }

    return true;
  }

  /// <summary>
  /// Empty hooks that derived classes fill in; the in-GUI one runs every menu and game frame, and
  /// the in-game one only when movement and combat are allowed.
  /// </summary>
  public virtual void processButtons_InGUI() { }

  public virtual void processButtons_InGame() { }

  /// <summary>
  /// Keys 1 to 9 map to slots 0 to 8 and key 0 maps to slot 9; several keys pressed in the same
  /// frame each fire their own request.
  /// </summary>
  public void processHotbarShortcuts()
  {
    cEntity entity = mLinkedPlayer.mCurrentlyControllingEntity;
    if (entity == null) { return; }

    if (Input.GetKeyDown(KeyCode.Alpha1))
    {
      cGameChanger.hotbar_RequestProcess(entity, 0);
    }

    if (Input.GetKeyDown(KeyCode.Alpha2))
    {
      cGameChanger.hotbar_RequestProcess(entity, 1);
    }
    
    if (Input.GetKeyDown(KeyCode.Alpha3))
    {
      cGameChanger.hotbar_RequestProcess(entity, 2);
    }
    if (Input.GetKeyDown(KeyCode.Alpha4))
    {
      cGameChanger.hotbar_RequestProcess(entity, 3);
    }
    if (Input.GetKeyDown(KeyCode.Alpha5))
    {
      cGameChanger.hotbar_RequestProcess(entity, 4);
    }
    if (Input.GetKeyDown(KeyCode.Alpha6))
    {
      cGameChanger.hotbar_RequestProcess(entity, 5);
    }
    if (Input.GetKeyDown(KeyCode.Alpha7))
    {
      cGameChanger.hotbar_RequestProcess(entity, 6);
    }
    if (Input.GetKeyDown(KeyCode.Alpha8))
    {
      cGameChanger.hotbar_RequestProcess(entity, 7);
    }
    if (Input.GetKeyDown(KeyCode.Alpha9))
    {
      cGameChanger.hotbar_RequestProcess(entity, 8);
    }
    if (Input.GetKeyDown(KeyCode.Alpha0))
    {
      cGameChanger.hotbar_RequestProcess(entity, 9);
    }

    // Pad buttons act as hotbar slots only while the bind button is held: D-pad up, right, down
    // and left give 0 to 3, then Triangle 4, Circle 5, Cross 6, Square 7, L3 8 and R3 9. Each
    // fresh press is flagged down before handling, so code later in the frame no longer sees it.
    if(mJoypadManager.mIsUsingJoypad && mJoypadManager.mHotbar_IsHoldingBindButton)
    {
      if (mJoypadManager.mButton_DPad_U.mIsFreshPress)
      {
        mJoypadManager.mButton_DPad_U.flagDownFreshPressOrRelease();
        mJoypadManager.hotbar_HandleClicked(0);
      }

      if (mJoypadManager.mButton_DPad_R.mIsFreshPress)
      {
        mJoypadManager.mButton_DPad_R.flagDownFreshPressOrRelease();
        mJoypadManager.hotbar_HandleClicked(1);
      }

      if (mJoypadManager.mButton_DPad_D.mIsFreshPress)
      {
        mJoypadManager.mButton_DPad_D.flagDownFreshPressOrRelease();
        mJoypadManager.hotbar_HandleClicked(2);
      }

      if (mJoypadManager.mButton_DPad_L.mIsFreshPress)
      {
        mJoypadManager.mButton_DPad_L.flagDownFreshPressOrRelease();
        mJoypadManager.hotbar_HandleClicked(3);
      }

      if (mJoypadManager.mButton_Triangle.mIsFreshPress)
      {
        mJoypadManager.mButton_Triangle.flagDownFreshPressOrRelease();
        mJoypadManager.hotbar_HandleClicked(4);
      }

      if (mJoypadManager.mButton_Circle.mIsFreshPress)
      {
        mJoypadManager.mButton_Circle.flagDownFreshPressOrRelease();
        mJoypadManager.hotbar_HandleClicked(5);
      }

      if (mJoypadManager.mButton_Cross.mIsFreshPress)
      {
        mJoypadManager.mButton_Cross.flagDownFreshPressOrRelease();
        mJoypadManager.hotbar_HandleClicked(6);
      }

      if (mJoypadManager.mButton_Square.mIsFreshPress)
      {
        mJoypadManager.mButton_Square.flagDownFreshPressOrRelease();
        mJoypadManager.hotbar_HandleClicked(7);
      }

      if (mJoypadManager.mButton_L3.mIsFreshPress)
      {
        mJoypadManager.mButton_L3.flagDownFreshPressOrRelease();
        mJoypadManager.hotbar_HandleClicked(8);
      }

      if (mJoypadManager.mButton_R3.mIsFreshPress)
      {
        mJoypadManager.mButton_R3.flagDownFreshPressOrRelease();
        mJoypadManager.hotbar_HandleClicked(9);
      }
    }
  }

  public void processEditorOnlyInput()
  {
    // Only in the editor does F3 toggle the immortal setting.
    if(cUtil.isEditor() == false) { return; }

    if(Input.GetKeyDown(KeyCode.F3))
    {
      cGameSettings.CHEAT_IMMORTAL = !cGameSettings.CHEAT_IMMORTAL;
    }
  }

  public void update()
  {
    // Cleared first, so the flag reflects clicks from this frame only; the splash state reads no
    // further input.
    mGUIClickedThisFrame = false;

    mAnyKeyPressed = Input.anyKeyDown;

    processEditorOnlyInput();

    if (cCore.isInSplash())
    {
      update_Splash();
    }
    else if (cCore.isInMainMenu())
    {
      update_MainMenu();
    }
    else if (cCore.isInGame())
    {
      update_Game();
    }
  }

  public void update_Splash() 
  { 
  }

  /// <summary>
  /// The menu path does no entity gating and produces no movement or combat.
  /// </summary>
  public void update_MainMenu()
  {
    updateMouse();

    updateTouch();

    updateButtons();

    processButtons_InGUI();

    updateGUIClicks();
  }

  public void update_Game()
  {
    updateMouse();

    updateTouch();

    updateButtons();

    // When the entity is dead, the outputs are zeroed and nothing else is processed.
    if (canDoAnyInputAtAll() == false)
    {
      mCombatPressed_WasActivatedFromALegitimateClick = false;
      mCombatPressed = false;
      mMovementVector.x = 0;
      mMovementVector.y = 0;
      mCombatVector.x = 0; mCombatVector.y = 0;

      return;
    }

    // Drag and drop updates before the hotbar step, and canDoHotbarInput refuses hotbar input
    // while it is active.
    if(mLinkedPlayer.mDragAndDropManager.mIsActive)
    {
      mLinkedPlayer.mDragAndDropManager.update();
    }

    if (canDoHotbarInput())
    {
      processHotbarShortcuts();
    }

    // GUI input must run before canDoMovementAndCombat below, which reads the flag it sets.
    processButtons_InGUI();

    updateGUIClicks();

    if (canDoMovementAndCombat())
    {
      processButtons_InGame();
      updateMovement();
      updateCombat();
    }
    else
    {
      // Clearing the latch means that a left button still held after a window closes counts for
      // combat only after a new fresh press.
      mCombatPressed_WasActivatedFromALegitimateClick = false;
      mCombatPressed = false;
      mMovementVector.x = 0;
      mMovementVector.y = 0;
      mCombatVector.x = 0; mCombatVector.y = 0;
    }

    // Runs last and only when the entity can act, because the dead case has already returned.
    if(cWindow_SmartBox.mSpecificClassInstance)
    {
      cWindow_SmartBox.mSpecificClassInstance.updateManual();
    }
  }

  public void updateMouse()
  {
    // In touch mode the mouse fields and mouse buttons keep their last values.
    if (cGameSettings.INPUT_TOUCH_USETOUCHINSTEADOFMOUSE)
    {
      return;
    }

    mMousePos_UnityScreenPixels = (Vector2)Input.mousePosition;
    // Viewport coordinates run from 0 to 1 across the camera view, so subtracting 0.5 gives an
    // offset from the centre.
    mMousePos_UnityCameraUnits = (Vector2)(cCamera.mCameraComponent.ScreenToViewportPoint((Vector3)mMousePos_UnityScreenPixels));

    mMousePos_UnityCameraUnits_FromCentreOfScreen.x = mMousePos_UnityCameraUnits.x - 0.5f;
    mMousePos_UnityCameraUnits_FromCentreOfScreen.y = mMousePos_UnityCameraUnits.y - 0.5f;
    // Becomes a unit direction, e.g. viewport (0.75, 0.5) gives (0.25, 0) and then (1, 0); at the
    // exact centre it stays zero.
    mMousePos_UnityCameraUnits_FromCentreOfScreen.Normalize();

    // Unity's mouse indices 0, 1 and 2 are the left, right and middle buttons.
    mButton_MouseButtonLeft.updateAsMouse(0);
    mButton_MouseButtonRight.updateAsMouse(1);
    mButton_MouseButtonMiddle.updateAsMouse(2);
  }

  public void updateButtons()
  {
    //Standard buttons.
    for (int i = 0; i < mButtonContainer.mTotal; i++)
    {
      ((cInputManagerButton)mButtonContainer.mData[i]).update();
    }

    // The mouse buttons are absent from the loop above; they were updated in updateMouse.
    mJoypadManager.updateButtons();
  }

  public void updateGUIClicks()
  {
    // Joypad GUI navigation goes first, and if it reports a click, no mouse or touch click is
    // dispatched this frame.
    mJoypadManager.guiNav_Update();

    if (mJoypadManager.guiNav_CheckForClicks(mClickInfo))
    {
      return;
    }

    if (cGameSettings.INPUT_TOUCH_USETOUCHINSTEADOFMOUSE)
    {
      for (int i = 0; i < mTouch.Length; i++)
      {
        //If an active touch, call the update.
        if (mTouch[i].mIsActive && mTouch[i].isFreshPress)
        {
          // Each fresh touch is dispatched on its own, and mClickInfo is overwritten each time.
          updateGUIClicks_Sub(mClickInfo.setAsTouch(mTouch[i]));
        }
      }
    }
    else
    {
      // Only left and right fresh presses reach the GUI, and both can be dispatched in the same
      // frame.
      if(mButton_MouseButtonLeft.mIsFreshPress)
      {
        updateGUIClicks_Sub(mClickInfo.setAsMouse_LeftClick(mMousePos_UnityScreenPixels));
      }
      if (mButton_MouseButtonRight.mIsFreshPress)
      {
        updateGUIClicks_Sub(mClickInfo.setAsMouse_RightClick(mMousePos_UnityScreenPixels));
      }
    }
  }
  /// <summary>
  /// When a critical window is open, only critical windows are tested. Other windows and the
  /// thumbsticks get no click then.
  /// </summary>
  void updateGUIClicks_Sub(cClickInfo clickInfoIn)
  {
    //Criticals are always first!
    if (cGUIManager.mWindowContainer_AreAnyCriticalWindowsOpen)
    {
      // Windows are tested in container order, and the first one whose button_CheckClicks returns
      // true takes the click.
      for (int i = 0; i < cGUIManager.mWindowContainer_Total; i++)
      {
        if (cGUIManager.mWindowContainer[i].mWindowType != cWindow.WINDOWTYPE_CRITICAL)
        {
          continue;
        }

        if (cGUIManager.mWindowContainer[i].button_CheckClicks(clickInfoIn))
        {
          mGUIClickedThisFrame = true;
          return;
        }
      }
    }
    else
    {
      for (int i = 0; i < cGUIManager.mWindowContainer_Total; i++)
      {
        if (cGUIManager.mWindowContainer[i].button_CheckClicks(clickInfoIn))
        {
          mGUIClickedThisFrame = true;
          return;
        }
      }

      // Thumbpads get a touch only when no window took it and floating thumbsticks are on in touch
      // mode.
      if(clickInfoIn.mTouch != null && cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS && cGameSettings.INPUT_TOUCH_USETOUCHINSTEADOFMOUSE && cWindow_Thumbpads.mSpecificClassInstance != null)
      {
        //LEFT SIDE OF THE SCREEN IS MOVEMENT CONTROL - MUST NOT HAVE ALREADY ONE ATTACHED TO IT.
        if(clickInfoIn.mTouch.mPosition_UnityScreenPixels.x < cUtil.screen_GetHalfW())
        {
          if(cWindow_Thumbpads.mSpecificClassInstance.mThumbpad_Movement.mCurrentTouch == null)
          {
            cWindow_Thumbpads.mSpecificClassInstance.mThumbpad_Movement.setCurrentTouch(clickInfoIn.mTouch);
            cWindow_Thumbpads.mSpecificClassInstance.setOuterRingPositions();
          }
        }
        //RIGHT SIDE OF THE SCREEN IS COMBAT CONTROL - MUST NOT HAVE ALREADY ONE ATTACHED TO IT.
        else
        {
          if (cWindow_Thumbpads.mSpecificClassInstance.mThumbpad_Combat.mCurrentTouch == null)
          {
            cWindow_Thumbpads.mSpecificClassInstance.mThumbpad_Combat.setCurrentTouch(clickInfoIn.mTouch);
            cWindow_Thumbpads.mSpecificClassInstance.setOuterRingPositions();
          }
        }
      }
    }
  }
  /// <summary>
  /// Uses the same critical-first order as click dispatch, skipping exludeWindowIn, and returns on
  /// the first window whose button_GetIsOver reports a hit, with windowRef and buttonRef filled by
  /// that call.
  /// </summary>
  public bool GUI_GetIsOverWindow(Vector2 screenPositionIn, ref cWindow windowRef, ref cGUIButton buttonRef, cWindow exludeWindowIn = null)
  {
    //Criticals are always first!
    if (cGUIManager.mWindowContainer_AreAnyCriticalWindowsOpen)
    {
      for (int i = 0; i < cGUIManager.mWindowContainer_Total; i++)
      {
        if (cGUIManager.mWindowContainer[i] == exludeWindowIn) { continue; }
        if (cGUIManager.mWindowContainer[i].mWindowType != cWindow.WINDOWTYPE_CRITICAL)
        {
          continue;
        }

        if (cGUIManager.mWindowContainer[i].button_GetIsOver(screenPositionIn, ref windowRef, ref buttonRef))
        {
          return true;
        }
      }
    }
    else
    {
      for (int i = 0; i < cGUIManager.mWindowContainer_Total; i++)
      {
        if (cGUIManager.mWindowContainer[i] == exludeWindowIn) { continue; }

        if (cGUIManager.mWindowContainer[i].button_GetIsOver(screenPositionIn, ref windowRef, ref buttonRef))
        {
          return true;
        }
      }
    }

    return false;
  }

  /// <summary>
  /// Sums the keyboard axes, the joypad and the thumbpads, then clamps each component. For example,
  /// keyboard x 1 plus stick x 0.6 gives 1.6, which clamps to 1. The clamp is per component, so a
  /// diagonal can reach a length of about 1.41.
  /// </summary>
  public void updateMovement()
  {
    mMovementVector.x = Input.GetAxis("Horizontal");
    mMovementVector.y = Input.GetAxis("Vertical");

    mJoypadManager.getMovement_AddToVector(ref mMovementVector);

    cWindow_Thumbpads.getMovement_AddToVector(ref mMovementVector);

    mMovementVector.x = Mathf.Clamp(mMovementVector.x, -1f, 1f);
    mMovementVector.y = Mathf.Clamp(mMovementVector.y, -1f, 1f);
  }

  public void updateCombat()
  {
    mCombatVector.x = 0;
    mCombatVector.y = 0;

    // A fresh left press latches the flag, which stays set until the button is released or input
    // is blocked. Holding a click that started inside a GUI does not count as combat.
    if (mCombatPressed_WasActivatedFromALegitimateClick == false && mButton_MouseButtonLeft.mIsFreshPress == true)
    {
      mCombatPressed_WasActivatedFromALegitimateClick = true;
    }
    else if (mButton_MouseButtonLeft.mIsHeldDown == false)
    {
      mCombatPressed_WasActivatedFromALegitimateClick = false;
    }

    // Combat goes ahead if the latch is set, or if the joypad or thumbpads add aim. Through
    // short-circuiting, a set latch skips both AddToVector calls, and a joypad returning true
    // skips the thumbpad call.
    if (mCombatPressed_WasActivatedFromALegitimateClick == false && mJoypadManager.getCombat_AddToVector(ref mCombatVector) == false
      && cWindow_Thumbpads.getCombat_AddToVector(ref mCombatVector) == false)
    {
      mCombatPressed = false;
      return;
    }

    if (mButton_MouseButtonLeft.mIsHeldDown == true)
    {
      // The mouse adds its unit direction from the screen centre only while the left button is
      // held.
      mCombatVector += mMousePos_UnityCameraUnits_FromCentreOfScreen;
    }

    if (cGameSettings.COMBAT_INVERTAIM)
    {
      // Invert flips the aim, e.g. a mouse direction of (1, 0) becomes (-1, 0).
      mCombatVector *= -1;
    }

    mCombatVector.Normalize();

    // After normalizing, the result is false only when the contributions cancel to zero.
    mCombatPressed = (mCombatVector.magnitude > 0f);
  }


  /// <summary>
  /// Both scene-change steps reset buttons and vectors before the joypad manager does its own part.
  /// </summary>
  public void sceneChange_PrepareForSceneChange()
  {
    resetAll();
    mJoypadManager.sceneChange_PrepareForSceneChange();
  }

  public void sceneChange_ResyncFromSceneChange()
  {
    resetAll();
    mJoypadManager.sceneChange_ResyncFromSceneChange();
  }

  /// <summary>
  /// Returns the first inactive slot in array order, or null when every slot is busy.
  /// </summary>
  public cTouch findFreeTouch()
  {
    for (int t = 0; t < mTouch.Length; t++)
    {
      if (mTouch[t].mIsActive == false)
      {
        return mTouch[t];
      }
    }

    return null;
  }
  public cTouch findTouchFromFingerID(int fingerIDIn)
  {
    for (int t = 0; t < mTouch.Length; t++)
    {
      // Only active slots match, so an old finger ID left in an inactive slot is ignored.
      if (mTouch[t].mIsActive && mTouch[t].mFingerID == fingerIDIn)
      {
        return mTouch[t];
      }
    }

    return null;
  }

  public void updateTouch()
  {
    if (cGameSettings.INPUT_TOUCH_USETOUCHINSTEADOFMOUSE == false) { return; }

    int netTouchIn = Input.touchCount;
    for (int i = 0; i < netTouchIn; i++)
    {
      Touch touchNative = Input.GetTouch(i);
      cTouch findTouch = findTouchFromFingerID(touchNative.fingerId);
      if (findTouch != null)
      {
        //Just update it.
        findTouch.updateManual(ref touchNative);
      }
      else
      {
        // A new finger claims a free slot, and setTouch binds it before the first updateManual;
        // when the pool is full the finger is skipped.
        findTouch = findFreeTouch();
        if (findTouch == null) { continue; }
        findTouch.setTouch(ref touchNative);
        findTouch.updateManual(ref touchNative);
      }
    }
  }
}



/// <summary>
/// One named input whose held, fresh-press and fresh-release flags are recomputed on each poll
/// according to mUpdateType.
/// </summary>
public class cInputManagerButton : cData
{
  public const int UPDATETYPE_NORMAL = 0;
  public const int UPDATETYPE_AXIS = 1;
  public const int UPDATETYPE_AXIS_POSITIVE_IS_TRUE = 2;
  public const int UPDATETYPE_AXIS_NEGATIVE_IS_TRUE = 3;

  public int mUpdateType;
  public bool mIsHeldDown;
  /// <summary>
  /// Last frame's held state, read only by the iOS path to find press and release edges.
  /// </summary>
  public bool mIsHeldDown_Previous_IOSONLY;
  public bool mIsFreshPress;
  public bool mIsFreshRelease;
  public string mInputName = string.Empty;
  public cInputManagerButton(string inputNameIn, cDataContainer containerIn, int updateTypeIn = UPDATETYPE_NORMAL)
  {
    mInputName = inputNameIn;

    // A null container leaves the button out of the manager's loops, so it must be updated
    // directly.
    if (containerIn != null)
    {
      containerIn.add(this);
    }

    mUpdateType = updateTypeIn;
  }

  /// <summary>
  /// Rebinds the input name and mode without clearing the current flags.
  /// </summary>
  public void setMappingName(string inputNameIn, int updateTypeIn = UPDATETYPE_NORMAL)
  {
    mInputName = inputNameIn;
    mUpdateType = updateTypeIn;
  }
  public void resetButton()
  {
    mIsFreshPress = false;
    mIsHeldDown = false;
    mIsFreshRelease = false;
    mIsHeldDown_Previous_IOSONLY = false;
  }

  /// <summary>
  /// Removes only the edges and keeps mIsHeldDown, so a press is acted on once while holding still
  /// reads true.
  /// </summary>
  public void flagDownFreshPressOrRelease()
  {
    mIsFreshPress = false;
    mIsFreshRelease = false;
  }

  /// <summary>
  /// Returns true while held or freshly pressed. When enabled is false, or mUpdateType matches no
  /// mode, every flag is cleared and the result is false.
  /// </summary>
  public bool update(bool enabled = true)
  {
    if (enabled)
    {
      if(mUpdateType == UPDATETYPE_NORMAL)
      {
        // On iOS the edges come from comparing with the previous poll, so they are only right if
        // update runs every frame.
        if (cUtil.isIOS())
        {
          mIsHeldDown = Input.GetButton(mInputName);
          mIsFreshPress = (mIsHeldDown_Previous_IOSONLY == false && mIsHeldDown == true);
          mIsFreshRelease = (mIsHeldDown_Previous_IOSONLY == true && mIsHeldDown == false);
          mIsHeldDown_Previous_IOSONLY = mIsHeldDown;
        }
        else
        {
          mIsHeldDown = Input.GetButton(mInputName);
          mIsFreshPress = Input.GetButtonDown(mInputName);
          mIsFreshRelease = Input.GetButtonUp(mInputName);
        }
        
        return mIsHeldDown || mIsFreshPress;
      }
      else if(mUpdateType == UPDATETYPE_AXIS)
      {
        bool pressed = Input.GetAxis(mInputName) != 0f;
        // Edges are computed before mIsHeldDown is overwritten, since it holds the previous poll's
        // state. For example, an axis going from 0 to 0.3 gives a fresh press, and a second 0.3
        // gives none.
        mIsFreshPress = (pressed == true && mIsHeldDown == false);
        mIsFreshRelease = (pressed == false && mIsHeldDown == true);
        mIsHeldDown = pressed;
        return mIsHeldDown || mIsFreshPress;
      }
      else if (mUpdateType == UPDATETYPE_AXIS_POSITIVE_IS_TRUE)
      {
        // Only a positive axis counts as pressed; the next mode is the mirror case for negative
        // values.
        bool pressed = Input.GetAxis(mInputName) > 0f;
        mIsFreshPress = (pressed == true && mIsHeldDown == false);
        mIsFreshRelease = (pressed == false && mIsHeldDown == true);
        mIsHeldDown = pressed;
        return mIsHeldDown || mIsFreshPress;
      }
      else if (mUpdateType == UPDATETYPE_AXIS_NEGATIVE_IS_TRUE)
      {
        bool pressed = Input.GetAxis(mInputName) < 0f;
        mIsFreshPress = (pressed == true && mIsHeldDown == false);
        mIsFreshRelease = (pressed == false && mIsHeldDown == true);
        mIsHeldDown = pressed;
        return mIsHeldDown || mIsFreshPress;
      }
    }

    mIsFreshPress = false;
    mIsHeldDown = false;
    mIsFreshRelease = false;
    return false;
  }

  public void updateAsMouse(int buttonIndexIn)
  {
    // Reads Unity's mouse queries directly, ignoring mUpdateType.
    mIsFreshPress = Input.GetMouseButtonDown(buttonIndexIn);
    mIsHeldDown = Input.GetMouseButton(buttonIndexIn);
    mIsFreshRelease = Input.GetMouseButtonUp(buttonIndexIn);
  }

} //End of class.
