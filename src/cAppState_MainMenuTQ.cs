/*
 * Runs the main menu. On init it registers itself as the static instance, sets the camera
 * background, fades in from black and puts the save-slot window into its press-start state.
 * Choosing a slot loads that save fully, or creates a new game in it when loading fails. Deleting
 * a save returns the window to slot selection. Entering the game or going back to the splash
 * clears the current app state, disables this component and loads the target scene. Each frame it
 * updates the save-slot window, if one was found, and then the fade manager.
 */
using UnityEngine;

public class cAppState_MainMenuTQ : cAppState_MainMenu {//STATE//

    /// <summary>
    /// Assigned in init rather than in the constructor, so it stays null until the scene is ready.
    /// </summary>
    public static cAppState_MainMenuTQ mInstance;

    private cWindow_MainMenu_GameSaveSlots mWindowGameSaveSlots;
    public bool mHasCreatedInitialPlayer = false;

    //for intro zoom animation
    private Color mColor_Bkg = new Color(0.2f, 0.2f, 0.2f);

    public cAppState_MainMenuTQ() {
    }

    public override void init_StartAndLoadNowEverythingIsReady() {//each scene will be added to each other
        base.init_StartAndLoadNowEverythingIsReady();// all ready updating game windows etc(register/initial entry point)
        //
        mInstance = this;
        
        //
        cCamera.setBackgroundColor(ref mColor_Bkg);

        cFadeManager.request_FadeFromBlack_AsssumedAlreadyBlack(1f);

        // The window's static instance is cached here; the notify handlers and updateManual use
        // this copy.
        mWindowGameSaveSlots = cWindow_MainMenu_GameSaveSlots.mSpecificClassInstance;

        mWindowGameSaveSlots.state_Set(cWindow_MainMenu_GameSaveSlots.STATE_PRESS_START);
    }
    
    #region Notifications
    public void gameSave_SetChosenGameIndex_AndLoadFully(int indexIn) {
        cGameSaveManager.setCurrentGameSaveIndex(indexIn);
        bool didLoad = cGameSaveManager.load_CurrentGameFully();
        // A failed load is treated as an empty slot, and a new game is built into the save that
        // was just made current.
        if (didLoad == false) {
            cNewGameManager.mInstance.newGame_Create(cGameSaveManager.mCurrentGameSave);
        }
    }

    public override void notify_EnterGame() {
        sceneChange_EnterGame();
    }
    public override void notify_DeleteGame() {
        cGameSaveManager.deleteCurrentGame();
        mWindowGameSaveSlots.state_Set(cWindow_MainMenu_GameSaveSlots.STATE_CHOOSE_GAME_SAVE);
    }
    #endregion
    #region SceneChange
    public void sceneChange_EnterGame() {
        mWindowGameSaveSlots.setActive(false);
        
        // Unloading is prepared before the app state is cleared and the scene switched.
        cSceneChanger.unload_PrepareForUnloading();
        cCore.appState_SetCurrent(null);
        this.enabled = false;
        cUtil.scene_Load("sceneAppState_Game");
    }
    public void sceneChange_ReturnToSplash() {
        cCore.appState_SetCurrent(null);
        this.enabled = false;
        cUtil.scene_Load(cGameSettings.SPLASH_SCENENAME);
    }
    #endregion
    #region Update
    public override void updateManual() {
        if (!this.gameObject.activeInHierarchy) {
            return;
        }

        if (mWindowGameSaveSlots != null) {
            mWindowGameSaveSlots.updateManual();
        }

        cFadeManager.updateManual();
    }
    #endregion
}
