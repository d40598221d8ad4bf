public class cFormulaManagerTQ : cFormulaManager
{
    public cFormulaManagerTQ()
    {
        mInstance = this;
    }

    /// <summary>
    /// Level is the main scaler. At level 0 with skill 0, equip 0 and extraMult 1: f = 9.5, then
    /// *1.3 = 12.35, *1.004 ≈ 12.4, and the result is ≈ 19.05.
    /// </summary>
    public override float calcAttack_Projectile_Player(cEntity sourcePlayerIn, cPlayerData p, float extraMultIn)
    {
        float f = 9 + (extraMultIn * ((p.mEquipBuffTotal_Attack + 1) * 0.50f));

        f = f * (1 + (p.mLevel + 1) * 0.30f);
        f = f * (1 + (p.mSkill_CurrentCombatSkill.mLevel + 1) * 0.004f);

        return f * 0.73f + 10.0f;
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

        // Map-object projectiles ignore defence and deal 18% of the victim's max HP.
        if (p.mSourcedFromMapObject) return hitEntityIn.mStatTHP * 0.18f;

        float f = p.mPrecalculatedAttack;

        if (hitEntityIn.mPlayerData != null)
        {
            f = f - (hitEntityIn.mPlayerData.mEquipBuffTotal_Defence * 0.4f);
        }
        else
        {
            f = f - (hitEntityIn.mEntityData.mDefence * 0.2f);
        }

        // Truncated to a whole number after ±15% variance; damage of 0 or less becomes 0 or 1 at
        // random.
        f = (int)(f * cUtil.randomFloat(0.85f, 1.15f));

        if (f <= 0.0f)
        {
            f = cUtil.randomBool() ? 0 : 1;
        }



        return f;
    }

    public override void calcTHP_Player(cEntity e)
    {
        // Current HP is clamped, so lowering max HP, for example by unequipping, can never leave
        // HP above max.
        e.mStatTHP = (100.0f + e.mPlayerData.mLevel * e.mPlayerData.mLevel * 3.4f) * e.mPlayerData.mEquipBuffTotal_HPMult;

        if (e.mStatHP > e.mStatTHP) { e.mStatHP = e.mStatTHP; }
    }

    public override int calcTHP_Enemy(cEntityData entityData)
    {
        float f = 50.0f + entityData.mLevel * entityData.mLevel * 8f;

        // AI type 200 entities get 8.5 times the HP. At level 10: (50 + 800) * 8.5 = 7225.
        if (entityData.mAIType == 200)
        {
            f = f * 8.5f;
        }

        return (int)f;
    }

    /// <summary>
    /// Level 3 needs 50 + 9 * 50 = 500 experience.
    /// </summary>
    public override float calcEXPTNL(cPlayerData pIn)
    {
        float cEXPTNL = 50.0f + (pIn.mLevel * pIn.mLevel * 50.0f);
        cEXPTNL = cEXPTNL * 1f;

        return cEXPTNL;
    }
    public override float calcSkillEXPTNL(cPlayerData pIn, cSkill skillIn)
    {
        float cEXPTNL = 1f + (skillIn.mLevel * skillIn.mLevel * 50f);
        cEXPTNL = cEXPTNL * 1f;

        return cEXPTNL;
    }


    public override float calcEntityDayaAttack_Enemy_Projectile(cEntityData entityDataIn)
    {
        return 25.0f + (entityDataIn.mLevel * entityDataIn.mLevel * 0.055f);
    }

    /// <summary>
    /// Reads mAttackProjectile, so the projectile attack must be computed first.
    /// </summary>
    public override float calcEntityDayaAttack_Enemy_Melee_ENSURECALCPROJECTILEFIRST(cEntityData entityDataIn)
    {
        return entityDataIn.mAttackProjectile * 0.6f;
    }

    public override int calcEXPFromDeadEntity(cEntity deadEntityIn, cEntity killerEntityIn)
    {
        float f = 0;
        f = (deadEntityIn.mEntityData.mLevel * 25f) * 1f;

        return (int)f;
    }
}
