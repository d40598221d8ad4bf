/*
 * Supplies game formulas for attack, damage, total HP and experience targets through virtual
 * methods with fixed defaults. DBEntity.cr and cPlayerData.recalcAsPlayer call them through the
 * static mInstance, which must be assigned before either runs. A subclass instance assigned there
 * replaces these defaults.
 */
using UnityEngine;

public class cFormulaManager
{
    public static cFormulaManager mInstance = null;

    #region METHODS
    public cFormulaManager()
    {
    }

    public virtual float calcAttack_Projectile_Player(cEntity sourcePlayerIn, cPlayerData p, float extraMultIn) { return 10; }
    public virtual float calcAttack_Projectile_Enemy(cEntity sourceEnemyIn) { return 10; }
    public virtual float calcAttack_Melee_Enemy(cEntity sourceEnemyIn) { return 10; }
    public virtual float calcDamageFromProjectile(cProjectile p, cEntity sourceEntityIn) { return 10; }

    /// <summary>
    /// Returns nothing, so any result has to be written onto the entity.
    /// </summary>
    public virtual void calcTHP_Player(cEntity eIn) { }
    public virtual int calcTHP_Enemy(cEntityData eIn) { return 100; }

    public virtual float calcEXPTNL(cPlayerData pIn) { return 100; }
    public virtual float calcSkillEXPTNL(cPlayerData pIn, cSkill skillIn) { return 100; }
    public virtual float calcEntityDayaAttack_Enemy_Projectile(cEntityData entityDataIn) { return 10; }
    public virtual float calcEntityDayaAttack_Enemy_Melee_ENSURECALCPROJECTILEFIRST(cEntityData entityDataIn) { return 10; }

    public virtual int calcEXPFromDeadEntity(cEntity deadEntityIn, cEntity killerEntityIn) { return 10; }
    #endregion
}
