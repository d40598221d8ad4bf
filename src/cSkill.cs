/*
 * Tracks one skill's level, experience and experience-to-next-level; reset restores 0, 0 and 50.
 */
using UnityEngine;

public class cSkill
{
    public cSkillData mSkillData;
    public int mLevel;
    public float mEXP;
    public float mEXPTNL = 50.0f;

    public cSkill(cSkillData skillDataIn)
    {
        mSkillData = skillDataIn;
    }

    public void reset()
    {
        mLevel = 0;
        mEXP = 0.0f;
        mEXPTNL = 50.0f;
    }
}
