/*
 * Static combat helpers. Three request methods spawn pooled projectiles for the player, for
 * enemies and for map objects. They set size, speed and lifespan, play the item's use sound and
 * reset cooldowns where relevant. processHitEntity decides whether a projectile may hurt an
 * entity, based on its source and team. It then applies damage and rewards the shooter with skill
 * experience and special power. The hit method's return value is the projectile's
 * mDestoryOnEnemyHit flag, or false when the hit is ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;


public class cCombatManager {
    public const int GAME_RPG_CHANGEMAPREQUESTFULFIL = 500;

    public static cActionManager mInstance = null;


    /// <summary>
    /// Returns false, with nothing spawned, while the shooter is cooling down or not OK.
    /// </summary>
    public static bool player_RequestShoot(cEntity e, Vector2 directionIn)
    {
        if (e.combat_Cooldown_CanAttack() == false)
        {
            return false;
        }

        if (e.isOK() == false)
        {
            return false;
        }

        cProjectile projectile = cProjectile.container_SpawnNew();

        cItemData itemToSpawn = null;
        // The item in the weapon slot decides the projectile; without one the default projectile is
        // used.
        if (e.mPlayerData.mEquipSlot[cGameSettings.EQUIP_SLOT_WEAPON].mItem != null)
        {
            itemToSpawn = e.mPlayerData.mEquipSlot[cGameSettings.EQUIP_SLOT_WEAPON].mItem.mItemData;
        }
        else
        {
            itemToSpawn = DBItem.mDefaultCombatProjectile;
        }

        float sizeMult = 1f;
        float speedMult = 1f;
        // Special power overrides the chosen item, makes the shot 1.25 times larger and 1.5 times
        // faster, and drains MP on every shot fired.
        if(e.mPlayerData.mSpecialPower_IsActive)
        {
            sizeMult = 1.25f;
            itemToSpawn = e.mPlayerData.mSpecialPower_ResolvedItemDataToUse;
            speedMult = 1.5f;
            cGameChanger.modifyMP(e, -cGameSettings.PLAYER_SPECIALPOWER_DEPLETEMULT_WHENFIRE);
        }

        // The sixth argument is false only while special power is active.
        projectile.initFromNewData(itemToSpawn,
                                   e.mMapPosition,
                                   directionIn,
                                   e,
                                   null,
                                   !e.mPlayerData.mSpecialPower_IsActive,
                                   speedMult,
									cGameSettings.COMBAT_PROJECTILELIFESPAN,
                                   1f,
                                   sizeMult);

        // If the resolved item is null, which can happen when the special power item is null, no
        // sound plays and a plain cooldown reset is used.
        if(itemToSpawn != null)
        {
            cAudioSFX.play(itemToSpawn.mAudioCollection.mUse);
            e.combat_Cooldown_Reset_FromItemData(itemToSpawn);
        }
        else
        {
            e.combat_Cooldown_Reset();
        }
        return true;
    }


    /// <summary>
    /// No cooldown check is done here, unlike the player path. The caller decides when an enemy may
    /// fire, and the cooldown is reset after each shot.
    /// </summary>
    public static bool enemy_RequestProjectile(cEntity e, cItemData projectileItemDataIn, Vector2 directionIn, float speedMultIn = 1f, float lifespanIn = cGameSettings.COMBAT_PROJECTILELIFESPAN)
    {
        if (e.isOK() == false)
        {
            return false;
        }

        cProjectile projectile = cProjectile.container_SpawnNew();
        projectile.initFromNewData(projectileItemDataIn,
                                    e.mMapPosition,
									directionIn,
                                    e,
                                    null,
									true,
                                    speedMultIn,
									lifespanIn);

        if (projectileItemDataIn != null)
        {
            // Enemy shots are attenuated by distance from the camera.
            cAudioSFX.playFromDistance(projectileItemDataIn.mAudioCollection.mUse, e.mMapPosition);
        }
        e.combat_Cooldown_Reset();
        return true;
    }


    /// <summary>
    /// Map object shots are spawned at a given position with no source entity and an extra forward
    /// offset. This method always returns true.
    /// </summary>
    public static bool mapObject_RequestProjectile(cMapObject mo, cItemData projectileItemDataIn, cMapPosition atPositionIn, Vector2 directionIn, float speedMultIn = 1f, float lifespanIn = cGameSettings.COMBAT_PROJECTILELIFESPAN, float projectForwardsBy = cGameSettings.COMBAT_MAPOBJECT_PROJECTILE_PROJECTFORWARDSDEFAULT)
    {
        // A missing item falls back to the map object default projectile.
        if (projectileItemDataIn == null)
        {
            projectileItemDataIn = DBItem.mDefaultCombatProjectile_MapObject;
        }


        cProjectile projectile = cProjectile.container_SpawnNew();
        projectile.initFromNewData(projectileItemDataIn,
                                    atPositionIn,
                                    directionIn,
                                    null,
                                    mo,
                                    true,
                                    speedMultIn,
                                    lifespanIn,
                                    1f,
                                    1f,
                                    projectForwardsBy);

        // After the fallback above, this check fails only if the default itself is null.
        if (projectileItemDataIn != null)
        {
            cAudioSFX.playFromDistance(projectileItemDataIn.mAudioCollection.mUse, mo.mMapPosition);
        }
        
        return true;
    }

    /// <summary>
    /// Team rules: projectiles from map objects, or with no source entity, only hurt entities with
    /// player data. Projectiles with a source entity skip friendly targets and then only hurt
    /// entities with no player data.
    /// </summary>
    public static bool processHitEntity(cProjectile p, cEntity e)
    {
        //Invalid combat
        if (e == null)
        {
            return false;
        }



        if (p.mSourcedFromMapObject == true)
        {
            if (e.mPlayerData == null)
            {
                return false;
            }
        }
        else
        {
            if (p.mSourceEntity_PlayerOnly == null)
            {
                if (e.mPlayerData == null)
                {
                    return false;
                }
            }
            else
            {
                //Check for Different Teams, If Gameplay Friendly, Stop the hit outright, don't process stats
                if (p.mSourceEntity_PlayerOnly.isFriendlyWith(e))
                {
                    return false;
                }
                else
                {
                    if (e.mPlayerData != null)
                    {
                        return false;
                    }
                }
            }
        }

        if (e.isOK() == false)
        {
            return false;
        }


        // Immortal targets are skipped before any damage is calculated.
        if (e.isImmortal() == true)
        {
            return false;
        }


        float expToGive = 0f;
        // Damage is applied as a negative HP change. expToGive is filled by reference during that
        // call.
        cGameChanger.modifyHP(e, -cFormulaManager.mInstance.calcDamageFromProjectile(p, e), ref expToGive, p.mSourceEntity_PlayerOnly, true);

        if(p.mSourceEntity_PlayerOnly != null)
        {
            if(p.mSourceEntity_PlayerOnly.mPlayerData != null)
            {
                if (p.mSourceItemData != null)
                {
                    // The experience sign is flipped back. If expToGive comes back as -10, the
                    // weapon's skill gains 10 times the combat gain multiplier.
                    cGameChanger.skill_GiveExp(p.mSourceEntity_PlayerOnly, p.mSourceItemData.mSkillData, -expToGive * cGameSettings.SKILL_GAINMULT_FROMCOMBAT);
                }

                // Every counted hit by a player gives back a random 3 to 8 MP, scaled by the
                // special power gain setting.
                cGameChanger.modifyMP(p.mSourceEntity_PlayerOnly, cUtil.randomFloat(3f, 8f) * cGameSettings.PLAYER_SPECIALPOWER_GAINMULT);

                //Target Change
                if (e.mIsDead == false)
                {
                    if (e.mAI_CombatTarget == null)//give attacker this enemy as first target
                    {
                        e.mAI_CombatTarget = p.mSourceEntity_PlayerOnly;
                    }
                    else
                    {
                        // An enemy that already has a target switches to this attacker only by
                        // chance.
                        if (cUtil.checkChance(cGameSettings.COMBAT_ENEMYCHANCETOCHANGECOMBATTARGETONHITIFALREADYHASTARGET) == true)
                        {
                            e.mAI_CombatTarget = p.mSourceEntity_PlayerOnly;
                        }
                    }
                }
            }
        }
		
		// Tells the caller whether to remove the projectile after this hit.
		return p.mDestoryOnEnemyHit;

    }



}
