/*
 * Splash state, which runs first: it sets mHasSplashBeenInit, which the menu and game states check
 * before starting. Unlike them, its ready phase does not call cSceneChanger.
 */
using UnityEngine;

public class cAppState_Splash : cAppState
{
    // Start is called before the first frame update
    void Start()
    {
        cAppState.mHasSplashBeenInit = true;
        this.mAppStateType = cAppState.APPSTATETYPE_SPLASH;
        cCore.appState_SetCurrent(this);
        this.gameObject.SetActive(false);
        this.init_BeforeCameraReady();
    }

    public override void init_StartAndLoadNowEverythingIsReady()
    {
        cUtil.log("cAppState_Splash - init_StartAndLoadNowEverythingIsReady()");
        cCore.mAppState_QuickBool_IsInSplash = true;
        this.gameObject.SetActive(true);
        this.mHasBeenFullyInited = true;
        cFadeManager.init();
    }

    /// <summary>
    /// Empty hooks for subclasses, called by cActionManager for the two splash actions.
    /// </summary>
    public virtual void notify_FinishedLoadingResources()
    {

    }

    public virtual void notify_Completed()
    {

    }
}
