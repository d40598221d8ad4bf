/*
 * Runs the shared per-entity AI step, then hands over to an optional subclass instance in
 * mInstance for game-specific behaviour. Entities outside camera scope are deactivated, dead or
 * falling ones are skipped, and an automove extension advances before the handoff.
 */
using UnityEngine;

public class cAIManager
{
    public const int AITYPE_INACTIVE = 0;
    public const int AITYPE_ENEMY_GENERIC = 100, AITYPE_ENEMY_RANGED = 101;
    public const int AITYPE_ENEMY_BOSS_GENERIC = 200;
    public const int AITYPE_NPC_GENERIC = 300, AITYPE_NPC_SHOP = 301;

    public static cAIManager mInstance = null;
    public static cMapPosition mWorkingPosition = new cMapPosition(0f, 0f, 0);

    public cAIManager()
    {

    }

    public static bool processAI(cEntity e, int aiTypeIn)
    {
        if (!e.mMapPosition.isInCameraScope())
        {
            // Only this case returns false; every other path returns true or the subclass result.
            e.setActive(false);
            return false;
        }
        if (e.mIsDead)
        {
            return true;
        }
        if (e.mIsFalling)
        {
            return true;
        }
        // Perform Movement Extension code.
        if (e.mExtension_Automove != null)
        {
            if (!e.mExtension_Automove.movement_Update(e.transform.position))
            {
                e.automove_Delete();
            }
        }
            // Handoff to game specific.
        if (cAIManager.mInstance != null)
        {
            return cAIManager.mInstance.processAI_GameSpecific(e, aiTypeIn);
        }

        return true;
    }

    public virtual bool processAI_GameSpecific(cEntity e, int aiTypeIn)
    {
        return true;
    }
}
