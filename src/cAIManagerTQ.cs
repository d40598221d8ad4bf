/*
 * Drives enemy and shop-NPC behaviour one tick at a time. processAI_GameSpecific picks a behaviour
 * by AI type and combines the aiMacro helpers to find a target, wander, leap, close in, strike or
 * shoot. Most choices are random rolls. State that must survive between ticks lives on the entity:
 * mAI_CombatTarget, mAI_WanderPosition, mAI_SubRoutine and mExtension_Automove. Movement goes
 * through aiMacro_MoveTowards_ReturnFalseIfEndReached, which moves the rigidbody and then syncs
 * the entity's map position using static scratch positions shared by every caller. Attacks are
 * gated by the entity's cooldown, and both melee and shots are spawned as projectiles through
 * cCombatManager.
 */
using UnityEngine;

public class cAIManagerTQ : cAIManager
{
    public cAIManagerTQ()
    {
        // Stores this instance in the inherited mInstance field, so the last one constructed is
        // the one held there.
        mInstance = this;
    }

    /// <summary>
    /// AITYPE_ENEMY_GENERIC: melee chaser that also shoots occasionally. AITYPE_ENEMY_RANGED: ranged
    /// leaper that drifts and shoots. AITYPE_ENEMY_BOSS_GENERIC: randomly swaps between those two
    /// modes and fires spreads.
    /// </summary>
    public override bool processAI_GameSpecific(cEntity e, int aiTypeIn)
    {
        if (aiTypeIn == AITYPE_ENEMY_GENERIC)
        {
            // With no target the entity only searches. aiMacro_FindCombatTarget scans on about 2%
            // of calls, and the entity wanders whenever that returns false.
            if (e.mAI_CombatTarget == null)
            {
                if (!aiMacro_FindCombatTarget(e))
                {
                    aiMacro_Wander(e);
                }
            }
            else
            {
                // A target that fails isOK is dropped along with the wander goal, so the next tick
                // starts over with a fresh search and a fresh wander roll.
                if (!e.mAI_CombatTarget.isOK())
                {
                    e.mAI_CombatTarget = null;
                    e.mAI_WanderPosition = null;
                }
                else
                {
                    // While an automove is active, such as the leap set by aiMacro_AttemptLeap,
                    // the AI does nothing else this tick, so the movement plays out without being
                    // interrupted.
                    if (e.mExtension_Automove == null)
                    {
                        // A successful leap replaces the whole move-or-strike step for this tick.
                        // Passing false aims the leap at the target instead of in a random
                        // direction.
                        if (!aiMacro_AttemptLeap(e, false, cGameSettings.COMBAT_ENEMYLEAP_CHANCE))
                        {
                            // The melee check uses a box of separate X and Y tile ranges, not a
                            // circle. Inside the box the entity strikes; outside it steps toward
                            // the target at speed multiplier 1.
                            if (e.mMapPosition.isInRange(e.mAI_CombatTarget.mMapPosition, cGameSettings.AI_MELEERANGETILESX, cGameSettings.AI_MELEERANGETILESY))
                            {
                                aiMacro_MeleeAttack(e, e.mAI_CombatTarget);
                            }
                            else
                            {
                                aiMacro_MoveTowards_ReturnFalseIfEndReached(e, e.mAI_CombatTarget.mMapPosition, 1f);


                                // Only entities with projectile item data can shoot while closing
                                // in. The roll is the base melee-entity chance times the entity's
                                // own multiplier; for example, a base of 0.1 and a multiplier of
                                // 0.5 give a 5% roll on each tick the cooldown allows.
                                if (e.mEntityData.mProjectileItemData != null)
                                {
                                    if (e.combat_Cooldown_CanAttack() && cUtil.randomChance(cGameSettings.COMBAT_PROJECTILECHANCE_FORMELEEENTITIES * e.mEntityData.mProjectileChanceMult))
                                    {
                                        aiMacro_FireProjectile(e, e.mAI_CombatTarget);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (aiTypeIn == AITYPE_ENEMY_RANGED)
        {
            if (e.mAI_CombatTarget == null)
            {
                if (!aiMacro_FindCombatTarget(e))
                {
                    aiMacro_Wander(e);
                }
            }
            else
            {
                if (!e.mAI_CombatTarget.isOK())
                {
                    e.mAI_CombatTarget = null;
                    e.mAI_WanderPosition = null;
                }
                else
                {
                    if (e.mExtension_Automove == null)
                    {
                        // Ranged leaps use a random direction instead of aiming at the target.
                        if (!aiMacro_AttemptLeap(e, true, cGameSettings.COMBAT_ENEMYLEAP_CHANCE_RANGED))
                        {
                            // Ranged entities drift instead of approaching. The 0.1 new-goal
                            // chance is used by aiMacro_Wander only while mAI_HasJUSTComeIntoScope
                            // is set; otherwise its fixed wander chance applies. The speed
                            // multiplier here is 1.0.
                            aiMacro_Wander(e, 0.1f, 1.0f);

                            // The shot is rolled on every tick where no leap happens, whatever the
                            // distance to the target.
                            if (e.combat_Cooldown_CanAttack() && cUtil.randomChance(cGameSettings.COMBAT_PROJECTILECHANCE_FORRANGEDENTITIES * e.mEntityData.mProjectileChanceMult))
                            {
                                aiMacro_FireProjectile(e, e.mAI_CombatTarget);
                            }
                        }
                    }
                }
            }
        }
        else if (aiTypeIn == AITYPE_ENEMY_BOSS_GENERIC)
        {
            // About 6% of ticks toggle the mode. A value of 0 becomes 1, and any other value,
            // including one outside 0 and 1, becomes 0.
            if (cUtil.randomChance(0.06f))
            {
                e.mAI_SubRoutine = (e.mAI_SubRoutine == 0) ? 1 : 0;
            }

            // Mode 0 repeats the generic melee logic, except that shots go out as a spread.
            if (e.mAI_SubRoutine == 0)
            {
                if (e.mAI_CombatTarget == null)
                {
                    if (!aiMacro_FindCombatTarget(e))
                    {
                        aiMacro_Wander(e);
                    }
                }
                else
                {
                    if (!e.mAI_CombatTarget.isOK())
                    {
                        e.mAI_CombatTarget = null;
                        e.mAI_WanderPosition = null;
                    }
                    else
                    {
                        if (e.mExtension_Automove == null)
                        {
                            if (!aiMacro_AttemptLeap(e, false, cGameSettings.COMBAT_ENEMYLEAP_CHANCE))
                            {
                                if (e.mMapPosition.isInRange(e.mAI_CombatTarget.mMapPosition, cGameSettings.AI_MELEERANGETILESX, cGameSettings.AI_MELEERANGETILESY))
                                {
                                    aiMacro_MeleeAttack(e, e.mAI_CombatTarget);
                                }
                                else
                                {
                                    aiMacro_MoveTowards_ReturnFalseIfEndReached(e, e.mAI_CombatTarget.mMapPosition, 1f);


                                    if (e.mEntityData.mProjectileItemData != null)
                                    {
                                        if (e.combat_Cooldown_CanAttack() && cUtil.randomChance(cGameSettings.COMBAT_PROJECTILECHANCE_FORMELEEENTITIES * e.mEntityData.mProjectileChanceMult))
                                        {
                                            // The shot count comes from cUtil.randomInt(5). The
                                            // spread overload sends counts of 1 or less to the
                                            // single aimed shot.
                                            aiMacro_FireProjectile(e, e.mAI_CombatTarget, cUtil.randomInt(5));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (e.mAI_SubRoutine == 1)
            {
                // Mode 1 repeats the ranged drift-and-shoot logic, with spread shots.
                if (e.mAI_CombatTarget == null)
                {
                    if (!aiMacro_FindCombatTarget(e))
                    {
                        aiMacro_Wander(e);
                    }
                }
                else
                {
                    if (!e.mAI_CombatTarget.isOK())
                    {
                        e.mAI_CombatTarget = null;
                        e.mAI_WanderPosition = null;
                    }
                    else
                    {
                        if (e.mExtension_Automove == null)
                        {
                            if (!aiMacro_AttemptLeap(e, true, cGameSettings.COMBAT_ENEMYLEAP_CHANCE_RANGED))
                            {
                                aiMacro_Wander(e, 0.1f, 1.0f);

                                if (e.combat_Cooldown_CanAttack() && cUtil.randomChance(cGameSettings.COMBAT_PROJECTILECHANCE_FORRANGEDENTITIES * e.mEntityData.mProjectileChanceMult))
                                {
                                    aiMacro_FireProjectile(e, e.mAI_CombatTarget, cUtil.randomInt(5));
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (aiTypeIn == AITYPE_NPC_SHOP)
        {
            // On a 0.5% roll per tick, calls flip_Set with whether the flip changer's target is
            // negative.
            if (cUtil.randomChance(0.005f))
            {
                e.flip_Set(e.mPercChanger_Flip.mTarget < 0);
            }
        }

        // Reports the tick as handled for every AI type, including types not matched above.
        return true;
    }

    public static bool aiMacro_FindCombatTarget(cEntity e)
    {
        // The scan is throttled: 98% of calls return false without looking at any entity.
        if (!cUtil.randomChance(0.02f)) { return false; }

        // Any loaded, non-null entity that passes isOK and lies inside the detection box
        // qualifies. The first match in array order wins, not the nearest.
        for (int i = 0; i < cGameSaveManager.mLoadedEntities_Total; i++)
        {
            cEntity c = cGameSaveManager.mLoadedEntities[i];

            if (c == null) { continue; }

            if (!c.isOK()) { continue; }

            if (e.mMapPosition.isInRange(c.mMapPosition, cGameSettings.AI_ENTITYTARGETDETECTIONTILESX, cGameSettings.AI_ENTITYTARGETDETECTIONTILESY))
            {
                e.mAI_CombatTarget = c;
                // Clearing the wander goal means the entity stops drifting and starts the chase
                // logic on the next tick.
                e.mAI_WanderPosition = null;
                return true;
            }
        }

        return false;
    }

    public static void aiMacro_Wander(cEntity e, float chanceToFindNewWanderTarget = cGameSettings.AI_WANDER_CHANCETOFINDNEWTARGET, float speedMultIn = cGameSettings.AI_WANDER_SPEED)
    {
        // A new goal is rolled only when none is held. Entities that just came into scope use the
        // caller's chance; all others use AI_WANDER_CHANCE.
        if (e.mAI_WanderPosition == null)
        {
            if ( e.mAI_HasJUSTComeIntoScope ? cUtil.randomChance(chanceToFindNewWanderTarget) : 
                                   
                                    cUtil.randomChance(cGameSettings.AI_WANDER_CHANCE))
            {
                // A new object is allocated, so the goal never shares an instance with
                // e.mMapPosition.
                e.mAI_WanderPosition = new cMapPosition(0f, 0f, 0);

                e.mAI_WanderPosition.set(e.mMapPosition);

                // Each axis gets randomFloat(0, AI_WANDERMAXTILESx2) minus AI_WANDER_MAXTILES.
                // With values 6 and 3, a roll of 4.5 moves the goal 1.5 tiles up the axis and a
                // roll of 1 moves it 2 tiles down.
                e.mAI_WanderPosition.mX += cUtil.randomFloat(0.0f, cGameSettings.AI_WANDERMAXTILESx2) - cGameSettings.AI_WANDER_MAXTILES;
                e.mAI_WanderPosition.mY += cUtil.randomFloat(0.0f, cGameSettings.AI_WANDERMAXTILESx2) - cGameSettings.AI_WANDER_MAXTILES;

                // Flying entities may target pits and only need a tile to exist; the others
                // reject pit or invalid tiles.
                if (e.mEntityData.mBaseType != DBEntity.BASETYPE_FLYING)
                {
                    // The int casts truncate toward zero, so goals with a fraction between -1 and
                    // 0 are checked against tile 0.
                    if (cMapManager.isTile_PitOrInvalid_Safe((int)e.mAI_WanderPosition.mX, (int)e.mAI_WanderPosition.mY))
                    {
                        e.mAI_WanderPosition = null;
                    }
                }
                else
                {
                    if (cMapManager.getTileSafe((int)e.mAI_WanderPosition.mX, (int)e.mAI_WanderPosition.mY) == null)
                    {
                        e.mAI_WanderPosition = null;
                    }
                }
            }
        }

        // Pits are refused during wandering. A false result (arrived, blocked at a pit, or no
        // map-position change) drops the goal so a new one can be rolled. An entity that just came
        // into scope keeps the goal and pushes toward it again.
        if (e.mAI_WanderPosition != null)
        {
            if (!aiMacro_MoveTowards_ReturnFalseIfEndReached(e, e.mAI_WanderPosition, speedMultIn, false))
            {
                if (!e.mAI_HasJUSTComeIntoScope)
                {
                    e.mAI_WanderPosition = null;
                }
            }
        }
    }

    public static bool aiMacro_MoveTowards_ReturnFalseIfEndReached ( cEntity e, cMapPosition targetMapPositionIn,  float speedMultIn = 1.0f, bool allowMoveIntoPit = true )
    {
        // Works in world space: the goal is converted to a Unity position and compared with the
        // transform.
        Vector3 dir = targetMapPositionIn.getUnityPosition_Vector3() - e.transform.position;

        float mag = dir.magnitude;

        // Anything within one pixel width counts as arrival. This also keeps the division below
        // away from a near-zero length.
        if (mag <= cGameSettings.UNITY_PIXELW)
        {
            e.animation_SetMoving(false);

            return false;
        }

        dir = dir / mag;

        // Sets the flip from the sign of the horizontal direction alone.
        e.flip_Set(dir.x < 0f);


        // Step length is the unit direction times deltaTime times the non-player speed. For
        // example, a speed of 2 at 0.016 s moves 0.032 units.
        e.mRigidbody2D.MovePosition((Vector2)(e.transform.position + (dir * Time.deltaTime * e.getMovementSpeed_NonPlayer(speedMultIn))));

        // Flyers, and callers that allow pits, convert the position straight into the scratch
        // position without checking any tile.
        if (allowMoveIntoPit || e.mEntityData.mBaseType == DBEntity.BASETYPE_FLYING)
        {
            mWorkingPosition.setFromUnityPosition(e.transform.position);
        }
        else
        {
            mWorkingMapPosition.setFromUnityPosition(e.transform.position);

            // A ground walker over a pit or invalid tile is put back at the world position of its
            // stored map position. The move then returns false, which aiMacro_Wander treats like
            // arrival.
            if (cMapManager.isTile_PitOrInvalid_Safe((int) mWorkingMapPosition.mX, (int)mWorkingMapPosition.mY))
            {
                e.transform.position = e.mMapPosition.getUnityPosition();

                e.setSortingOrder();

                return false;   
            }

            mWorkingPosition.set(mWorkingMapPosition);
        }

        e.setSortingOrder();


        // If the map position did not change this tick, the entity counts as stopped and the call
        // returns false.
        if (Mathf.Approximately(mWorkingPosition.mX, e.mMapPosition.mX) && Mathf.Approximately(mWorkingPosition.mY, e.mMapPosition.mY))
        {
            e.animation_SetMoving(false);

            return false;
        }

        // Only a real change is written back to e.mMapPosition, which the range checks in the AI
        // read.
        e.mMapPosition.set(mWorkingPosition.mX, mWorkingPosition.mY);

        e.animation_SetMoving(true);

        return true;
    }

    public bool aiMacro_AttemptLeap(cEntity e, bool asRandomDir = false, float chanceIn = cGameSettings.COMBAT_ENEMYLEAP_CHANCE)
    {
        // A zero or negative multiplier turns leaping off for this entity type before any roll is
        // made.
        if (e.mEntityData.mLeapingChanceMult <= 0f) { return false; }

        if (cUtil.randomChance(chanceIn * e.mEntityData.mLeapingChanceMult))
        {
            Vector2 dir = Vector2.zero;

            if (asRandomDir)
            {
                // Each component is uniform in [-1, 1] before normalizing. Square sampling makes
                // diagonal directions somewhat more likely than an even spread of angles.
                dir.x = (cUtil.randomFloat(0f, 2f) - 1.0f);
                dir.y = (cUtil.randomFloat(0f, 2f) - 1.0f);

                dir.Normalize();
            }
            else
            {
                // Aimed leaps read mAI_CombatTarget. processAI_GameSpecific calls this only after
                // that target has passed isOK.
                dir = (e.mAI_CombatTarget.transform.position - e.transform.position).normalized;
            }

            // Sets a leap automove with a fixed speed multiplier and duration. While
            // e.mExtension_Automove is non-null, processAI_GameSpecific skips this entity's other
            // actions.
            e.automove_Get(true).set(cEntityExtension_Automove.TYPE_LEAP, dir, cGameSettings.COMBAT_ENEMYLEAP_MOVEMENTSPEEDMULT, cGameSettings.COMBAT_ENEMYLEAP_DURATION);

            e.animation_SetLeap();

            cAudioSFX.playFromDistance(cAudioSFX.sEntity_Leap, e.mMapPosition, 1.0f);

            // Also requests a projectile with no item data along the leap direction, lasting
            // exactly as long as the leap.
            cCombatManager.enemy_RequestProjectile(e, null, dir, 0.8f, cGameSettings.COMBAT_ENEMYLEAP_DURATION);

            return true;
        }

        return false;
    }

    public void aiMacro_MeleeAttack(cEntity e, cEntity targetIn)
    {
        if (!e.combat_Cooldown_CanAttack() )
        {
            return;
        }

        e.animation_SetMeleeAttack();

        // Melee is a short-lived projectile with no item data, aimed at the target and given the
        // melee lifespan.
        cCombatManager.enemy_RequestProjectile(e, null, (targetIn.transform.position - e.transform.position).normalized, 0.7f, cGameSettings.COMBAT_PROJECTILELIFESPAN_MELEE);

        // The cooldown value is COMBAT_COOLDOWNMELEEMULT jittered to between 0.9 and 1.1 times
        // itself.
        e.combat_Cooldown_Reset(cGameSettings.COMBAT_COOLDOWNMELEEMULT * cUtil.randomFloat(0.9f, 1.1f));
    }

    public void aiMacro_FireProjectile(cEntity e, cEntity targetIn)
    {
        
        if (!e.combat_Cooldown_CanAttack())
        {
            return;
        }

        // Shots use the melee attack animation too.
        e.animation_SetMeleeAttack();

        cCombatManager.enemy_RequestProjectile(e, e.mEntityData.mProjectileItemData, (targetIn.transform.position - e.transform.position).normalized, 1f, cGameSettings.COMBAT_PROJECTILELIFESPAN);

        // The cooldown value here is 0.9 to 1.1 with no melee multiplier, so shots and melee reset
        // with different values.
        e.combat_Cooldown_Reset(cUtil.randomFloat(0.9f, 1.1f));
    }
    /// <summary>
    /// Fans the shots evenly over a 0.58 rad arc centred on the target. For 4 shots the step is
    /// 0.145 rad, and they start 1.5 steps (0.2175 rad) before the target direction.
    /// </summary>
    public void aiMacro_FireProjectile(cEntity e, cEntity targetIn, int numberOfProjectilesIn)
    {
        // Counts of 1 or less take the single-shot path, which also avoids dividing by zero below.
        if (numberOfProjectilesIn <= 1)
        {
            aiMacro_FireProjectile(e, targetIn);
            return;
        }

        if (!e.combat_Cooldown_CanAttack())
        {
            return;
        }

        e.animation_SetMeleeAttack();

        // The target direction is used only for its angle; v is then reused to hold each shot's
        // direction.
        Vector3 v = (targetIn.transform.position - e.transform.position).normalized;

        float pAng = Mathf.Atan2(v.y, v.x);
        float pAngRange = 0.58f;
        // The step is the arc divided by the count, not by count minus one, so the outer shots sit
        // half a step inside the arc edges. For 2 shots the step is 0.29 and the shots leave at
        // -0.145 and +0.145 rad.
        float pAngAdd = pAngRange / numberOfProjectilesIn;

        pAng = pAng - ((numberOfProjectilesIn - 1) * 0.5f * pAngAdd);

        for (int i = 0; i < numberOfProjectilesIn; i++)
        {
            v.x = Mathf.Cos ( pAng );
            v.y = Mathf.Sin(pAng);

            // The Vector2 cast drops whatever z the normalized target vector had.
            cCombatManager.enemy_RequestProjectile(e, e.mEntityData.mProjectileItemData, (Vector2)v, 1f, cGameSettings.COMBAT_PROJECTILELIFESPAN);

            pAng += pAngAdd;
        }

        // One cooldown reset covers the whole volley.
        e.combat_Cooldown_Reset(cUtil.randomFloat(0.9f, 1.1f));
    }

    /// <summary>
    /// Scratch position reused on each pit check instead of allocating per move. Its contents are
    /// meaningful only within one call.
    /// </summary>
    static private cMapPosition mWorkingMapPosition = new cMapPosition(0, 0, 0);
    static private cTile mWorkingTile_Ref = null;
}
