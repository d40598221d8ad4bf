/*
 * Drives the splash screen as a four-state machine. It waits until the camera is ready, then fades
 * in from black with a queued action to load resources. When loading finishes it waits a display
 * delay, which is cut to zero by any key press or when running in the editor. It then fades to
 * black with a completion action, and completion loads the main menu scene. state_Set does the
 * one-time work of entering a state, while updateManual only counts the delay down and watches for
 * a key press.
 */
using UnityEngine;

public class cAppState_SplashTQ : cAppState_Splash {//STATE//

    public const int STATE_WAINTINGFORCAMERA = 0;
    public const int STATE_FADEFROMBLACK = 1;
    public const int STATE_FINISHEDLOADINGRESOURCES_WAITFORDISPLAYDELAY = 2;
    public const int STATE_FADETOBLACK = 3;

    public int mCurrentState = STATE_WAINTINGFORCAMERA;

    /// <summary>
    /// Stays set once raised; it is cleared only in init_BeforeCameraReady, so a key pressed during
    /// the fade-in also skips the later delay.
    /// </summary>
    public bool mSkipRequested = false;

    /// <summary>
    /// Seconds left in the display delay; reloaded from the settings value each time the delay
    /// state is entered.
    /// </summary>
    public float mWaitingTimeout = 1f;

    public cAppState_SplashTQ() {
    }

    public override void init_BeforeCameraReady() {
        mSkipRequested = false;
        state_Set(STATE_WAINTINGFORCAMERA);
    }
    public override void init_StartAndLoadNowEverythingIsReady() {//each scene will be added to each other
        base.init_StartAndLoadNowEverythingIsReady();
        state_Set(STATE_FADEFROMBLACK);
    }

    public override void notify_FinishedLoadingResources() {
        state_Set(STATE_FINISHEDLOADINGRESOURCES_WAITFORDISPLAYDELAY);
    }

    public override void notify_Completed() {
        sceneChange_EnterMainMenu();
    }

    #region SceneChange
    public void sceneChange_EnterMainMenu() {
        cSceneChanger.unload_PrepareForUnloading();
        cCore.appState_SetCurrent(null);
        this.enabled = false;
        cUtil.scene_Load("sceneAppState_MainMenu");
    }
    #endregion
    #region State
    public void state_Set(int stateIn) {
        // Setting the current state again returns early, so fade requests and the timeout reload
        // are never repeated.
        if (mCurrentState == stateIn) {
            return;
        }
        mCurrentState = stateIn;
        if (mCurrentState == STATE_WAINTINGFORCAMERA) {
            //Do Nothing
        } else if (mCurrentState == STATE_FADEFROMBLACK) {
            cFadeManager.request_FadeFromBlack_AsssumedAlreadyBlack(cGameSettings.SPLASH_FADESPEEDMULT, new cAction(cActionManager.ACTION_GAMESTATE_SPLASH_LOADRESOURCES, 0));
        } else if (mCurrentState == STATE_FINISHEDLOADINGRESOURCES_WAITFORDISPLAYDELAY) {
            mWaitingTimeout = cGameSettings.SPLASH_DELAYTIME;
            // In the editor the delay is always skipped.
            if (cUtil.isEditor()) {
                mSkipRequested = true;
            }
        } else if (mCurrentState == STATE_FADETOBLACK) {
            cFadeManager.request_FadeToBlack(cGameSettings.SPLASH_FADESPEEDMULT, new cAction(cActionManager.ACTION_GAMESTATE_SPLASH_COMPLETE, 0), null, true);
        }
    }
    #endregion
    #region Update
    public override void updateManual() {
        if (!this.gameObject.activeInHierarchy) {
            return;
        }

        if (mCurrentState == STATE_WAINTINGFORCAMERA){
            //just wait
        } else if (mCurrentState == STATE_FADEFROMBLACK) {
      
        } else if (mCurrentState == STATE_FINISHEDLOADINGRESOURCES_WAITFORDISPLAYDELAY) {

            if (mSkipRequested) {
                // Zeroing before the subtraction makes the timeout negative on this same frame, so
                // the fade-out starts at once.
                mWaitingTimeout = 0f;
            }
            // With a 1-second timeout at 60 frames per second (deltaTime about 0.0167), the
            // fade-out starts after about 60 frames.
            mWaitingTimeout -= Time.deltaTime;
            if (mWaitingTimeout <= 0f) {
                state_Set(STATE_FADETOBLACK);
            }
        
        } else if (mCurrentState == STATE_FADETOBLACK) {
            //DO NOTHING, WAIT FOR timeout
        }

        // Checked after the state handling, so a key press shortens the delay from the next frame
        // on.
        if (Input.anyKeyDown) {
            mSkipRequested = true;
        }
        cFadeManager.updateManual();
    }
    #endregion
}
