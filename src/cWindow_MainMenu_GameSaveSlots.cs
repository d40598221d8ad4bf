/*
 * Runs the main menu's save-slot screen as a small state machine with four stages: waiting for a
 * first key press, choosing one of the save slots, confirming that slot with enter, delete or
 * back, and fading out into the game. state_Set is where each stage's visuals, save loading and
 * joypad focus are applied. The click, back and hover handlers move between stages only by calling
 * it. updateManual has to be called regularly to catch the first key press and to update every
 * button. fullyInit builds the buttons and the joypad map on first use, and both onActivated and
 * state_Set call it first, so either may come first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Spine;

//-----------------------------------------------------------------------------------------------------------------------------
public class cWindow_MainMenu_GameSaveSlots : cWindow
{

    //Instance in the scene.
    public static           cWindow_MainMenu_GameSaveSlots  mSpecificClassInstance                  = null;
               
    //State
    public const         int                                STATE_UNINITIALISED                     = 0;
    /// <summary>
    /// Stages advance in this order, and back steps go from 2 to 1 and from 3 to 2.
    /// </summary>
    public const         int                                STATE_PRESS_START                       = 1;
    public const         int                                STATE_CHOOSE_GAME_SAVE                  = 2;
    public const         int                                STATE_WAITING_TO_ENTER_GAME             = 3;
    public const         int                                STATE_FADINGOUT_TO_ENTER_GAME           = 4;
    /// <summary>
    /// Starts uninitialised so the first state_Set call passes the same-stage check whatever its
    /// target. In this class only state_Set writes it, while the handlers and updateManual branch
    /// on it.
    /// </summary>
    public               int                                mCurrentState                           = STATE_UNINITIALISED;

    /// <summary>
    /// Horizontal margin that fullyInit uses to place the back button from the left edge and the
    /// delete button and version text from the right edge.
    /// </summary>
    public const         int                                BACKBUTTON_OFFSETX                      = 12;

    //Context
    public cGUIButton_GameSaveSlot[] mButton_GaveSaveSlot;
    /// <summary>
    /// Highlight over a slot: hovering snaps it onto the hovered slot, and confirming a save slides
    /// it back to its original spot together with the chosen slot.
    /// </summary>
    public cGUIButton           mButton_Cursor;

    public cGUIButton           mButton_ExitGame;
    public cGUIButton           mButton_Back;
    public cGUIButton           mButton_EnterGame;
    public cGUIButton           mButton_DeleteSave;

    public Text                 mText_AppVersion;


    public cSpineHelper         mSpineHelper_Title;

    //-------------------------------------------------------------------------------------------------------------------------
    void    Awake()
    {
        // Registers the single scene instance for static access and keeps the window hidden until
        // a stage turns it on.
        mSpecificClassInstance = this;

        gameObject.SetActive(false);

        mWindowType             = WINDOWTYPE_PASSIVE;
    }

    //----------------------------------------------------------------------------------------------------------------
    public  override void               fullyInit()
    {
        // This guard makes the build run only once, so onActivated and state_Set can both call it
        // in any order.
        if(mHasFullyInit)
        {
            return;
        }

        mHasFullyInit = true;

        windowPosition_Set();

        backdrop_Create(transform.Find("backdrop"));
        
        // One button per save slot, found as children named buttonSlot0, buttonSlot1 and so on up
        // to the configured slot count.
        mButton_GaveSaveSlot    = new cGUIButton_GameSaveSlot[cGameSettings.GAMESAVE_MAXSAVESLOTS];
        for(int i0=0; i0<mButton_GaveSaveSlot.Length; i0++)
        {
            mButton_GaveSaveSlot[i0]    = button_CreateFromUIImageTransform_AsGameSaveSlot(transform.Find("buttonSlot" + i0), null);
        }
        mButton_Cursor          = button_CreateFromUIImageTransform(transform.Find("cursor"), null);
        
        mButton_ExitGame        = button_CreateFromUIImageTransform(transform.Find("exitGame"), null);
        // Shown on every platform except iOS.
        mButton_ExitGame.setActive(!cUtil.isIOS());                                                 //Forced, we don't exit in the mainmenu (except debug PC).
        mButton_Back            = button_CreateFromUIImageTransform(transform.Find("back"), null);
        mButton_EnterGame       = button_CreateFromUIImageTransform(transform.Find("enterGame"), null);
        mButton_DeleteSave      = button_CreateFromUIImageTransform(transform.Find("deleteSave"), null);

        //Set version
        Transform iText         = transform.Find("appVersion");
        // The version text is optional in the prefab, and when it is absent nothing is written.
        if(iText) { mText_AppVersion = iText.GetComponent<Text>(); }
        if(mText_AppVersion)
        {
            mText_AppVersion.text                   = cGameSettings.APP_VERSION;
            // Placed BACKBUTTON_OFFSETX in from the right edge and 12 up, e.g. x 1908 on a screen
            // 1920 wide.
            mText_AppVersion.transform.position     = new Vector2(cUtil.screen_GetW() - BACKBUTTON_OFFSETX, 12);
        }

        //Final Setup
        mButton_Back.mGameObject.transform.position = new Vector2(BACKBUTTON_OFFSETX, mButton_Back.mGameObject.transform.position.y);
        // Re-records the home position after the move, so later returns to the original position
        // land here and not at the prefab's spot.
        mButton_Back.movement_SetOriginalLocalPosition();

        // Mirrors the back button against the right edge and keeps its height.
        mButton_DeleteSave.mGameObject.transform.position = new Vector2(cUtil.screen_GetW() - BACKBUTTON_OFFSETX, mButton_DeleteSave.mGameObject.transform.position.y);
        mButton_DeleteSave.movement_SetOriginalLocalPosition();

        // Looked up by name across the whole scene, not under this window, and Spine events from
        // the title are routed to anim_HandleEvent.
        mSpineHelper_Title      = new cSpineHelper(GameObject.Find("title").GetComponent<Spine.Unity.SkeletonGraphic>(), anim_HandleEvent);

        //Mapping
        joypad_SetupMapping();
    }

    //----------------------------------------------------------------------------------------------------------------
    public  override void               onActivated()   
    {
        fullyInit();

    }

	public override void onDeactivated()
	{
		
	}

   
    
    //----------------------------------------------------------------------------------------------------------------

    //----------------------------------------------------------------------------------------------------------------
    private static void                 anim_HandleEvent(TrackEntry trackEntry, Spine.Event e)
    {

        // Static callback, so it reaches no per-window state, and events are matched by their data
        // name.
        if("finishedBlowing" == e.Data.Name)
        {

        }
    }

    //----------------------------------------------------------------------------------------------------------------
    public void setAllButtons_AlphaChanger(float targetIn, float speedMultIn = 1)
    {
        // Walks every button held in the inherited container. state_Set calls it to give all
        // buttons a base alpha and then overrides single buttons.
        for(int i0=0; i0<mContainer_Buttons.mTotal; i0++)
        {
            ((cGUIButton)mContainer_Buttons.get(i0)).alphaChanger_Set(targetIn, speedMultIn);
        }
    }

    //----------------------------------------------------------------------------------------------------------------
    public  override          cGUIButton                joypad_GetDefaultButtonFromJoypadComeIntoScope()
    {
        // Gives the button that takes joypad focus when a joypad comes into scope: the current
        // save's slot while choosing, enter while confirming, and nothing before start or while
        // fading out.
        if(STATE_PRESS_START == mCurrentState)                              { return null; }
        else if(STATE_CHOOSE_GAME_SAVE == mCurrentState)                    { return joypad_GetLastSelectedGameSaveButton(); }
        else if(STATE_WAITING_TO_ENTER_GAME == mCurrentState)               { return mButton_EnterGame; }
        return null;
    }
    
    //----------------------------------------------------------------------------------------------------------------
    private cGUIButton                  joypad_GetLastSelectedGameSaveButton()
    {
        // Falls back to slot 0 when no save is current. E.g. a current save at container index 2
        // gives the bottom-left slot.
        return mButton_GaveSaveSlot[(cGameSaveManager.mCurrentGameSave != null) ? cGameSaveManager.mCurrentGameSave.mIndexInContainer : 0];
    }

    //----------------------------------------------------------------------------------------------------------------
    private void                        joypad_SetupMapping()
    {

        // Slots 0 to 3 are read directly, so the slot count must be at least four.
        cGUIButton  p0      = mButton_GaveSaveSlot[0];
        cGUIButton  p1      = mButton_GaveSaveSlot[1];
        cGUIButton  p2      = mButton_GaveSaveSlot[2];
        cGUIButton  p3      = mButton_GaveSaveSlot[3];


        joypad_CreateExtension();

        // Each setX call lists candidate targets in order, with later ones as fallbacks.
        // The slots form a 2x2 grid: 0 and 1 on top, 2 and 3 below. Up and down wrap within a
        // column, and left and right swap within a row.
        p0.joypad_CreateExtension()
        .setU(  p2,             mButton_EnterGame       )
        .setD(  p2,             mButton_EnterGame       )
        .setL(  p1,             mButton_Back,           mButton_DeleteSave  )
        .setR(  p1,             mButton_DeleteSave  );

        p1.joypad_CreateExtension()
        .setU(  p3,             mButton_EnterGame       )
        .setD(  p3,             mButton_EnterGame       )
        .setL(  p0,             mButton_Back,           mButton_DeleteSave  )
        .setR(  p0,             mButton_DeleteSave  );

        // In the bottom row, down leaves the grid for enter, then exit, then back, taking
        // whichever is first available.
        p2.joypad_CreateExtension()
        .setU(  p0,             mButton_EnterGame       )
        .setD(  mButton_EnterGame,      mButton_ExitGame,       mButton_Back    )
        .setL(  p3,             mButton_Back,           mButton_DeleteSave  )
        .setR(  p3,             mButton_DeleteSave  );

        p3.joypad_CreateExtension()
        .setU(  p1,             mButton_EnterGame       )
        .setD(  mButton_EnterGame,      mButton_ExitGame,       mButton_Back    )
        .setL(  p2,             mButton_Back,           mButton_DeleteSave  )
        .setR(  p2,             mButton_DeleteSave  );

        // From enter, up and down return to the first available slot in order 0 to 3, and left and
        // right go to back.
        mButton_EnterGame.joypad_CreateExtension()
        .setU(  p0,             p1,                     p2,             p3          )
        .setD(  p0,             p1,                     p2,             p3          )
        .setL(  mButton_Back    )
        .setR(  mButton_Back    );

        // Back's left and right try enter, then exit, then the bottom row before the top row.
        mButton_Back.joypad_CreateExtension()
        .setU(  p0,             p1,                     p2,             p3          )
        .setD(  p0,             p1,                     p2,             p3          )
        .setL(  new cGUIButton[] { mButton_EnterGame,      mButton_ExitGame,       p2,             p3,             p0,     p1 }  )
        .setR(  new cGUIButton[] { mButton_EnterGame,      mButton_ExitGame,       p2,             p3,             p0,     p1 }  );

        // Exit tries the bottom row first when going up and the top row first when going down.
        mButton_ExitGame.joypad_CreateExtension()
        .setU(  p2,             p3,                     p0,             p1          )
        .setD(  p0,             p1,                     p2,             p3          )
        .setL(  new cGUIButton[] { mButton_Back,           p2,                     p3,             p0,         p1 }  )
        .setR(  new cGUIButton[] { mButton_Back,           p2,                     p3,             p0,         p1 }  );

        // Delete gets only left and right targets, bottom row first, and has no up or down
        // mapping.
        mButton_DeleteSave.joypad_CreateExtension(0.7f, 0.6f)
        .setL(  p2,             p3,                     p0,             p1          )
        .setR(  p2,             p3,                     p0,             p1          );
    }

    //----------------------------------------------------------------------------------------------------------------
    public  void                        state_Set(int stateIn)
    {
        // Requesting the current stage again does nothing, so a stage's setup, including save
        // loading, runs only when that stage is entered.
        if(mCurrentState == stateIn)
        {
            return;
        }
        cPlayer.staticContainer_ResetInputManagers();       //Small catch that we don't need to just do a for-with-condition for each player.

        // Ensures the buttons and title exist, since this can run before onActivated.
        fullyInit();

        mCurrentState          = stateIn;

        // Also entered on back from the save list. Every button fades out and joypad focus is
        // dropped, so only a key press caught in updateManual leaves this stage.
        if(STATE_PRESS_START == mCurrentState)
        {
            mSpineHelper_Title.play("pressStart", true, 0);
            mSpineHelper_Title.play("demoHide", true, 1);

            setAllButtons_AlphaChanger(0);

            if(mLinkedPlayer != null)
            {
                mLinkedPlayer.mInputManager_Mem.mJoypadManager.guiNav_SetCurrentButton(null);
            }
        }
        else if(STATE_CHOOSE_GAME_SAVE == mCurrentState)
        {
            mSpineHelper_Title.play("mainMenu", true, 0);
            setActive(true);                                    //Completely turn on. ONLY GOOD FOR FIRST TIME. Don't want to run this code like this each time.
            // Fades every button in, then hides the cursor, enter and delete again because they
            // belong to hovering or to the confirm stage.
            setAllButtons_AlphaChanger(1);

            mButton_Cursor.alphaChanger_Set(0);
            mButton_EnterGame.alphaChanger_Set(0);
            mButton_DeleteSave.alphaChanger_Set(0);

            //Load the save data.
            if(cUtil.isAndroid())
            {
                // The same import runs on Android and PC, and other platforms import nothing here.
                cGameSpecificFunctionsTQ.IMPORTGODOTSAVEDATA();
            }
            else if(cUtil.isPC())
            {
                cGameSpecificFunctionsTQ.IMPORTGODOTSAVEDATA();
            }
            
            // Slots slide back to their grid spots, which undoes the move made by the confirm
            // stage when coming back from it.
            for(int i0=0; i0<mButton_GaveSaveSlot.Length; i0++)
            {
                mButton_GaveSaveSlot[i0].movement_MoveTo_OriginalPosition(1);

                //...Load header...
                if(!cGameSaveManager.mGameSaveData[i0].mHasHeaderBeenLoaded)
                {//Load header.
                    // A slot's header is loaded and drawn onto its button only the first time it
                    // is missing. Later visits keep the button as it was last synced.
                    cGameSaveManager.load_HeaderData(i0, false);

                    //...Sync button.
                    cGameSpecificFunctions.mInstance.gameSave_SyncToGUIButton(mButton_GaveSaveSlot[i0], cGameSaveManager.entity_Get(0), cGameSaveManager.mGameSaveData[i0]);
                }
            }

            // Focus goes to the current save's slot, or to slot 0 when there is none.
            if(mLinkedPlayer != null)
            {
                mLinkedPlayer.mInputManager_Mem.mJoypadManager.guiNav_SetCurrentButton(joypad_GetLastSelectedGameSaveButton());
            }
        }
        else if(STATE_WAITING_TO_ENTER_GAME == mCurrentState)
        {
	
            // Needs cGameSaveManager.mCurrentGameSave to be non-null. In this class this stage is
            // requested only from handleButton_GameSaveSlot, after the chosen save is loaded.
            for(int i0=0; i0<mButton_GaveSaveSlot.Length; i0++)
            {
	            if(i0 == cGameSaveManager.mCurrentGameSave.mIndexInContainer)
                {

                    mButton_GaveSaveSlot[i0].alphaChanger_Set(1);

                    // The cursor jumps onto the chosen slot, then both travel to the cursor's
                    // original spot. E.g. choosing slot 3 slides the bottom-right slot and the
                    // cursor together to where the cursor began.
                    mButton_Cursor.mGameObject.transform.localPosition  = mButton_GaveSaveSlot[i0].mGameObject.transform.localPosition;
                    mButton_GaveSaveSlot[i0].movement_MoveTo_LocalPosition(mButton_Cursor.mOriginalLocalPosition.x, mButton_Cursor.mOriginalLocalPosition.y, 1);
                    mButton_Cursor.movement_MoveTo_OriginalPosition(1);
                }
	            else
                {
                    mButton_GaveSaveSlot[i0].alphaChanger_Set(0);
	            }
            }


            // While confirming, cursor and delete are partly faded at 0.7, enter is fully shown
            // and exit is hidden.
            mButton_Cursor.alphaChanger_Set(0.7f);
            mButton_EnterGame.alphaChanger_Set(1);
            mButton_DeleteSave.alphaChanger_Set(0.7f);
            mButton_ExitGame.alphaChanger_Set(0);

            if(mLinkedPlayer != null)
            {
                mLinkedPlayer.mInputManager_Mem.mJoypadManager.guiNav_SetCurrentButton(mButton_EnterGame);
            }
        }
        else if(STATE_FADINGOUT_TO_ENTER_GAME == mCurrentState)
        {
            // Music and screen fade together, and the enter-game action is handed to the fade
            // manager instead of being run here.
            cAudioMusic.fade_RequestFadeToSilent(1);
            cFadeManager.request_FadeToBlack(1, new cAction(cActionManager.ACTION_GAMESTATE_MAINMENU_ENTERGAME, 0));

        }
    }

    //----------------------------------------------------------------------------------------------------------------
    public  override bool               button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        
        // Every click is swallowed while fading out and reported as handled, so nothing else
        // reacts.
        if(mCurrentState == STATE_FADINGOUT_TO_ENTER_GAME)      { return true; }
        
        // Command buttons are checked first, slot buttons by search, and any other button returns
        // false to the caller.
        if(bIn == mButton_Back)                 { button_HandleCancelOrBackRequest(clickInfoIn);            return true; }
        if(bIn == mButton_EnterGame)            { handleButton_EnterGame(bIn, clickInfoIn);                 return true; }
        if(bIn == mButton_ExitGame)             { handleButton_ExitGame(bIn, clickInfoIn);                  return true; }
        if(bIn == mButton_DeleteSave)           { handleButton_DeleteSave(bIn, clickInfoIn);                return true; }
        

        for(int i0=0; i0<mButton_GaveSaveSlot.Length; i0++)
        {
            if(mButton_GaveSaveSlot[i0] == bIn)
            {
                handleButton_GameSaveSlot(i0, mButton_GaveSaveSlot[i0], clickInfoIn);   return true;
            }
        }

        return false;
    }

    //----------------------------------------------------------------------------------------------------------------
    public  override void               button_HandleCancelOrBackRequest(cClickInfo clickInfoIn)
    {
        // The sound and input reset happen in every stage, even press start and fading out, where
        // nothing else changes.
        sfx_PlayGenericBack();
        cPlayer.staticContainer_ResetInputManagers();

        if(STATE_CHOOSE_GAME_SAVE == mCurrentState)
        {//To press start.
            state_Set(STATE_PRESS_START);
            return;
        }
        else if(STATE_WAITING_TO_ENTER_GAME == mCurrentState)
        {//To "choose game" state.
            // Going back re-runs the save list setup: slots move home and cursor, enter and delete
            // hide, but headers already loaded are not reloaded.
            state_Set(STATE_CHOOSE_GAME_SAVE);
            return;
        }
    }

    //----------------------------------------------------------------------------------------------------------------
    public  void                        handleButton_EnterGame(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        sfx_PlayGenericClick();

        // The click sound plays in any stage, but only the confirm stage starts the fade.
        if(STATE_WAITING_TO_ENTER_GAME == mCurrentState)
        {
            state_Set(STATE_FADINGOUT_TO_ENTER_GAME);
            return;
        }
    }

    //----------------------------------------------------------------------------------------------------------------
    public  void                        handleButton_DeleteSave(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        sfx_PlayGenericBack();

        if(STATE_WAITING_TO_ENTER_GAME == mCurrentState)
        {
            // Deleting only works after a slot is chosen. Confirming deletes the current game, and
            // cancelling runs nothing.
            cWindow_Message.mSpecificClassInstance.request_YESNO(clickInfoIn.mSourcePlayer, cGameSettings.LANGUAGE_GUI_MESSAGE_DELETEGAME, bIn.mImage.sprite, new cAction(cActionManager.ACTION_GAMESTATE_MAINMENU_DELETECURRENTGAME, 0));
            return;
        }
    }

    //----------------------------------------------------------------------------------------------------------------
    public  void                        handleButton_ExitGame(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        sfx_PlayGenericBack();

        // Asks the clicking player for confirmation in the shared message window, and only a yes
        // runs the exit action.
        cWindow_Message.mSpecificClassInstance.request_YESNO(clickInfoIn.mSourcePlayer, cGameSettings.LANGUAGE_GUI_MESSAGE_LEAVEGAME, bIn.mImage.sprite, new cAction(cActionManager.ACTION_SYSTEMBUTTON_EXITGAME, 0));
    }

    //----------------------------------------------------------------------------------------------------------------
    public  void                        handleButton_GameSaveSlot(int indexIn, cGUIButton_GameSaveSlot bIn, cClickInfo clickInfoIn)
    {
        sfx_PlayGenericClick();

        if(STATE_CHOOSE_GAME_SAVE == mCurrentState)
        {
            // Loads the chosen save fully, redraws this slot from the now-current save, then moves
            // to confirm. The sync comes after the load so the button reflects the loaded data.
            cAppState_MainMenuTQ.mInstance.gameSave_SetChosenGameIndex_AndLoadFully(indexIn);

            //...Sync button...
            cGameSpecificFunctions.mInstance.gameSave_SyncToGUIButton(bIn, cGameSaveManager.entity_Get(0), cGameSaveManager.mCurrentGameSave);

            state_Set(STATE_WAITING_TO_ENTER_GAME);
            return;
        }
    }

    //----------------------------------------------------------------------------------------------------------------
    public  override void               button_HandleNewHoverFromJoypad(cGUIButton bIn, Vector2 positionIn)
    {
        // Hover effects apply only while choosing a save. In other stages the cursor is left as
        // state_Set placed it.
        if(STATE_CHOOSE_GAME_SAVE == mCurrentState)
        {
           for(int i0=0; i0<mButton_GaveSaveSlot.Length; i0++)
           {
                if(bIn == mButton_GaveSaveSlot[i0])
                {
                    // A hovered slot is fully shown, and the cursor is put straight onto it at 0.7
                    // alpha.
                    mButton_GaveSaveSlot[i0].alphaChanger_Set(1);

                    mButton_Cursor.alphaChanger_Set(0.7f);
                    mButton_Cursor.movement_Reset();
                    mButton_Cursor.mGameObject.transform.localPosition  = mButton_GaveSaveSlot[i0].mGameObject.transform.localPosition;

                    return;
                }
            }

            // Hovering any button that is not a slot hides the cursor.
            mButton_Cursor.alphaChanger_Set(0);
        }


    }

    //----------------------------------------------------------------------------------------------------------------
    public  void                        updateManual()
    {

        // Any active player who presses any key claims the menu: they become the first detected
        // player and this window's player before the save list opens.
        if(STATE_PRESS_START == mCurrentState)
        {
            cPlayer iPlayer;
            for(int i0=0; i0<cPlayer.mStaticContainer_TotalPlayers; i0++)
            {
                iPlayer = cPlayer.mStaticContainer_Array[i0];

                if(iPlayer != null)
                {
                    if(iPlayer.mIsActive_ && iPlayer.mInputManager_Mem.mAnyKeyPressed)
                    {
                        cPlayer.setFirstPlayerDetected(iPlayer);
                        setPlayer(iPlayer);
                        sfx_PlayGenericClick();
                        state_Set(STATE_CHOOSE_GAME_SAVE);
                    }
                }
            }

            
            
        }
        else if(STATE_CHOOSE_GAME_SAVE == mCurrentState)
        {

            
            
        }
        
        

        // Buttons are updated on each call in every stage, not only in the two stages checked
        // above.
        for(int i0=0; i0<mContainer_Buttons.mTotal; i0++)
        {
            ((cGUIButton)mContainer_Buttons.get(i0)).updateManual();
        }
    }


}
