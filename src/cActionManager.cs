/*
 * Defines actions as an index plus one custom integer and routes them to the code that carries
 * them out. processAction checks the index against the app-state, system-button and game constants
 * in turn, then calls the matching app state, player window, manager or cGameChanger step.
 * App-state actions notify only when the current state has the matching type. Any index it does
 * not recognise goes to the subclass instance held in mInstance, whose processAction_GameSpecific
 * decides the result.
 */
using UnityEngine;

public class cAction
{
    public int mActionIndex;

    /// <summary>
    /// Extra argument for actions that need one; GAME_SWITCH_PROCESSSWITCH reads it as the switch
    /// to toggle.
    /// </summary>
    public int mCustomInt1;

    public cAction(int actionIndexIn = 0, int customInt1In = 0)
    {
        this.mActionIndex = actionIndexIn;
        this.mCustomInt1 = customInt1In;
    }
}

public class cActionManager
{
    // Main Menu/Splash.
    public const int ACTION_GAMESTATE_SPLASH_LOADRESOURCES = 10, ACTION_GAMESTATE_SPLASH_COMPLETE = 11;
    // Main Menu.
    public const int ACTION_GAMESTATE_MAINMENU_ENTERGAME = 20, ACTION_GAMESTATE_MAINMENU_DELETECURRENTGAME = 21;
    // Universal.
    public const int ACTION_SYSTEMBUTTON_INTERACT = 100, ACTION_SYSTEMBUTTON_INVENTORY = 101, ACTION_SYSTEMBUTTON_SETTINGS = 102, ACTION_SYSTEMBUTTON_FORCEKILLPLAYER = 103, ACTION_SYSTEMBUTTON_EXITGAME = 104;
    /// <summary>
    /// Game actions sit in the 500s, and each one below is matched before the game-specific
    /// fallback.
    /// </summary>
    public const int GAME_RPG_CHANGEMAPREQUESTFULFIL = 500;
    public const int GAME_2DPLATFORMER_CHANGEMAPREQUESTFULFIL = 501;
    public const int GAME_PLAYER_RESPAWNALLPLAYERS_FROMDEATHSCREENFADE = 550;
    public const int GAME_SWITCH_PROCESSSWITCH = 551;
    public const int GAME_SLEEP_FULFIL = 552;

    /// <summary>
    /// Has to hold an instance before any unmatched index reaches processAction, since the fallback
    /// calls through it without a null check.
    /// </summary>
    public static cActionManager mInstance = null;

    public cActionManager()
    {
    }

    /// <summary>
    /// Returns false for a null action or index 0. Handled indices return true even when their
    /// guards skip the work, and all others return the game-specific result.
    /// </summary>
    public static bool processAction(cAction actionIn, cEntity entityIn = null, cPlayer playerIn = null)
    {
        if (actionIn == null)
        {
            return false;
        }
        if (actionIn.mActionIndex == 0)
        {
            return false;
        }
        // When only an entity is given, its controlling player is used, so player-based actions
        // such as inventory also work from an entity.
        if (playerIn == null && entityIn != null)
        {
            playerIn = entityIn.mControlledByPlayer;
        }
        // Universal.
        if (actionIn.mActionIndex == ACTION_GAMESTATE_SPLASH_LOADRESOURCES)
        {
            // Resources are loaded before the splash state is notified, so its handler can rely on
            // them.
            cCore.loadAllAppResources();
            if (cCore.mAppState_Current is cAppState_Splash)
            {
                (cCore.mAppState_Current as cAppState_Splash).notify_FinishedLoadingResources();
            }
            return true;
        }
        if (actionIn.mActionIndex == ACTION_GAMESTATE_SPLASH_COMPLETE)
        {
            if (cCore.mAppState_Current is cAppState_Splash)
            {
                (cCore.mAppState_Current as cAppState_Splash).notify_Completed();
            }
            return true;
        }
        if (actionIn.mActionIndex == ACTION_GAMESTATE_MAINMENU_ENTERGAME)
        {
            if (cCore.mAppState_Current is cAppState_MainMenu)
            {
                (cCore.mAppState_Current as cAppState_MainMenu).notify_EnterGame();
            }
            return true;
        }
        if (actionIn.mActionIndex == ACTION_GAMESTATE_MAINMENU_DELETECURRENTGAME)
        {
            if (cCore.mAppState_Current is cAppState_MainMenu)
            {
                (cCore.mAppState_Current as cAppState_MainMenu).notify_DeleteGame();
            }
            return true;
        }
        if (actionIn.mActionIndex == cActionManager.ACTION_SYSTEMBUTTON_INTERACT)
        {
            cInteractionManager workingInteractionManager = (playerIn != null) ? playerIn.getInteractionManager() : null;
            if (workingInteractionManager != null)
            {
                workingInteractionManager.interaction_RequestProcess();
            }
            return true;
        }
        if (actionIn.mActionIndex == cActionManager.ACTION_SYSTEMBUTTON_INVENTORY)
        {
            if (playerIn != null)
            {
                playerIn.mWindow_Equipment.toggleActive();
            }
            return true;
        }
        if (actionIn.mActionIndex == cActionManager.ACTION_SYSTEMBUTTON_SETTINGS)
        {
            // Opens the shared options window linked to this player, which may be null.
            cWindow_Options.mSpecificClassInstance.setActive_OverrideLinkedPlayer_ONLY_FOR_SHARED_WINDOWS(true, playerIn);
            return true;
        }
        if (actionIn.mActionIndex == cActionManager.ACTION_SYSTEMBUTTON_FORCEKILLPLAYER)
        {
            if (playerIn != null)
            {
                // A player takes precedence: if it controls no entity, entityIn is left untouched
                // even when supplied.
                if (playerIn.mCurrentlyControllingEntity != null)
                {
                    cGameChanger.modifyHP(playerIn.mCurrentlyControllingEntity, -playerIn.mCurrentlyControllingEntity.mStatTHP);
                }
            }
            else if (entityIn != null)
            {
                cGameChanger.modifyHP(entityIn, -entityIn.mStatTHP);
            }
            return true;
        }
        if (actionIn.mActionIndex == cActionManager.ACTION_SYSTEMBUTTON_EXITGAME)
        {
            // Application.Quit has no effect when running inside the editor.
            Application.Quit();
            return true;
        }
        // Game.
        if (actionIn.mActionIndex == GAME_RPG_CHANGEMAPREQUESTFULFIL)
        {
            cMapManager.loadMap_RequestWithFade_Fulfil();
            return true;
        }
        if (actionIn.mActionIndex == GAME_2DPLATFORMER_CHANGEMAPREQUESTFULFIL)
        {
            cLevelManager.loadLevel_RequestWithFade_Fulfil();
            return true;
        }
        if (actionIn.mActionIndex == cActionManager.GAME_PLAYER_RESPAWNALLPLAYERS_FROMDEATHSCREENFADE)
        {
            cGameChanger.death_RespawnAllPlayerEntities();
            return true;
        }
        if (actionIn.mActionIndex == cActionManager.GAME_SLEEP_FULFIL)
        {
            cGameChanger.sleep_Fulfil();
            return true;
        }
        if (actionIn.mActionIndex == cActionManager.GAME_SWITCH_PROCESSSWITCH)
        {
            cGameChanger.switch_Process_AsToggle(actionIn.mCustomInt1);
            return true;
        }
        
        return cActionManager.mInstance.processAction_GameSpecific(actionIn, entityIn, playerIn);
    }

    /// <summary>
    /// The base version handles nothing and returns false; a subclass assigned to mInstance
    /// overrides it.
    /// </summary>
    public virtual bool processAction_GameSpecific(cAction actionIn, cEntity entityIn, cPlayer playerIn = null)
    {
        return false;
    }
}
