/*
 * Persistent singleton that runs the app's frame loop. It holds the current app state and three
 * quick flags for it. loadAllAppResources loads config, managers and databases once, in a fixed
 * order, and creates the player objects. Each frame, Update advances shared timers and colours,
 * then updates player input (only after resources are loaded) and the current app state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;



public class cCore : MonoBehaviour
{
    public static cCore mInstance = null;

    public static bool mHasLoadedAppResources = false;

    public static cAppState mAppState_Current = null;
    public static bool mAppState_QuickBool_IsInSplash = false;
    public static bool mAppState_QuickBool_IsInMainMenu = false;
    public static bool mAppState_QuickBool_IsInGame = false;
    

    private void Awake()
    {
        // A second instance destroys its own object immediately, so one core survives all scene
        // loads.
        if (mInstance != null)
        {
            DestroyImmediate(gameObject);
            return;
        }

        mInstance = this;
        DontDestroyOnLoad(gameObject);
        // cUtil and settings are initialised in Awake, before any app state or resource loading
        // uses them.
        cUtil.init();
        cGameSettings.init();
    }


    public static bool isInSplash()
    {
        return mAppState_QuickBool_IsInSplash;
    }

    public static bool isInMainMenu()
    {
        return mAppState_QuickBool_IsInMainMenu;
    }

    public static bool isInGame()
    {
        return mAppState_QuickBool_IsInGame;
    }


    /// <summary>
    /// Clears all three quick flags and sets none of them, so the isIn queries return false until a
    /// flag is set again.
    /// </summary>
    public static void appState_SetCurrent(cAppState appStateIn)
    {
        mAppState_Current = appStateIn;

        mAppState_QuickBool_IsInSplash = false;
        mAppState_QuickBool_IsInMainMenu = false;
        mAppState_QuickBool_IsInGame = false;
    }

    public static void loadAllAppResources()
    {
        if (mHasLoadedAppResources == true)
        {
            return;
        }

        cUtil.log("cCore.loadAllAppResources - STARTING");
        
        
        // Config is loaded first so that saved values, such as the battery saver flag used at the
        // end, are in place.
        cConfigManager.loadConfig();
        cSpawnManager.init();
        cGameSaveManager.init();
        
        cBuff.init();
        // These databases are loaded with no null check, so their instances must already exist.
        // The ones below are skipped when absent.
        DBSkill.mInstance.loadDatabase();
        DBItem.mInstance.loadDatabase();
        DBMapObject.mInstance.loadDatabase();
        DBEntity.mInstance.loadDatabase();
        DBShop.mInstance.loadDatabase();
        DBTreasure.mInstance.loadDatabase();
        DBTerrain.mInstance.loadDatabase();
        DBPOI.mInstance.loadDatabase();
        DBSwitch.mInstance.loadDatabase();

        if(DBMap.mInstance != null)
        {
            DBMap.mInstance.loadDatabase();
        }

        if(DBLevel.mInstance != null)
        {
            DBLevel.mInstance.loadDatabase();
        }

        if (DBDialogueChapter.mInstance != null)
        {
            DBDialogueChapter.mInstance.loadDatabase();
        }

        if (DBBackground.mInstance != null)
        {
            DBBackground.mInstance.loadDatabase();
        }

        // Creates one player object per allowed slot, and only the first is made active.
        for (int i = 0; i < cGameSettings.PLAYER_MAXPLAYERS; i++)
        {
            cPlayer newPlayerObj = cPlayer.staticContainer_CreateNewPlayer();
            if (i == 0)
            {
                newPlayerObj.setPlayerActive(true);
            }
        }

        if (cUtil.isMobile())
        {
            cGameChanger.batterSaver_Set(cGameSettings.RULE_BATTERYSAVER_ENABLED_MOBILEONLY);
        }

        cUtil.log("cCore.loadAllAppResources - COMPLETE");
        // Set last, so a repeat call returns early. Update also waits on this flag before driving
        // input.
        mHasLoadedAppResources = true;
    }


    private void Update()
    {
        cUtil.fps_Update(Time.deltaTime);
        cUtil.universalAnimation_Update();
        cUtil.updateUniversalTimeLeft();

        cColor.static_UpdateManual();

        //this might seem like a long way around to call these, but it allows the code to flow better with appState + playerObjects, for separate local players and shared online players
        if (mHasLoadedAppResources)
        {
            cPlayer.staticContainer_UpdateInputManagers();
        }

        if (mAppState_Current != null)
        {
            mAppState_Current.updateManual();
        }
    }



}
