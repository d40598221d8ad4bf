/// <summary>
/// Holds the game's combat, health and experience formulas as overrides of cFormulaManager. Player
/// attack comes from equipment, level and skill; enemy attack, enemy HP, player HP and experience
/// thresholds grow with the square of the level. calcDamageFromProjectile subtracts the hit
/// entity's defence from the projectile's precalculated attack and applies ±15% noise. Enemy melee
/// attack is derived from the stored projectile attack, so calcEntityDayaAttack_Enemy_Projectile
/// must run first.
/// </summary>
public class cFormulaManagerTQ : cFormulaManager
{
    public cFormulaManagerTQ()
    {
        mInstance = this;
    }

    public override float calcAttack_Projectile_Player(cEntity sourcePlayerIn, cPlayerData p, float extraMultIn)
    {
        // Equipment attack gets one extra point before scaling, so a buff total of 0 still
        // contributes extraMultIn times the equipment multiplier.
        float f = 9 + (extraMultIn * ((p.mEquipBuffTotal_Attack + 1) * cGameSettings.COMBAT_PLAYER_ATTACKMULT_FROMEQUIP));

        // Level and skill each add one step before scaling, so at level 0 the attack is still
        // multiplied by 1 + FROMLEVEL.
        f = f * (1 + (p.mLevel + 1) * cGameSettings.COMBAT_PLAYER_ATTACKMULT_FROMLEVEL);
        f = f * (1 + (p.mSkill_CurrentCombatSkill.mLevel + 1) * cGameSettings.COMBAT_PLAYER_ATTACKMULT_FROMSKILL);

        return f * cGameSettings.COMBAT_PLAYER_ATTACKMULT_OVERALL + cGameSettings.COMBAT_PLAYER_ATTACK_BASE;
    }

    public override float calcAttack_Projectile_Enemy(cEntity sourceEnemyIn)
    {
        return sourceEnemyIn.mEntityData.mAttackProjectile;
    }

    public override float calcAttack_Melee_Enemy(cEntity sourceEnemyIn)
    {
        return sourceEnemyIn.mEntityData.mAttackMelee;
    }

    public override float calcDamageFromProjectile(cProjectile p, cEntity hitEntityIn)
    {

        // Projectiles from map objects ignore attack and defence and deal a fixed fraction of the
        // target's max HP.
        if (p.mSourcedFromMapObject) return hitEntityIn.mStatTHP * cGameSettings.MAPOBJECT_COMBAT_PROJECTILEATTACK_THPPERCENT;

        float f = p.mPrecalculatedAttack;

        if (hitEntityIn.mPlayerData != null)
        {
            f = f - (hitEntityIn.mPlayerData.mEquipBuffTotal_Defence * cGameSettings.COMBAT_PLAYER_DEFENCE_MULT);
        }
        else
        {
            f = f - (hitEntityIn.mEntityData.mDefence * cGameSettings.COMBAT_ENEMY_DEFENCE_MULT);
        }

        // The int cast truncates after the ±15% roll, so 20 × 1.07 = 21.4 becomes 21.
        f = (int)(f * cUtil.randomFloat(0.85f, 1.15f));

        // A hit that defence cancels still deals 0 or 1 at even odds, so damage is never negative.
        if (f <= 0.0f)
        {
            f = cUtil.randomBool() ? 0 : 1;
        }



        return f;
    }

    public override void calcTHP_Player(cEntity e)
    {
        e.mStatTHP = (cGameSettings.PLAYER_HP_THP_BASE + e.mPlayerData.mLevel * e.mPlayerData.mLevel * cGameSettings.PLAYER_HP_THP_MULT) * e.mPlayerData.mEquipBuffTotal_HPMult;

        // Clamps current HP down if the new maximum is lower.
        if (e.mStatHP > e.mStatTHP) { e.mStatHP = e.mStatTHP; }
    }

    public override int calcTHP_Enemy(cEntityData entityData)
    {
        float f = cGameSettings.ENTITY_ENEMY_THP_BASE + entityData.mLevel * entityData.mLevel * cGameSettings.ENTITY_ENEMY_THP_MULT;

        // Bosses get 8.5 times the HP. At level 10: (50 + 800) * 8.5 = 7225.
        if (entityData.mAIType == cAIManager.AITYPE_ENEMY_BOSS_GENERIC)
        {
            f = f * cGameSettings.ENTITY_ENEMY_THP_MULT_BOSS;
        }

        return (int)f;
    }

    public override float calcEXPTNL(cPlayerData pIn)
    {
        float cEXPTNL = 50.0f + (pIn.mLevel * pIn.mLevel * cGameSettings.PLAYER_LEVEL_EXPTNL_BASE);
        cEXPTNL = cEXPTNL * cGameSettings.PLAYER_LEVEL_EXPTNL_MULT;

        return cEXPTNL;
    }
    public override float calcSkillEXPTNL(cPlayerData pIn, cSkill skillIn)
    {
        float cEXPTNL = 1f + (skillIn.mLevel * skillIn.mLevel * cGameSettings.PLAYER_SKILL_EXPTNL_BASE);
        cEXPTNL = cEXPTNL * cGameSettings.PLAYER_SKILL_EXPTNL_MULT;

        return cEXPTNL;
    }


    public override float calcEntityDayaAttack_Enemy_Projectile(cEntityData entityDataIn)
    {
        return cGameSettings.COMBAT_ENEMY_ATTACKBASE + (entityDataIn.mLevel * entityDataIn.mLevel * cGameSettings.COMBAT_ENEMY_ATTACKMULT_PROJECTILE);
    }

    public override float calcEntityDayaAttack_Enemy_Melee_ENSURECALCPROJECTILEFIRST(cEntityData entityDataIn)
    {
        return entityDataIn.mAttackProjectile * cGameSettings.COMBAT_ENEMY_ATTACKMULT_MELEE;
    }

    public override int calcEXPFromDeadEntity(cEntity deadEntityIn, cEntity killerEntityIn)
    {
        float f = 0;
        // Gives 25 per enemy level before the multiplier, then truncates. A level 4 kill gives 100
        // times the multiplier.
        f = (deadEntityIn.mEntityData.mLevel * 25f) * cGameSettings.PLAYER_LEVEL_EXP_FROMDEADENEMY_MULT;

        return (int)f;
    }
}
