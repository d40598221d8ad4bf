/*
 * Game-scene state: it starts hidden and registered as current, then in its ready phase it shows
 * itself and processes the loaded scene.
 */
using UnityEngine;

public class cAppState_Game : cAppState
{
    // Start is called before the first frame update
    void Start()
    {
        // If this scene is opened before the splash has run, it loads the splash scene and removes
        // only this component.
        if (cAppState.mHasSplashBeenInit == false)
        {
            cUtil.scene_Load(cGameSettings.SPLASH_SCENENAME);
            GameObject.Destroy(this);
            return;
        }
        this.mAppStateType = cAppState.APPSTATETYPE_GAME;
        cCore.appState_SetCurrent(this);
        // Stays inactive until init_StartAndLoadNowEverythingIsReady turns it back on.
        this.gameObject.SetActive(false);
        this.init_BeforeCameraReady();
    }

    public override void init_StartAndLoadNowEverythingIsReady()
    {
        cUtil.log("cAppState_Game - init_StartAndLoadNowEverythingIsReady()");
        cCore.mAppState_QuickBool_IsInGame = true;
        this.gameObject.SetActive(true);
        this.mHasBeenFullyInited = true;
        cFadeManager.init();
        cSceneChanger.load_ProcessJustLoaded();
    }
}
