/*
 * Main-menu state: it follows the game state's two-phase start and also sets up audio and title
 * music when ready. notify_EnterGame and notify_DeleteGame are empty hooks for subclasses, reached
 * through cActionManager.
 */
using UnityEngine;

public class cAppState_MainMenu : cAppState
{
    // Start is called before the first frame update
    void Start()
    {
        if (cAppState.mHasSplashBeenInit == false)
        {
            cUtil.scene_Load(cGameSettings.SPLASH_SCENENAME);
            GameObject.Destroy(this);
            return;
        }
        this.mAppStateType = cAppState.APPSTATETYPE_MAINMENU;
        cCore.appState_SetCurrent(this);
        this.gameObject.SetActive(false);
        this.init_BeforeCameraReady();
    }

    public override void init_StartAndLoadNowEverythingIsReady()
    {
        // Each audio singleton's mInstance must already exist from its Awake, and all three are
        // initialised before the title music starts.
        cAudioMusic.mInstance.init();
        cAudioSFX.mInstance.init();
        cAudioAmbienceManager.mInstance.init();
        // Title music resets the fade to full volume before it plays.
        cAudioMusic.playTitleMusic();
        cUtil.log("cAppState_MainMenu - init_StartAndLoadNowEverythingIsReady()");
        cCore.mAppState_QuickBool_IsInMainMenu = true;
        this.gameObject.SetActive(true);
        this.mHasBeenFullyInited = true;
        cFadeManager.init();
        cSceneChanger.load_ProcessJustLoaded();
    }

    public virtual void notify_EnterGame()
    {

    }

    public virtual void notify_DeleteGame()
    {

    }
}
