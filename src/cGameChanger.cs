/*
 * Gathers static game-rule operations that change entity and world state: HP and MP changes, death
 * and respawn, equipping, item use, drops and pickups, levels and skills, shops, sleep, switches,
 * teleports, traps and treasure. Most methods check their inputs, change fields on the entity, its
 * player data or a database record, then refresh the matching window, HP bar, audio or map
 * presenter. Several paths chain into each other: damage that takes HP to zero or below runs
 * death_HandleDeath, which grants EXP and drops for kills by a player entity. Player death fades
 * to black with an action named for respawning all players. Static fields hold scratch values from
 * the latest modifyHP call, and mInstance supplies the virtual equip-slot rules.
 */
using UnityEngine;

/// <summary>
/// Holds only static members apart from the two virtual equip-slot methods, which are reached
/// through mInstance.
/// </summary>
public class cGameChanger
{
    /// <summary>
    /// Shared scratch target for the modifyHP overloads that take no ref parameter, so a caller can
    /// read the reported change right after such a call. Early returns other than the immortality
    /// cheat leave its previous value in place.
    /// </summary>
    static public float mWorking_ModifyHP_AmoundModifiedRef = 0; //used when a function wants to know how much the hp was modified by; also, this is the argument to be pragmatic with when the reference is the wrong version

    /// <summary>
    /// equip_CanEquipItem and auto-slot equipping dereference this, so it must be set before any
    /// equipping. Because the slot methods are virtual, the versions that run are those of this
    /// object's runtime type.
    /// </summary>
    static public cGameChanger mInstance;

    //gamechangers
    //---

    static public float mWorking_ModifyHP_PrevHPBackup = 0; //filled by the function whenever it's called
    /// <summary>
    /// Set only on a surviving hit to a player-controlled entity, to the strength passed to sound,
    /// camera shake and blood overlay. Its neighbour mWorking_ModifyHP_PrevHPBackup holds the HP
    /// from before the latest applied change and supplies the reported loss on death.
    /// </summary>
    static public float mWorking_ModifyHP_PlayerMultiplyerMod = 0; //filled by the function whenever it's called, but only for realsies on the player

    /// <summary>
    /// Turns a fraction of maximum HP into an amount, so the sign of percIn decides between heal
    /// and damage. Example: THP 200 and percIn -0.25 give -50.
    /// </summary>
    static public bool modifyHP_Percent(cEntity e, float percIn, cEntity sourceEntityIn = null, bool createMapTextIn = true)
    {
        return modifyHP(e, percIn * e.mStatTHP, ref mWorking_ModifyHP_AmoundModifiedRef, sourceEntityIn, createMapTextIn);
    }

    static public bool modifyHP(cEntity e, float amountIn, cEntity sourceEntityIn = null, bool createMapTextIn = true)
    {
        return modifyHP(e, amountIn, ref mWorking_ModifyHP_AmoundModifiedRef, sourceEntityIn, createMapTextIn);
    }

    /// <summary>
    /// Returns false without changing HP for a null or not-OK entity, a zero amount, healing at or
    /// above full HP, or damage to a player entity while the immortality cheat is on. Otherwise it
    /// applies the change, runs death or hurt feedback, updates bars and text, and returns true.
    /// </summary>
    static public bool modifyHP(cEntity e, float amountIn, ref float amountModifiedRef, cEntity sourceEntityIn = null, bool createMapTextIn = true)
    {
        if (e == null)
        {
            return false;
        }
        if (!e.isOK(true))
        {
            return false;
        }

        if (amountIn == 0)
        {
            return false;
        }
        if (amountIn > 0)
        {
            if (e.mStatHP >= e.mStatTHP)
            {
                return false;
            }
        }
        else
        {
            // The cheat covers only entities with player data, and it reports a change of 0
            // through the ref.
            if (e.mPlayerData != null && cGameSettings.CHEAT_IMMORTAL)
            {
                amountModifiedRef = 0;
                return false;
            }
        }

        // Kept so the death branch can report the HP the entity actually had.
        mWorking_ModifyHP_PrevHPBackup = e.mStatHP;

        amountModifiedRef = amountIn;
        // The raw change is applied before any clamp; overheal is trimmed afterwards and overkill
        // is left out of the reported amount on death.
        e.mStatHP = e.mStatHP + amountIn;
        if (amountIn < 0)
        {

            // Landing on exactly 0 also counts as death. death_HandleDeath ignores entities
            // already marked dead, so further hits on a dead entity do not run it again.
            if (e.mStatHP <= 0)
            {
                // Reported amount becomes the HP actually lost. Example: 30 HP hit for -50 gives -30.
                amountModifiedRef = -mWorking_ModifyHP_PrevHPBackup;
                death_HandleDeath(e, sourceEntityIn);
            }
            else
            {
                // Only player-controlled entities get the hurt sound at scaled strength, camera
                // shake, stats sync, blood corners and window hiding. Other entities get a
                // positional hurt sound only.
                if (e.mControlledByPlayer != null)
                {
                    // Feedback strength for a surviving player hit, from 0.5 up to at most 1, growing
                    // with the share of HP lost. Example: THP 200, hit -2 gives min(0.5 + 0.1, 1) =
                    // 0.6; hit -10 gives min(0.5 + 0.5, 1) = 1.
                    mWorking_ModifyHP_PlayerMultiplyerMod = Mathf.Min(0.5f - (amountModifiedRef / e.mStatTHP) * 10, 1);
                    cAudioSFX.play(e.mEntityData.mAudioCollection.mHurt, mWorking_ModifyHP_PlayerMultiplyerMod);
                    cCamera.shake_Request(mWorking_ModifyHP_PlayerMultiplyerMod);
                    e.mControlledByPlayer.mWindow_PlayerStats.syncHP(e);

                    cWindow_Corners_Blood.STATICrequest(mWorking_ModifyHP_PlayerMultiplyerMod);

                    cGUIManager.misc_HideAllWindowsFromPlayerHit(e);
                }
                else
                {
                    //its a nondeath on a non-local-player...
                    cAudioSFX.playFromDistance(e.mEntityData.mAudioCollection.mHurt, e.mMapPosition, 1f);
                }
            }
        }
        else
        {
            //too much health?
            if (e.mStatHP > e.mStatTHP)
            {
                // Example: HP 90, THP 100 and a heal of +25 make HP 115, so the reported amount
                // drops to 25 - 15 = 10 and HP is set to 100.
                amountModifiedRef = amountModifiedRef - (e.mStatHP - e.mStatTHP); //adding more helthy than possible?  subtract from amount modified so that the text doesn't show confusing information
                e.mStatHP = e.mStatTHP;
            }

            //update windows
            if (e.mControlledByPlayer != null)
            {
                e.mControlledByPlayer.mWindow_PlayerStats.syncHP(e);
            }
        }

        //update HP bar
        if (e.mControlledByPlayer == null)
        {
            // Player-controlled entities show HP in the stats window instead. The flag tells the
            // bar getter whether this change was damage, and a null bar is skipped.
            cMapHPBar barTemp = e.mapHPBar_Get(amountIn < 0);
            if (barTemp != null)
            {
                barTemp.set(e.mStatHP, e.mStatTHP);
            }
        }

        //map text
        if (createMapTextIn)
        {
            // A change trimmed to nothing reports 0 and spawns no text.
            if (amountModifiedRef != 0)
            {
                // The int cast truncates toward zero, so -12.7 shows as -12. Red marks a loss and
                // green a gain.
                cMapPresenter.mapText_Spawn(e.mMapPosition, "" + ((int)amountModifiedRef), amountModifiedRef < 0 ? cColor.mColor_Text_Red : cColor.mColor_Text_Green);
            }
        }

        return true;
    }

    /// <summary>
    /// Works only on entities with player data and ignores a zero amount. Gains are dropped
    /// entirely while the special power is active, and reaching the cap clamps MP and switches the
    /// special power on. Losses clamp at 0 without switching the power off; specialPower_Deplete
    /// does that itself.
    /// </summary>
    static public void modifyMP(cEntity e, float amountIn)
    {
        if (e.mPlayerData == null)
        {
            return;
        }
        if (!e.isOK(true))
        {
            return;
        }

        if (amountIn == 0)
        {
            return;
        }
        if (amountIn > 0)
        {
            if (e.mPlayerData.mSpecialPower_IsActive == true)
            {
                return;
            }
            e.mPlayerData.mStatMP = e.mPlayerData.mStatMP + amountIn;
            if (e.mPlayerData.mStatMP >= e.mPlayerData.mStatTMP)
            {
                e.mPlayerData.mStatMP = e.mPlayerData.mStatTMP;
                specialPower_SetActive(e, true); //enter special power mode, if it's not already set!
            }
        }
        else
        {
            e.mPlayerData.mStatMP = e.mPlayerData.mStatMP + amountIn;
            if (e.mPlayerData.mStatMP < 0)
            {
                e.mPlayerData.mStatMP = 0;
            }
        }
        if (e.mControlledByPlayer != null)
        {
            e.mControlledByPlayer.mWindow_PlayerStats.syncMP(e);
        }
    }

    /// <summary>
    /// The setting is always stored, but the frame rate only changes on mobile: 30 when on, 60 when
    /// off.
    /// </summary>
    static public void batterSaver_Set(bool valIn)
    {
        cGameSettings.RULE_BATTERYSAVER_ENABLED_MOBILEONLY = valIn;
        if (cUtil.isMobile() == true)
        {
            if (valIn == true)
            {
                Application.targetFrameRate = 30;
            }
            else
            {
                Application.targetFrameRate = 60;
            }
        }
    }

    /// <summary>
    /// Zeroes HP and runs the death path with no killer, so no EXP or drops are given. With
    /// playDeathAnimIn false, the death-complete handler runs at once.
    /// </summary>
    static public void death_ForceKill_UsuallyForEnemyOnly(cEntity eIn, bool playDeathAnimIn)
    {
        eIn.mStatHP = 0;
        death_HandleDeath(eIn, null, playDeathAnimIn);
    }

    /// <summary>
    /// mIsDead is set before anything else, so later calls from any source return at once. Player
    /// entities lose HP, MP and SP and leave special power. If controlled, they also reset input,
    /// movement and drag and drop, show the death window, shake the camera, switch music and fade
    /// to black with the respawn action. Other entities update their placeholder, run their
    /// on-death action and, only for a legitimate kill by a player entity, give EXP and drops.
    /// </summary>
    static public void death_HandleDeath(cEntity deadEntityIn, cEntity killerEntityIn, bool playDeathAnimIn = true)
    {
        if (deadEntityIn.mIsDead)
        {
            return; //from animation end, hp change, whatever - cannot be run multiple times
        }
        deadEntityIn.mIsDead = true;

        if (playDeathAnimIn)
        {
            deadEntityIn.animation_SetDead(true);
        }

        deadEntityIn.automove_Delete();

        if (deadEntityIn.mPlayerData != null)
        {
            deadEntityIn.mStatHP = 0;
            deadEntityIn.mPlayerData.mStatMP = 0;
            deadEntityIn.mPlayerData.mStatSP = 0;

            // Clears the special power flag and its stats-window animation, so a respawn starts
            // with it off.
            specialPower_SetActive(deadEntityIn, false);

            if (deadEntityIn.mControlledByPlayer != null)
            {
                // Clears held input, movement physics and any drag in progress so none of them
                // remain once the entity is dead.
                deadEntityIn.mControlledByPlayer.mInputManager_Mem.resetAll();
                deadEntityIn.mControlledByPlayer.movement_ResetMovementPhysics();
                deadEntityIn.mControlledByPlayer.mDragAndDropManager.reset();

                deadEntityIn.mControlledByPlayer.mWindow_PlayerStats.syncHP(deadEntityIn);

                cWindow_Corners_Blood.STATICrequest(2);

                cGUIManager.misc_HideAllWindowsFromPlayerHit(deadEntityIn);
                cGUIManager.death_ShowWindow();

                cCamera.shake_Request(2.0f);

                cAudioMusic.playDeathMusic();
                cAudioSFX.play(deadEntityIn.mEntityData.mAudioCollection.mDeath);

                // Fades to black over 0.23 with the action named for respawning all players from
                // the death-screen fade attached.
                cFadeManager.request_FadeToBlack(0.23f, new cAction(cActionManager.GAME_PLAYER_RESPAWNALLPLAYERS_FROMDEATHSCREENFADE, 0), null, false);
            }
        }
        else
        {
            deadEntityIn.mStatHP = 0; //make absolutely sure that it's 0

            if (deadEntityIn.mLinkedPlaceholder != null)
            {
                deadEntityIn.mLinkedPlaceholder.setState(cEntityPlaceholder.STATE_DEAD);
            }

            cAudioSFX.playFromDistance(deadEntityIn.mEntityData.mAudioCollection.mDeath, deadEntityIn.mMapPosition, 1f);

            //it's dead oh no
            if (deadEntityIn.mEntityData.mAction_OnDeath != null)
            {
                // The on-death action runs for every non-player death, forced kills and falls
                // included, with no entity or player passed. The EXP granted below is the
                // formula's amount times a random multiplier between 0.9 and 1.2.
                cActionManager.processAction(deadEntityIn.mEntityData.mAction_OnDeath, null, null);
            }

            //handle resource drop, only for legitimate kills by a player
            if (killerEntityIn != null && deadEntityIn.mLegitimateKill && killerEntityIn.mPlayerData != null)
            {
                //give that exp innit
                exp_Give(killerEntityIn, cFormulaManager.mInstance.calcEXPFromDeadEntity(deadEntityIn, killerEntityIn), cUtil.randomFloat(0.9f, 1.2f));

                //handle drops
                itemDrops_HandleDropsFromDeadEnemy(deadEntityIn);
            }
        }

        // No animation will raise the death-complete event, so the handler is called directly with
        // that id.
        if (playDeathAnimIn == false)
        {
            deadEntityIn.animation_UnityAnimationHelper_FinishedAnimation(cEntity.ANIMATION_UNITYEVENTID_DEATHCOMPLETE);
        }
    }

    /// <summary>
    /// Respawns every active loaded entity that has player data. The spawn position of the first
    /// one found becomes the destination for all players, so at least one such entity must be
    /// loaded. The move uses the map-changing teleport with fade, automove and its own save turned
    /// off; the optional save comes after the move.
    /// </summary>
    static public void death_RespawnAllPlayerEntities(bool saveGameNow = true, bool syncMapMusicNow = true)
    {
        cMapPosition respawnPositionTemp = null;
        for (int i = 0; i < cGameSaveManager.mLoadedEntities_Total ; i++)
        {
            if (cGameSaveManager.mLoadedEntities[i].mIsActive == true)
            {
                if (cGameSaveManager.mLoadedEntities[i].mPlayerData != null)
                {
                    death_RespawnPlayerEntity(cGameSaveManager.mLoadedEntities[i]);
                    if (respawnPositionTemp == null)
                    {
                        respawnPositionTemp = cGameSaveManager.mLoadedEntities[i].mPlayerData.mSpawnPosition; //hold onto for the end!
                    }
                }
            }
        }

        teleport_SendAllPlayerEntitiesTo(respawnPositionTemp.mX, respawnPositionTemp.mY, respawnPositionTemp.mMapIndex, false, false, false);
      
        if (saveGameNow)
        {
            cGameSaveManager.saveCurrentGame(true);
        }
        if (syncMapMusicNow)
        {
            cMapManager.playMapMusic();
        }
    }

    /// <summary>
    /// Clears automove and the dead flag, restores full HP, zeroes MP and SP and arms the
    /// after-respawn immortality from the setting. It does not move the entity;
    /// death_RespawnAllPlayerEntities does that afterwards.
    /// </summary>
    static public void death_RespawnPlayerEntity(cEntity e)
    {
        e.automove_Delete();
        e.mIsDead = false;

        e.mStatHP = e.mStatTHP;
        e.mPlayerData.mStatMP = 0;
        e.mPlayerData.mStatSP = 0;
        e.mPlayerData.mImmortalAfterRespawn = cGameSettings.PLAYER_IMMORTAL_AFTER_RESPAWN;

        if (e.mControlledByPlayer != null)
        {
            e.mControlledByPlayer.mWindow_PlayerStats.syncAllToEntity(e, false);
        }
        e.animation_SetMoving(false); 
    }

    /// <summary>
    /// A negative slot index means pick a slot. In that case items already equipped are refused,
    /// and the request fails without auto-search or when no slot is found. An explicit slot may
    /// move an item that is already equipped. Once checks pass, every slot holding the item is
    /// cleared, any occupant of the target slot is marked unequipped, and the item is placed.
    /// Sound, stat recalc and inventory GUI sync follow.
    /// </summary>
    static public bool equip_RequestEquipItem(cItem itemIn, cEntity entityIn, int equipSlotIndexIn, bool attemptToFindFreeSlotIfNotSpecified, bool autoSyncAllPossibleGUINow)
    {
        if (entityIn.mPlayerData == null)
        {
            return false;
        }
        if (equipSlotIndexIn < 0)
        {
            //enforce no re-equip
            if (itemIn.mEquippedToSlot >= 0)
            {
                return false;
            }

            //find free?
            if (attemptToFindFreeSlotIfNotSpecified)
            {
                equipSlotIndexIn = mInstance.equip_FindFreeEquipSlotForEquipment(itemIn, entityIn);
            }

            //defo no free?
            if (equipSlotIndexIn < 0)
            {
                return false;
            }
        }
        if (equip_CanEquipItem(itemIn, entityIn, equipSlotIndexIn) == false)
        {
            return false;
        }

        //was already equipped elsewhere?
        if (itemIn.mEquippedToSlot >= 0)
        {
            // Clears every slot holding this item so it never sits in two slots at once.
            for (int i = 0; i < cGameSettings.EQUIP_MAXSLOTS; i++)
            {
                if (entityIn.mPlayerData.mEquipSlot[i].mItem == itemIn)
                {
                    entityIn.mPlayerData.mEquipSlot[i].mItem = null;
                }
            }
        }

        //already an item in slot?
        if (entityIn.mPlayerData.mEquipSlot[equipSlotIndexIn].mItem != null)
        {
            // The displaced item loses its slot index; its slot entry is overwritten just below.
            entityIn.mPlayerData.mEquipSlot[equipSlotIndexIn].mItem.mEquippedToSlot = -1; //unequip
        }

        entityIn.mPlayerData.mEquipSlot[equipSlotIndexIn].mItem = itemIn;
        itemIn.mEquippedToSlot = equipSlotIndexIn;

        cAudioSFX.play(itemIn.mItemData.mAudioCollection.mUse);
        // recalc runs after the slot change so derived stats include the new item.
        entityIn.recalc();

        //sync everything
        itemIn.mInventory_Linked.guiSyncWithAll();

        return true;
    }

    /// <summary>
    /// definitelyNonNullItemIn must be equipped, because its current slot becomes the destination
    /// for the other item. Example: A in slot 2 and B in slot 5 with otherSlot 5 leave A in 5 and B
    /// in 2. With B null, slot 2 is emptied.
    /// </summary>
    static public void equip_SwapItems(cEntity entityIn, cItem definitelyNonNullItemIn, cItem otherItemIn, int otherSlotIfTargetItemIsNull)
    {
        //swap
        int initialSlotIndexTemp = definitelyNonNullItemIn.mEquippedToSlot;
        definitelyNonNullItemIn.mEquippedToSlot = otherSlotIfTargetItemIsNull; //in case otherItemNull
        if (otherItemIn != null)
        {
            otherItemIn.mEquippedToSlot = initialSlotIndexTemp;
        }
        entityIn.mPlayerData.mEquipSlot[definitelyNonNullItemIn.mEquippedToSlot].mItem = definitelyNonNullItemIn;
        entityIn.mPlayerData.mEquipSlot[initialSlotIndexTemp].mItem = otherItemIn;

        //sync
        definitelyNonNullItemIn.mInventory_Linked.guiSyncWithAll();
        
    }

    /// <summary>
    /// Rejects null items, items without data and non-equipment, then hands the slot rule to
    /// mInstance. With the base slot method, every request is refused.
    /// </summary>
    static public bool equip_CanEquipItem(cItem itemIn, cEntity entityIn, int equipSlotIn)
    {
        if (itemIn == null)
        {
            return false;
        }
        if (itemIn.mItemData == null)
        {
            return false;
        }
        // Only equipment can be equipped.
        if (itemIn.mItemData.mBaseType != DBItem.BASETYPE_EQUIPMENT)
        {
            return false;
        }

        //specific version only
        if (mInstance.equip_CanEquipItem_SlotOnly(itemIn, equipSlotIn) == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The base rule refuses every item and slot.
    /// </summary>
    public virtual bool equip_CanEquipItem_SlotOnly(cItem itemIn, int equipSlotIn)
    {
        return false;
    }

    /// <summary>
    /// The base search finds no slot, so auto-equip through the base class always fails.
    /// </summary>
    public virtual int equip_FindFreeEquipSlotForEquipment(cItem itemIn, cEntity entityIn)
    {
        return -1;
    }

    /// <summary>
    /// Empties the slot recorded on the item and sets the item's index to -1, then plays a sound,
    /// recalculates stats and syncs the inventory GUI. The item must be equipped for its slot index
    /// to be valid.
    /// </summary>
    static public bool equip_RequestUnequipItem(cItem itemIn, cEntity entityIn)
    {
        if (itemIn == null)
        {
            return false;
        }
        if (entityIn.mPlayerData == null)
        {
            return false;
        }

        entityIn.mPlayerData.mEquipSlot[itemIn.mEquippedToSlot].mItem = null;
        itemIn.mEquippedToSlot = -1;

        cAudioSFX.play(cAudioSFX.sItem_Unequipped);
        entityIn.recalc();

        //sync everything
        itemIn.mInventory_Linked.guiSyncWithAll();

        return true;
    }


    /// <summary>
    /// Does nothing for entities without player data or already at max level. EXP is scaled by
    /// multIn and floored at 0, then levels are taken while EXP exceeds the threshold; exactly
    /// equal does not level. Example: EXP 90, TNL 100 and a gain of 30 x 1 give 120, so one level
    /// up leaves EXP 20 with a new TNL from the formula. Reaching max level sets EXP 0 and TNL 100
    /// and stops.
    /// </summary>
    static public void exp_Give(cEntity eIn, float amountIn, float multIn = 1)
    {
        if (eIn.mPlayerData == null)
        {
            return;
        }
        if (eIn.mPlayerData.mLevel >= cGameSettings.PLAYER_MAXLEVEL)
        {
            return;
        }
        eIn.mPlayerData.mEXP = eIn.mPlayerData.mEXP + (amountIn * multIn);
        if (eIn.mPlayerData.mEXP < 0)
        {
            eIn.mPlayerData.mEXP = 0;
        }
        bool someleveled = false;
        while (eIn.mPlayerData.mEXP > eIn.mPlayerData.mEXPTNL)
        {
            level_HandleLevelUp(eIn.mPlayerData);
            someleveled = true;

            if (eIn.mPlayerData.mLevel >= cGameSettings.PLAYER_MAXLEVEL)
            {
                eIn.mPlayerData.mEXP = 0;
                eIn.mPlayerData.mEXPTNL = 100;
                break;
            }
            else
            {
                eIn.mPlayerData.mEXP -= eIn.mPlayerData.mEXPTNL;
                eIn.mPlayerData.mEXPTNL = cFormulaManager.mInstance.calcEXPTNL(eIn.mPlayerData);
            }
        }

        // Plays one sound, runs one recalc and one full stats sync however many levels were
        // gained; otherwise only the EXP display is refreshed.
        if (someleveled)
        {
            cAudioSFX.play(cAudioSFX.sEntity_LevelUp);
            eIn.recalc();

            if (eIn.mControlledByPlayer != null)
            {
                eIn.mControlledByPlayer.mWindow_PlayerStats.syncAllToEntity(eIn, false);
            }
        }
        else
        {
            if (eIn.mControlledByPlayer != null)
            {
                eIn.mControlledByPlayer.mWindow_PlayerStats.syncEXP(eIn);
            }
        }
    }


        /// <summary>
        /// Marks the entity as falling and starts the fall animation; fall_HandleFinishedFalling
        /// clears the flag.
        /// </summary>
        static public void fall_RequestFall(cEntity e)
    {
        e.mIsFalling = true;
        e.animation_PlayFalling();
    }

    /// <summary>
    /// Player entities return to their last known safe position and then have HP changed by the
    /// fall setting's fraction of maximum HP, with map text at the new spot. Other entities are
    /// force-killed without a death animation and flagged as not a legitimate kill, so they give no
    /// EXP or drops.
    /// </summary>
    static public void fall_HandleFinishedFalling(cEntity e)
    {
        if (e.mPlayerData != null)
        {
            e.mIsFalling = false;
            if (e.mControlledByPlayer != null)
            {
                e.mControlledByPlayer.mInputManager_Mem.resetAll();
            }
            teleport_SendEntityTo(e, e.mPlayerData.mLastKnownSafePosition.mX, e.mPlayerData.mLastKnownSafePosition.mY);
            modifyHP_Percent(e, cGameSettings.FALL_HPDEPLETEPERCENT_FROMPLAYER, null, true);
        }
        else
        {
            e.mLegitimateKill = false; //handled by caller
            e.mIsFalling = false;
            death_ForceKill_UsuallyForEnemyOnly(e, false);
        }
    }

    /// <summary>
    /// The button's index within its container picks the slot in the hotbar the window currently
    /// shows. A missing window, button or slot makes this do nothing.
    /// </summary>
    static public void hotbar_RequestSet(cWindow_Hotbar w, cGUIButton b, cItem itemIn, bool autoSyncNow = true)
    {
        if (w == null)
        {
            return;
        }
        if (b == null)
        {
            return;
        }
        cHotbarSlot slot = w.mCurrentlySyncedHotbar.getHotbarSlotSafe(b.mIndexInContainer);
        if (slot == null)
        {
            return;
        }
        slot.set(itemIn);
        if (autoSyncNow)
        {
            w.sync();
        }
    }

    /// <summary>
    /// All four arguments and both windows' hotbars must exist. The two slots can come from two
    /// windows or from one; when both buttons share a window, it is synced only once.
    /// </summary>
    static public void hotbar_SwapSlots(cWindow_Hotbar w1, cGUIButton b1, cWindow_Hotbar w2, cGUIButton b2, bool autoSyncNow = true)
    {
        if (w1 == null)
        {
            return;
        }
        if (b1 == null)
        {
            return;
        }
        if (w2 == null)
        {
            return;
        }
        if (b2 == null)
        {
            return;
        }
        if (w1.mCurrentlySyncedHotbar == null)
        {
            return;
        }
        if (w2.mCurrentlySyncedHotbar == null)
        {
            return;
        }

        ////slot code
        //-----------------
        //get first
        cHotbarSlot slot1 = w1.mCurrentlySyncedHotbar.getHotbarSlotSafe(b1.mIndexInContainer);
        if (slot1 == null)
        {
            return;
        }
        //get second
        cHotbarSlot slot2 = w2.mCurrentlySyncedHotbar.getHotbarSlotSafe(b2.mIndexInContainer);
        if (slot2 == null)
        {
            return;
        }

        //swap
        slot1.swapWith(slot2);

        //refresh them
        if (autoSyncNow)
        {
            w1.sync();
            if (w1 != w2)
            {
                w2.sync();
            }
        }

    }

    /// <summary>
    /// Resets the slot under the button in the window's current hotbar, with the same checks as
    /// hotbar_RequestSet.
    /// </summary>
    static public void hotbar_ResetSlot(cWindow_Hotbar w, cGUIButton b, bool autoSyncNow = true)
    {
        if (w == null)
        {
            return;
        }
        if (b == null)
        {
            return;
        }
        cHotbarSlot slot = w.mCurrentlySyncedHotbar.getHotbarSlotSafe(b.mIndexInContainer);
        if (slot == null)
        {
            return;
        }
        slot.reset();
        if (autoSyncNow)
        {
            w.sync();
        }
    }

    /// <summary>
    /// Entry point by slot index. It uses the entity's main hotbar and passes down through the slot
    /// overload to item use.
    /// </summary>
    static public void hotbar_RequestProcess(cEntity eIn, int slotIndexIn)
    {
        if (eIn == null)
        {
            return;
        }
        //hotbar check
        if (eIn.mPlayerData.mHotbarMain == null)
        {
            return;
        }
        hotbar_RequestProcess(eIn, eIn.mPlayerData.mHotbarMain, slotIndexIn);
    }

    static public void hotbar_RequestProcess(cEntity eIn, cHotbar hotbarIn, int slotIndexIn)
    {
        if (eIn == null)
        {
            return;
        }
        if (hotbarIn == null)
        {
            return;
        }
        hotbar_RequestProcess(eIn, hotbarIn.getHotbarSlotSafe(slotIndexIn));
    }

    /// <summary>
    /// A linked item instance is preferred. Otherwise the linked item data is used, which either
    /// finds a matching inventory item or runs a system button. An empty slot does nothing.
    /// </summary>
    static public void hotbar_RequestProcess(cEntity eIn, cHotbarSlot hotbarSlotIn)
    {
        if (hotbarSlotIn == null)
        {
            return;
        }
        if (eIn == null)
        {
            return;
        }

        //item code does all audio
        if (hotbarSlotIn.mLinkedItem != null)
        {
            item_RequestUseItem(hotbarSlotIn.mLinkedItem, eIn);
        }
        else if (hotbarSlotIn.mLinkedItemData != null)
        {
            item_RequestUseItem(hotbarSlotIn.mLinkedItemData, eIn);
        }
    }

    /// <summary>
    /// Data other than system buttons needs an inventory holding an item with that data, and the
    /// first match is used.
    /// </summary>
    static public bool item_RequestUseItem(cItemData itemDataIn, cEntity eIn, bool checkCooldownIn = true)
    {
        if (itemDataIn == null)
        {
            return false;
        }
        // System buttons are actions that need no inventory copy, so they run straight
        // away with no cooldown check or depletion.
        if (itemDataIn.mBaseType == DBItem.BASETYPE_SYSTEMBUTTON) //filters for things like switch spell to melee
        {
            return item_RequestUseItem_Sub(null, itemDataIn, eIn);
        }
        else
        {
            if (eIn.mInventory == null)
            {
                return false;
            }
            cItem item = eIn.mInventory.findFirstItemWithItemData(itemDataIn);
            if (item == null)
            {
                return false;
            }
            return item_RequestUseItem(item, eIn, checkCooldownIn);
        }
    }

    /// <summary>
    /// A null item plays the cannot-use sound. The cooldown is keyed by the item data's database
    /// index, so all items sharing data share one cooldown. Once the cooldown check passes, this
    /// returns true whatever the use did. One unit is removed only when the use succeeded and the
    /// data depletes on use.
    /// </summary>
    static public bool item_RequestUseItem(cItem itemIn, cEntity eIn, bool checkCooldownIn = true)
    {
        if (itemIn == null)
        {
            cAudioSFX.play(cAudioSFX.sItem_CannotUse);
            return false;
        }
        if (checkCooldownIn == true)
        {
            if (eIn.mPlayerData.cooldown_IsReady(itemIn.mItemData.mIndexInDatabase) == false)
            {
                cAudioSFX.play(cAudioSFX.sItem_CannotUse);
                return false;
            }
        }
        //itemDataIn can be system or standard at this level, decide to reset cooldown or deplete there
        if (item_RequestUseItem_Sub(itemIn, itemIn.mItemData, eIn))
        {
            if (itemIn.mItemData.mDepleteOnUse == true)
            {
                itemIn.mInventory_Linked.removeQuantity(itemIn, 1, true, false);
            }
        }
        return true;
    }

    /// <summary>
    /// Chooses by base type. System buttons run their action and always report success. Consumables
    /// need an action and succeed only when it returns true, which also starts the cooldown and
    /// plays the use sound. Equipment is equipped into a free slot. Any other base type returns
    /// false with no sound.
    /// </summary>
    static public bool item_RequestUseItem_Sub(cItem itemIn, cItemData itemDataIn, cEntity eIn)
    {
        if (itemDataIn.mBaseType == DBItem.BASETYPE_SYSTEMBUTTON)
        {
            cActionManager.processAction(itemDataIn.mOnUseAction, eIn, eIn != null ? eIn.mControlledByPlayer : null);
            return true;
        }
        else if (itemDataIn.mBaseType == DBItem.BASETYPE_CONSUMABLE)
        {
            if (itemDataIn.mOnUseAction == null)
            {
                cAudioSFX.play(cAudioSFX.sItem_CannotUse);
                return false;
            }
            if (cActionManager.processAction(itemDataIn.mOnUseAction, eIn, eIn != null ? eIn.mControlledByPlayer : null))
            {
                item_ResetCooldown(itemDataIn, eIn);
                cAudioSFX.play(itemDataIn.mAudioCollection.mUse);
                return true;
            }
            else
            {
                cAudioSFX.play(cAudioSFX.sItem_CannotUse);
                return false;
            }
        }
        else if (itemDataIn.mBaseType == DBItem.BASETYPE_EQUIPMENT)
        {
            if (equip_RequestEquipItem(itemIn, eIn, -1, true, true))
            {
                return true;
            }
            else
            {
                cAudioSFX.play(cAudioSFX.sItem_CannotUse);
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Starts the cooldown for this item data with the data's delay value.
    /// </summary>
    static public void item_ResetCooldown(cItemData itemDataIn, cEntity eIn)
    {
        eIn.mPlayerData.cooldown_Set(itemDataIn.mIndexInDatabase, itemDataIn.mCooldown_DelayMS);
    }

    //map item drops, separated by code by design
    static public void itemDrops_HandleDropsFromDeadEnemy(cEntity e)
    {
        // Each entry of the entity's drop list rolls separately with the entity multiplier. Then
        // the generic enemy drops run and nearby map items are spawned for display.
        if (e.mEntityData.mDropData != null)
        {
            for (int j = 0; j < e.mEntityData.mDropData.Length; j++)
            {
                itemDrops_HandleDropData(e.mMapPosition, e.mEntityData.mDropData[j], cGameSettings.ITEM_DROPS_PROBABILITYMULT_ENTITY);
            }
        }
        cGameSpecificFunctions.itemDrops_ProcessGenericDrops_Enemy(e);
        cMapPresenter.mapItem_SpawnAllNearby();
    }

    /// <summary>
    /// Same flow for destroyed map objects, using the map-object multiplier and generic map-object
    /// drops.
    /// </summary>
    static public void itemDrops_HandleDropsFromDeadMapObject(cMapObject mo)
    {
        if (mo.mMapObjectData.mDropData != null)
        {

            for (int j = 0; j < mo.mMapObjectData.mDropData.Length; j++)
            {
                itemDrops_HandleDropData(mo.mMapPosition, mo.mMapObjectData.mDropData[j], cGameSettings.ITEM_DROPS_PROBABILITYMULT_MAPOBJECT);
            }
        }                                                                         
        cGameSpecificFunctions.itemDrops_ProcessGenericDrops_MapObject(mo);
        cMapPresenter.mapItem_SpawnAllNearby();
    }

    /// <summary>
    /// The chance is the entry's chance times the multiplier; example: 0.5 x 0.8 gives 0.4. Fixed
    /// item data wins over a ranked list. The ranked list is indexed by a rolled rank from 0 to 4,
    /// so it needs at least five entries. Items are added with presenter notify off, and the
    /// presenter refresh at the end runs even when the roll fails.
    /// </summary>
    static public void itemDrops_HandleDropData(cMapPosition mapPositionIn, cItemDrop d, float probabilityMultIn)
    {
        if (cUtil.randomChance(d.mChance * probabilityMultIn))
        {
            if (d.mItemData != null)
            {
                itemMap_SpawnOntoGround(mapPositionIn, d.mItemData, d.getRandomQuantity(), true, false, false);
            }
            else if (d.mItemData_RankedItem != null)
            {
                int rankTemp = death_HandleDropsFromDeadEnemy_Sub_GetRandomRank();
                itemMap_SpawnOntoGround(mapPositionIn, d.mItemData_RankedItem[rankTemp], d.getRandomQuantity(), true, false, false);
            }
        }
        cMapPresenter.mapItem_SpawnAllNearby();
    }

    /// <summary>
    /// Rolls below 48 give rank 0, below 68 rank 1, below 82 rank 2 and below 92 rank 3; anything
    /// else gives rank 4. Example: 75 gives 2.
    /// </summary>
    static private int death_HandleDropsFromDeadEnemy_Sub_GetRandomRank()
    {
        int roll = cUtil.randomInt(0, 100);
        if (roll < 48)
        {
            return 0;
        }
        if (roll < 68)
        {
            return 1;
        }
        if (roll < 82)
        {
            return 2;
        }
        if (roll < 92)
        {
            return 3;
        }
        return 4;
    }
    /// <summary>
    /// Adds the data and quantity as a map item to the inventory of the map named by the position's
    /// map index. Null data or a quantity of 0 or less does nothing, and the presenter is refreshed
    /// only when asked.
    /// </summary>
    static public void itemMap_SpawnOntoGround(cMapPosition mapPositionIn, cItemData itemDataIn, long quantityIn, bool makeFallFromHeightInRandomDir = true, bool markAsJustBeenDropped = false, bool notifyMapPresenterNow = false)
    {
        if (itemDataIn == null)
        {
            return;
        }
        if (quantityIn <= 0)
        {
            return;
        }
        //IGNORING ATTEMPTED MOVEMENT IGNORE

        cMapManager.mMapInventory[mapPositionIn.mMapIndex].addItem_AsMapItem(itemDataIn, quantityIn, mapPositionIn, markAsJustBeenDropped);
        if (notifyMapPresenterNow == true)
        {
            cMapPresenter.mapItem_SpawnAllNearby();
        }
    }

    /// <summary>
    /// Places an existing item instance instead of data and quantity, with no quantity check.
    /// </summary>
    static public void itemMap_SpawnOntoGround(cMapPosition mapPositionIn, cItem itemIn, bool makeFallFromHeightInRandomDir, bool markAsJustBeenDropped, bool notifyMapPresenterNow)
    {
        if (itemIn == null)
        {
            return;
        }
        //IGNORING ATTEMPTED MOVEMENT IGNORE

        cMapManager.mMapInventory[mapPositionIn.mMapIndex].addItem_AsMapItem(itemIn, mapPositionIn, markAsJustBeenDropped);
        if (notifyMapPresenterNow == true)
        {
            cMapPresenter.mapItem_SpawnAllNearby();
        }
    }

    /// <summary>
    /// Ignores null items and items whose pooled flag is inactive. Hides and unlinks the displayed
    /// map item first, then removes the full quantity from whatever inventory the item links to.
    /// </summary>
    static public void itemMap_RemoveItem(cItem i)
    {
        if (i == null)
        {
            return;
        }
        if (i.mPooled_IsActive == false)
        {
            return;
        }
        if (i.mLinkedMapItem != null)
        {
            i.mLinkedMapItem.setActive(false);
            i.mLinkedMapItem = null;
        }

        //remove all
        i.mInventory_Linked.removeQuantity(i, i.mQuantity, false, false);
    }

    /// <summary>
    /// Skips map items that are hidden or unlinked, and entities with no inventory. The linked item
    /// is added to the entity's inventory before itemMap_RemoveItem runs on the same item object.
    /// </summary>
    static public void itemMap_RequestPickUp(cMapItem mapItemIn, cEntity eIn, bool playSoundIn = true)
    {
        if (mapItemIn == null)
        {
            return;
        }
        if (mapItemIn.gameObject.activeInHierarchy == false)
        {
            return;
        }
        if (mapItemIn.mLinkedItem == null)
        {
            return;
        }
        if (eIn.mInventory == null)
        {
            return;
        }

        eIn.mInventory.addItem(mapItemIn.mLinkedItem, false, true);
        itemMap_RemoveItem(mapItemIn.mLinkedItem);
        if (playSoundIn)
        {
            cAudioSFX.play(cAudioSFX.sItem_PickedUp);
        }
    }

    /// <summary>
    /// Plays the item's drop sound and puts the item on the ground at the entity's position, marked
    /// as just dropped, with an immediate presenter refresh. Then its whole quantity is removed
    /// from the linked inventory.
    /// </summary>
    static public void itemMap_RequestDropOnFloorFromEntity(cItem itemIn, cEntity eIn)
    {
        if (itemIn == null)
        {
            return;
        }

        cAudioSFX.play(itemIn.mItemData.mAudioCollection.mDrop);
        itemMap_SpawnOntoGround(eIn.mMapPosition, itemIn, true, true, true);
        itemIn.mInventory_Linked.removeQuantity(itemIn, itemIn.mQuantity, true, false);
    }



    /// <summary>
    /// Only raises the level; EXP, threshold, recalc and sounds are handled by exp_Give.
    /// </summary>
    static public void level_HandleLevelUp(cPlayerData pIn)
    {
        pIn.mLevel++;
    }

    /// <summary>
    /// Moves all players to the given tile on the previous map index, with fade, automove and the
    /// default save.
    /// </summary>
    static public void ladder_GoUp(cMapPosition mapPositionIn)
    {
        teleport_SendAllPlayerEntitiesTo(mapPositionIn.mX, mapPositionIn.mY, cMapManager.mCurrentMapIndex - 1, true, true);
    }

    /// <summary>
    /// Moves all players to the given tile on the next map index, with fade, automove and the
    /// default save.
    /// </summary>
    static public void ladder_GoDown(cMapPosition mapPositionIn)
    {
        teleport_SendAllPlayerEntitiesTo(mapPositionIn.mX, mapPositionIn.mY, cMapManager.mCurrentMapIndex + 1, true, true);
    }

    //map HP 
    static public void mapObject_ModifyHP(float amountIn, cMapObject moIn)
    {
        // HP is clamped between 0 and the map object's maximum; example: HP 10 with -25 gives 0.
        // No death handling happens here.
        moIn.mStatHP = Mathf.Clamp(moIn.mStatHP + amountIn, 0, moIn.mMapObjectData.mStatTHP);
        cMapHPBar barTemp = moIn.mapHPBar_Get(amountIn < 0);
        if (barTemp != null)
        {
            barTemp.set(moIn.mStatHP, moIn.mMapObjectData.mStatTHP);
        }
    }

    /// <summary>
    /// Marks a point of interest as discovered; an index that getSafe does not resolve is ignored.
    /// </summary>
    static public void poi_RequestDiscover(int poiIndexIn)
    {
        cPOIData  poiDataTemp = DBPOI.getSafe(poiIndexIn);
        if (poiDataTemp == null)
        {
            return;
        }
        poiDataTemp.mHasBeenDiscovered = true;
    }

    //action stuff
    static public void regen_Process(cEntity e)
    {
        // Heals a base amount plus a fraction of max HP. Example: base 1, multiplier 0.01 and THP
        // 200 give 3. modifyHP refuses it at full HP.
        modifyHP(e, cGameSettings.PLAYER_REGEN_BASEHP + (cGameSettings.PLAYER_REGEN_THPMULT * e.mStatTHP));
    }


    /// <summary>
    /// Only player-controlled entities open shops, and the window opens only if setShopIndex
    /// accepts the index.
    /// </summary>
    static public void shop_Request(cEntity eIn, int shopIndexIn)
    {
        if (eIn.mControlledByPlayer == null)
        {
            return;
        }

        if (eIn.mControlledByPlayer.mWindow_Shop.setShopIndex(shopIndexIn))
        {
            eIn.mControlledByPlayer.mWindow_Shop.setActive(true);
        }

    }

    /// <summary>
    /// Fills and shows the confirm window for a purchase; a negative target slot means no chosen
    /// inventory slot.
    /// </summary>
    static public void shop_Request_Preconfirm_Buy(cEntity eIn, cShopData shopDataIn, cItem shopItemIn, int targetInventorySlotIndexIn = -1)
    {
        eIn.mControlledByPlayer.mWindow_ShopConfirm.setData_Buy(eIn, shopDataIn, shopItemIn, targetInventorySlotIndexIn);
        eIn.mControlledByPlayer.mWindow_ShopConfirm.setActive(true);
    }

    static public void shop_Request_Preconfirm_Sell(cEntity eIn, cItem entityItemToBeSold)
    {
        if (entityItemToBeSold == null)
        {
            return;
        }
        if (entityItemToBeSold.mEquippedToSlot >= 0)
        {
            return; //equipped items can't be sold
        }
        eIn.mControlledByPlayer.mWindow_ShopConfirm.setData_Sell( eIn, entityItemToBeSold);
        eIn.mControlledByPlayer.mWindow_ShopConfirm.setActive(true);
    }

    /// <summary>
    /// Removes price times quantity of the currency item, then adds the bought data. It goes to the
    /// chosen slot when targetSlotIn is 0 or more, or through a normal add otherwise.
    /// </summary>
    static public void shop_Request_Confirm_Buy(cEntity eIn, cItem shopItemIn, long quantityIn, int targetSlotIn)
    {
        eIn.mInventory.removeQuantity(DBItem.mCurrencyItemData, shop_GetBuyPrice(shopItemIn.mItemData.mShopPrice, quantityIn), false, false);
        if (targetSlotIn >= 0)
        {
            eIn.mInventory.addItem_AtSpecificSlot(shopItemIn.mItemData, quantityIn, targetSlotIn, true);
        }
        else
        {
            eIn.mInventory.addItem(shopItemIn.mItemData, quantityIn, false, true);
        }
    }

    /// <summary>
    /// The sale price is computed before the item is removed, then paid out in the currency item.
    /// </summary>
    static public void shop_Request_Confirm_Sell(cEntity eIn, cItem itemIn, long quantityIn)
    {
        long collectedMoney = shop_GetSellPrice(itemIn.mItemData.mShopPrice, quantityIn);
        eIn.mInventory.removeQuantity(itemIn, quantityIn, false, true);
        eIn.mInventory.addItem(DBItem.mCurrencyItemData, collectedMoney, false, true);
    }

    /// <summary>
    /// The int price is widened to long before multiplying. Example: 120 x 3 = 360.
    /// </summary>
    static public long shop_GetBuyPrice(int itemPriceIn, long quantityIn)
    {
        return itemPriceIn * quantityIn;
    }

    /// <summary>
    /// Computed in double, truncated toward zero by the cast, and never below 1. Example: price 15,
    /// quantity 3 and multiplier 0.5 give 22.5, so 22; a result of 0 returns 1.
    /// </summary>
    static public long shop_GetSellPrice(int itemPriceIn, long quantityIn)
    {
        long results = (long)(((double)itemPriceIn * quantityIn) * cGameSettings.SHOP_SELLMULTIPLIER);
        return results > 0 ? results : 1;
    }

    /// <summary>
    /// Finds the player's skill by the skill data's database index, then hands off to the skill
    /// overload.
    /// </summary>
    static public void skill_GiveExp(cEntity eIn, cSkillData skillDataIn, float amountIn, float multIn = 1)
    {
        if (skillDataIn == null)
        {
            return;
        }
        if (eIn.mPlayerData == null)
        {
            return;
        }

        skill_GiveExp(eIn, eIn.mPlayerData.mSkill[skillDataIn.mIndexInDatabase], amountIn, multIn);
    }

    /// <summary>
    /// Same stepping as exp_Give, but the threshold is subtracted before the level-up. Example: EXP
    /// 50, TNL 40 and a gain of 45 give 95; subtracting 40 leaves 55, the level rises and the
    /// formula sets a new TNL, with another level if 55 still exceeds it. Reaching max sets EXP 0
    /// and TNL 100.
    /// </summary>
    static public void skill_GiveExp(cEntity eIn, cSkill skillIn, float amountIn, float multIn = 1)
    {
        if (eIn.mPlayerData == null)
        {
            return;
        }
        if (skillIn == null)
        {
            return;
        }
        if (skillIn.mLevel >= cGameSettings.SKILL_MAXLEVEL)
        {
            return;
        }

        skillIn.mEXP = skillIn.mEXP + (amountIn * multIn);
        if (skillIn.mEXP < 0)
        {
            skillIn.mEXP = 0;
        }

        while (skillIn.mEXP > skillIn.mEXPTNL)
        {
            // Subtracts the threshold just passed, before the level-up's recalc sets the next one.
            skillIn.mEXP -= skillIn.mEXPTNL;
            skill_HandleLevelUp(eIn.mPlayerData, skillIn);

            if (skillIn.mLevel >= cGameSettings.SKILL_MAXLEVEL)
            {
                skillIn.mEXP = 0;
                skillIn.mEXPTNL = 100;
                break;
            }
            else
            {
                skillIn.mEXPTNL = cFormulaManager.mInstance.calcSkillEXPTNL(eIn.mPlayerData, skillIn);
            }
        }
    }

    /// <summary>
    /// Raises the level and recalculates the player's linked entity so the new level applies at
    /// once.
    /// </summary>
    static public void skill_HandleLevelUp(cPlayerData pIn, cSkill skillIn)
    {
        skillIn.mLevel++;
        pIn.mLinkedEntity.recalc();
    }

    /// <summary>
    /// Only player entities sleep. Music fades to silence and the current position is stored for
    /// the walk back, reusing the stored object when one exists. The entity walks to the map
    /// object's position, and a 1.0 fade to black queues the sleep-fulfil action.
    /// </summary>
    static public void sleep_RequestSleep(cEntity e, cMapObject m, bool playSound = true)
    {
        if (e.mPlayerData == null)
        {
            return;
        }

        cAudioMusic.fade_RequestFadeToSilent(2.0f);
        if (playSound == true)
        {
            cAudioSFX.play(cAudioSFX.sEntity_Sleep);
        }

        //store paosition so that code can remove them post-wake-up
        if (e.mPlayerData.mAutoMovePosition_StoredForBackup == null)
        {
            e.mPlayerData.mAutoMovePosition_StoredForBackup = new cMapPosition(e.mMapPosition);
        }
        else
        {
            e.mPlayerData.mAutoMovePosition_StoredForBackup.set(e.mMapPosition);
        }

        //move player toward bed
        e.automove_Get(true).set(cEntityExtension_Automove.TYPE_WALKTO, m.mMapPosition.getUnityPosition(), 0.25f, cEntityExtension_Automove.TIMEOUT_WALK_5s);

        //actual sleep
        cFadeManager.request_FadeToBlack(1.0f, new cAction(cActionManager.GAME_SLEEP_FULFIL, 0), null, false);
    }

    /// <summary>
    /// Runs for every player's controlled entity that exists and is active, which must have player
    /// data. It walks the entity back to the stored position, then heals by full THP, which
    /// modifyHP clamps to maximum, with no map text.
    /// </summary>
    static public void sleep_Fulfil() //cAction_SleepFulfil
    {
        //return music back up from silence
        cAudioMusic.fade_RequestFadeToMax(0.2f); //2 seconds to fade to sience, so faster

        cEntity e = null;
        for (int i = 0; i < cPlayer.mStaticContainer_TotalPlayers; i++)
        {
            e = cPlayer.mStaticContainer_Array[i].mCurrentlyControllingEntity;
            if (e != null)
            {
                if (e.mIsActive)
                {
                    //move player back from bed
                    if (e.mPlayerData.mAutoMovePosition_StoredForBackup != null)
                    {
                        e.automove_Get(true).set(cEntityExtension_Automove.TYPE_WALKTO, e.mPlayerData.mAutoMovePosition_StoredForBackup.getUnityPosition(), 0.4f, cEntityExtension_Automove.TIMEOUT_WALK_5s);
                    }
                    modifyHP(e, e.mStatTHP, null, false);
                }
            }
        }
    }

    /// <summary>
    /// Copies the map object's position into the existing spawn position, plays the activate
    /// animation once and queues a looping idle, then saves the game.
    /// </summary>
    static public void spawn_RequestSetAtMapObject(cEntity e, cMapObject m, bool playSound = true)
    {
        if (e.mPlayerData == null)
        {
            return;
        }

        if (playSound == true)
        {
            cAudioSFX.play(cAudioSFX.sEntity_SetSpawn);
        }
        e.mPlayerData.mSpawnPosition.set(m.mMapPosition);

        m.mSpineHelper.play("activate", false, 0);
        m.mSpineHelper.queue("idle", true, 0);

        cGameSaveManager.saveCurrentGame(true);
    }

    static public void specialPower_SetActive(cEntity e, bool valIn)
    {
        if (e.mPlayerData.mSpecialPower_IsActive == valIn) //setting the same value twice erronously overwrites the repetition timeout variable and resets it to 0
        {
            return;
        }

        // The stats-window animation follows the flag, while the sound plays only on activation.
        e.mPlayerData.mSpecialPower_IsActive = valIn;
        cWindow_PlayerStats.animation_SetPlaySpecialPower(valIn);

        if (valIn)
        {
            //realsies have been set, audio needed!
            cAudioSFX.play(cAudioSFX.sEntity_SpecialAttack);
        }
    }

    /// <summary>
    /// Drains MP by the multiplier times frame time, so when called every frame the drain per
    /// second equals the multiplier; at 0 the special power ends. Example: multiplier 20 and
    /// deltaTime 0.05 drain 1.
    /// </summary>
    static public void specialPower_Deplete(cEntity e)
    {
        modifyMP(e, -(cGameSettings.PLAYER_SPECIALPOWER_DEPLETEMULT * Time.deltaTime));

        if (e.mPlayerData.mStatMP <= 0)
        {
            specialPower_SetActive(e, false);
        }
    }

    /// <summary>
    /// State 0 becomes 1, and any other state goes back to 0 only for switches that are not
    /// permanent. The map is synced only when the state changed; unknown indices are ignored.
    /// </summary>
    static public void switch_Process_AsToggle(int indexIn)
    {
        cSwitchData switchDataTemp = DBSwitch.getSafe(indexIn);
        if (switchDataTemp == null)
        {
            return;
         }
        if (switchDataTemp.mState == 0)
        {
            switchDataTemp.mState = 1;
            cMapPresenter.sync_UpdateMapFromSwitchChange(switchDataTemp);
        }
        else
        {
            if (switchDataTemp.mIsPermanent == false)
            {
                switchDataTemp.mState = 0;
                cMapPresenter.sync_UpdateMapFromSwitchChange(switchDataTemp);
            }
        }
    }

    /// <summary>
    /// Moves only active entities within the current map, setting both tile position and transform,
    /// and snaps the camera if it follows this entity.
    /// </summary>
    static public void teleport_SendEntityTo(cEntity e, float tileXIn, float tileYIn)
    {
        if (e.mIsActive)
        {
            e.mMapPosition.mX = tileXIn;
            e.mMapPosition.mY = tileYIn;
            e.transform.position = e.mMapPosition.getUnityPosition();
            if (cCamera.mFollowGameObject == e)
            {
                cCamera.followTarget_TeleportToInstantly();
            }
        }
    }

    /// <summary>
    /// Moves every active loaded entity, which are all players' entities, and does no map change.
    /// </summary>
    static public void teleport_SendAllPlayerEntitiesTo(float tileXIn, float tileYIn)
    {
        cEntity e;

        for (int i = 0; i < cGameSaveManager.mLoadedEntities_Total; i++)
        {
            e = cGameSaveManager.mLoadedEntities[i];
            if (e.mIsActive)
            {
                e.mMapPosition.mX = tileXIn;
                e.mMapPosition.mY = tileYIn;
                e.transform.position = e.mMapPosition.getUnityPosition();
                if (cCamera.mFollowGameObject == e)
                {
                    cCamera.followTarget_TeleportToInstantly();
                }
            }
        }
    }

    /// <summary>
    /// Saves first when asked, and a target on the current map becomes a direct move with no load.
    /// Otherwise, with fade, the loaded entities are copied into the carry-over list, the map loads
    /// with fade, and each carried entity is told to walk to the target. Without fade the map loads
    /// directly and autoMoveToThisPosition is not used.
    /// </summary>
    static public void teleport_SendAllPlayerEntitiesTo(float tileXIn, float tileYIn, int mapIndexIn, bool doMapFade = true, bool autoMoveToThisPosition = true, bool autoSaveNow = true)
    {
        //save game always before trying to change map
        if (autoSaveNow == true)
        {
            cGameSaveManager.saveCurrentGame(true);
        }

            if (mapIndexIn == cMapManager.mCurrentMapIndex) //if we're in the same map, we have to do direct movement
        {
            teleport_SendAllPlayerEntitiesTo(tileXIn, tileYIn);
            return;
        }

        //otherwise...
        if (doMapFade)
        {
            //store current entities for recycling - whatever was loaded before
            cMapManager.carryOverEntityList_Add_CopyFromArray(cGameSaveManager.mLoadedEntities);
            cMapManager.loadMap_RequestWithFade(tileXIn, tileYIn, mapIndexIn);

            if (autoMoveToThisPosition == true)
            {
                for (int i = 0; i < cMapManager.mCarryOverEntityList_Total; i++)
                {
                    cMapManager.mCarryOverEntityList[i].automove_Get(true).set(cEntityExtension_Automove.TYPE_WALKTO, cMapPosition.convertMapPositionToUnityPosition( tileXIn, tileYIn), 0.25f, cEntityExtension_Automove.TIMEOUT_WALK_5s);
                }
            }

        }
        else
        {
            cMapManager.loadMap(mapIndexIn, tileXIn, tileYIn);
        }
    }

    /// <summary>
    /// Both spike types deal the same fraction of maximum HP. Spinning blades scale their fraction
    /// by the enemy multiplier for entities without player data. Other base types do nothing.
    /// </summary>
    static public void trap_ProcessTrap_MapObject(cEntity e, cMapObject mo)
    {
        if (mo.mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPIKES)
        {
            modifyHP_Percent(e, cGameSettings.TRAP_SPIKES_PERCENTAGEDAMAGEDEALT);
        }
        else    if (mo.mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPIKES_SWITCHABLE)
        {
            modifyHP_Percent(e, cGameSettings.TRAP_SPIKES_PERCENTAGEDAMAGEDEALT);
        }
        else if (mo.mMapObjectData.mBaseType == DBMapObject.BASETYPE_ROTATINGSPINNERS)
        {
            modifyHP_Percent(e, e.mPlayerData != null ? cGameSettings.TRAP_BLADES_PERCENTAGEDAMAGEDEALT : cGameSettings.TRAP_BLADES_PERCENTAGEDAMAGEDEALT * cGameSettings.TRAP_BLADES_AGAINSTENEMIESMULT);
        }
    }

    /// <summary>
    /// Rotating shooters fire from a position built from their significant transform, and plain
    /// shooters fire from their map position. Other types fire nothing.
    /// </summary>
    static public void trap_RequestShoot(cMapObject mo, Vector2 dirIn)
    {
        if (mo.mMapObjectData.mBaseType == DBMapObject.BASETYPE_ROTATINGSHOOT)    
        {
            cMapPosition mapPositionTemp = new cMapPosition(mo.mTransform_MiscSignificantTransform.position);
            cCombatManager.mapObject_RequestProjectile(mo, mo.mMapObjectData.mCombat_ProjectileItemData, mapPositionTemp, dirIn, 1f,
            cGameSettings.COMBAT_PROJECTILELIFESPAN, cGameSettings.COMBAT_MAPOBJECT_PROJECTILE_PROJECTFORWARDSDEFAULT);
        }
        else  if (mo.mMapObjectData.mBaseType == DBMapObject.BASETYPE_SHOOT)     
        {
            cCombatManager.mapObject_RequestProjectile(mo, mo.mMapObjectData.mCombat_ProjectileItemData, mo.mMapPosition, dirIn, 1f,
            cGameSettings.COMBAT_PROJECTILELIFESPAN, cGameSettings.COMBAT_MAPOBJECT_PROJECTILE_PROJECTFORWARDSDEFAULT);
        }
    }

    /// <summary>
    /// The treasure record comes from the placeholder's mFlagInt. A missing object, placeholder or
    /// record, or treasure already claimed, returns false.
    /// </summary>
    static public bool treasure_RequestClaimFromMapObject(cEntity eIn, cMapObject moIn)
    {
        if (moIn == null)
        {
            return false;
        }
        if (moIn.mLinkedPlaceholder == null)
        {
            return false;
        }
        cTreasureData treasureDataTemp = DBTreasure.getSafe(moIn.mLinkedPlaceholder.mFlagInt);
        if (treasureDataTemp == null)
        {
            return false;
        }
        if (treasureDataTemp.mHasBeenClaimed)
        {
            return false;
        }        

        return treasure_ProcessTreasure(eIn, treasureDataTemp, moIn.mMapPosition);
    }

    /// <summary>
    /// Only treasure with reward data is handled: the reward goes to the entity's inventory, and
    /// the record is marked claimed before the on-claim action runs. A graphic appears at the
    /// position when one is given, and the map is synced.
    /// </summary>
    static public bool treasure_ProcessTreasure(cEntity eIn, cTreasureData tIn, cMapPosition mapPositionIn_ForMapItemGraphic)
    {
        if (tIn.mReward_ItemData != null) //won't be null if you made the content
        {
            eIn.mInventory.addItem(tIn.mReward_ItemData, tIn.mReward_ItemData_Quantity, false, true);
            tIn.mHasBeenClaimed = true;
            if (mapPositionIn_ForMapItemGraphic != null)
            {
                cMapPresenter.mapItem_SpawnNewAsMapGraphic(tIn.mReward_ItemData, mapPositionIn_ForMapItemGraphic);
            }
            cMapPresenter.sync_UpdateMapFromTreasureChange(tIn);
            cActionManager.processAction(tIn.mAction_OnClaim, eIn, null); //POST handled, in case if this flag something.... yeah should be fine!
            return true;
        }
        return false;
    }
}
