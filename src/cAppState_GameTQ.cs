/*
 * Sets up the in-game state once the game scene has loaded, then drives its per-frame work. On
 * init it fades in from black, resets the carry-over entity list and initialises the map systems.
 * It then binds each active player that has a saved entity to that entity, places and refreshes
 * the entity, syncs the player's stat and hotbar windows, and records the entity for carry-over.
 * After that it shows the HUD windows, snaps the camera and loads the camera's map. Each frame,
 * while the object is active in the hierarchy, it advances autosave, map, lights, played time, the
 * hotbar and the fade manager, in that order.
 */
using UnityEngine;

public class cAppState_GameTQ : cAppState_Game {
    
    public cAppState_GameTQ() {
    }
    
    public override void init_StartAndLoadNowEverythingIsReady() {//each scene will be added to each other
        base.init_StartAndLoadNowEverythingIsReady();

        cFadeManager.request_FadeFromBlack_AsssumedAlreadyBlack(1f);

        cSceneChanger.load_ProcessJustLoaded();
        
        // Cleared before the player loop, because the loop adds every entity it binds to this
        // list.
        cMapManager.carryOverEntityList_Reset();

        cMapPresenter.init();
        cMapManager.init();
        
        cPlayer player = null;
        for (int i = 0; i < cPlayer.mStaticContainer_TotalPlayers; i++) {
            player = cPlayer.mStaticContainer_Array[i];
            if (player.mIsActive_) {
                // Players without a saved entity for their index are skipped entirely and stay
                // unbound.
                cEntity entity = cGameSaveManager.entity_GetSafe(i);
                if (entity != null) {
                    player.initFromEnterGame();
                    player.setCurrentlyControllingEntity(entity);

                    entity.setActive(true);
                    entity.mIsDead = false;

                    // The transform is set from the stored map position before sorting order and
                    // recalc run.
                    entity.transform.position = entity.mMapPosition.getUnityPosition();
                    entity.setSortingOrder();
                    entity.recalc();

                    player.mWindow_PlayerStats.syncAllToEntity(entity, true);
                    //
                    player.mWindow_Hotbar.setActive(true);
                    player.mWindow_Hotbar.sync();
                    cMapManager.carryOverEntityList_Add(entity);
                }
            }
        }
        //
        cWindow_Thumbpads.mSpecificClassInstance.setActive(true);
        cWindow_PlayerStats.mSpecificClassInstance.setActive(true);

        cWindow_Minimap.mSpecificClassInstance.setActive(true);

        cWindow_Corners_Blood.mSpecificClassInstance.setActive(true);
        cWindow_Corners_Blood.mSpecificClassInstance.setActive(false);

        // The camera is moved onto its target first, so the map index read on the next line is the
        // one at the camera's new position.
        cCamera.followTarget_TeleportToInstantly();
        //the last call is to fadein the map (and text and other sprites)
        cMapManager.loadMap(cCamera.mMapPosition.mMapIndex, -1000f, -1000f);

        cGameSaveManager.autoSave_ResetCount();
        cMapPresenter.mapText_Spawn(cCamera.mMapPosition, string.Empty, null);
    }

    public void sceneChange_ReturnToSplash() {//bad
        cCore.appState_SetCurrent(null);
        this.enabled = false;
        cUtil.scene_Load(cGameSettings.SPLASH_SCENENAME);
    }
    #region Update
    public override void updateManual() {
        if (!this.gameObject.activeInHierarchy) {
            return;
        }


        cGameSaveManager.autoSave_Update();
        cMapManager.updateManual();
        cLightManager.updateManual();

        // Played time only counts while a save is loaded; this check and the one inside
        // updateTimePlayedGame read the same per-frame flag.
        if (cGameSaveManager.mCurrentGameSave != null) {
            if (cUtil.isUniversalTimeActiveThisFrame_1000ms()) {//"time played" updates "each second"
                cGameSaveDataTQ save = ((cGameSaveDataTQ)cGameSaveManager.mCurrentGameSave);
                cUtil.updateTimePlayedGame(ref save.mTimePlayed_H, ref save.mTimePlayed_M, ref save.mTimePlayed_S);//bad
            }
        }
        
        if (cWindow_Hotbar.mSpecificClassInstance != null) {
            cWindow_Hotbar.mSpecificClassInstance.updateManual();
        }
        //
        
        cFadeManager.updateManual();
    }
    #endregion
}
