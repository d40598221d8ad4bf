/*
 * Holds a player's stats, equipment, skills, cooldowns and respawn immunity alongside the entity
 * it belongs to. The constructor sizes its arrays from the skill and item databases, so those must
 * be loaded first, and links the entity's Interaction child. recalcAsPlayer picks the combat skill
 * from the weapon slot and swaps entity data to match. It then sums equipment buffs before asking
 * the formula manager for HP and experience targets. update ticks cooldowns and immunity each
 * frame.
 */
using UnityEngine;

public class cPlayerData
{
    public cEntity mLinkedEntity;
    public float mStatMP = cGameSettings.PLAYER_MP_BASETMP;
    public float mStatTMP = cGameSettings.PLAYER_MP_BASETMP;
    public float mStatSP = cGameSettings.PLAYER_SP_BASETSP;
    public float mStatTSP = cGameSettings.PLAYER_SP_BASETSP;
    public cMapPosition mSpawnPosition = new cMapPosition(0, 0);
    public cMapPosition mLastKnownSafePosition = new cMapPosition(0, 0);
    public cMapPosition mAutoMovePosition_StoredForBackup;

    public float mEXPTNL = 1;
    public bool mSpecialPower_IsActive;
    public cItemData mSpecialPower_ResolvedItemDataToUse;

    public int mLevel;
    public float mEXP;
    public cHotbar mHotbarMain = new cHotbar(cGameSettings.GUI_HOTBAR_TOTALSLOTS_MAIN);
    public cEquipSlot[] mEquipSlot;

    public float mEquipBuffTotal_Attack;
    public float mEquipBuffTotal_Defence;
    public float mEquipBuffTotal_MovementSpeed = 1;
    public float mEquipBuffTotal_HPMult = 1;

    public cSkill[] mSkill;
    public cSkill mSkill_CurrentCombatSkill;

    /// <summary>
    /// Lets cooldown_Update skip all work when no timer is running.
    /// </summary>
    public bool mCooldown_IsActive;
    /// <summary>
    /// Exclusive upper bound on indices that have had a cooldown set; nothing shown lowers it.
    /// </summary>
    public int mCooldown_HighestActiveCooldownFound;
    /// <summary>
    /// One timer per item database entry, indexed by item data index; 0 or less means ready.
    /// </summary>
    public float[] mCooldown_TimeLeft;

    public float mImmortalAfterRespawn;
    public cInteractionManager mInteractionManager;

    #region MISC
    public cPlayerData(cEntity eIn)
    {
        mLinkedEntity = eIn;
        // Overrides the field initializer, so MP starts empty while its total stays at the base
        // value.
        mStatMP = 0;

        mEquipSlot = new cEquipSlot[cGameSettings.EQUIP_MAXSLOTS];
        for (int t = 0; t < mEquipSlot.Length; t++) { mEquipSlot[t] = new cEquipSlot(t); }

        mSkill = new cSkill[DBSkill.mData.Length];
        for (int t = 0; t < mSkill.Length; t++) { mSkill[t] = new cSkill(DBSkill.mData[t]); }

        mCooldown_TimeLeft = new float[DBItem.mTotal];


        // Needs a child object named Interaction that holds a cInteractionManager.
        mInteractionManager = eIn.transform.Find("Interaction").GetComponent<cInteractionManager>();
        mInteractionManager.mBelongToEntity = eIn;
    }
    #endregion

    #region EQUIP
    public bool equip_GetIsEquipped(cItemData itemDataIn)
    {
        for (int t = 0; t < mEquipSlot.Length; t++)
        {
            if (mEquipSlot[t].mItem == null) { continue; }
            if (mEquipSlot[t].mItem.mItemData == itemDataIn) { return true; }
        }
        return false;
    }

    public void equip_ResetToEmpty_ForLoading()
    {
        for (int t = 0; t < mEquipSlot.Length; t++) { mEquipSlot[t].reset(); }
    }
    #endregion

    #region RECALCS
    public void recalcAsPlayer()
    {
        // The weapon slot decides the combat skill; with it empty the database default combat skill
        // is used.
        if (mEquipSlot[cGameSettings.EQUIP_SLOT_WEAPON].mItem != null) { mSkill_CurrentCombatSkill = mSkill[mEquipSlot[cGameSettings.EQUIP_SLOT_WEAPON].mItem.mItemData.mSkillData.mIndexInDatabase]; }
        else { mSkill_CurrentCombatSkill = mSkill[DBSkill.mDefaultCombatSkill.mIndexInDatabase]; }
        // Entity data follows the current combat skill, so changing weapons can change the
        // entity's template.
        mLinkedEntity.mEntityData = cGameSpecificFunctions.weaponChangesClass_ResolveEntityDataFromCurrentCombatSkill(mSkill_CurrentCombatSkill);
        mSpecialPower_ResolvedItemDataToUse = cGameSpecificFunctions.skillDeterminesSpecialWeapon_ResolveSpecialWeaponItemDataFromCurrentCombatSkill(mSkill_CurrentCombatSkill);

        // Totals restart on each recalc: additive stats from 0, movement speed and HP multiplier
        // from 1, so two movement buffs of 0.1 give 1.2.
        mEquipBuffTotal_Attack = 0;
        mEquipBuffTotal_Defence = 0;
        mEquipBuffTotal_MovementSpeed = 1;
        mEquipBuffTotal_HPMult = 1;
        for (int i = 0; i < cGameSettings.EQUIP_MAXSLOTS; i++)
        {
            // Empty slots and items without data add nothing.
            if (mEquipSlot[i].mItem == null || mEquipSlot[i].mItem.mItemData == null) { continue; }
            //Check the buffs of the item itself
            int subC = mEquipSlot[i].mItem.mItemData.mBuffTotal;
            for (int j = 0; j < subC; ++j) { recalcAsPlayer_CalcFromBuff(mEquipSlot[i].mItem.mItemData.mBuff[j]); }
            //Check the unique buffs of this item instance
            if (mEquipSlot[i].mItem.mUnique_Buffs != null)
            {
                // Per-instance unique buffs are added on top of the item data's own buffs.
                subC = mEquipSlot[i].mItem.mUnique_Buffs.Length;
                for (int j = 0; j < subC; ++j) { recalcAsPlayer_CalcFromBuff(mEquipSlot[i].mItem.mUnique_Buffs[j]); }
            }
        } //for each equip slot

        // Formulas run after the combat skill and buff totals are set.
        cFormulaManager.mInstance.calcTHP_Player(mLinkedEntity);
        mEXPTNL = cFormulaManager.mInstance.calcEXPTNL(this);
        for (int i = 0; i < mSkill.Length; i++) { mSkill[i].mEXPTNL = cFormulaManager.mInstance.calcSkillEXPTNL(this, mSkill[i]); }
    }

    private void recalcAsPlayer_CalcFromBuff(cBuff buffIn)
    {
        // Null buffs and types outside the four handled are ignored.
        if (buffIn == null) { return; }
        switch (buffIn.mType)
        {
            case cBuff.TYPE_ATTACK:
                mEquipBuffTotal_Attack += buffIn.mAmount;
                break;
            case cBuff.TYPE_DEFENCE:
                mEquipBuffTotal_Defence += buffIn.mAmount;
                break;
            case cBuff.TYPE_MOVEMENT:
                mEquipBuffTotal_MovementSpeed += buffIn.mAmount;
                break;

            case cBuff.TYPE_HPMULT:
                mEquipBuffTotal_HPMult += buffIn.mAmount;
                break;


        } //switch              
    }
    #endregion

    #region SKILL

    public void skill_ResetToEmpty_ForLoading()
    {
        for (int t = 0; t < mSkill.Length; t++) { mSkill[t].reset(); }
    }
    #endregion

    #region COOLDOWN
    public bool cooldown_IsReady(int itemDataIndexIn)
    {
        // Exactly 0 counts as ready.
        return mCooldown_TimeLeft[itemDataIndexIn] <= 0;
    }

    public void cooldown_Set(int itemDataIndexIn, float cooldownMSIn)
    {
        mCooldown_TimeLeft[itemDataIndexIn] = cooldownMSIn;
        mCooldown_IsActive = true;
        // Setting index 4 raises the bound to 5, so updates scan 0 through 4.
        if (itemDataIndexIn >= mCooldown_HighestActiveCooldownFound) { mCooldown_HighestActiveCooldownFound = itemDataIndexIn + 1; }
    }

    public void cooldown_Update(float deltaIn)
    {
        if (mCooldown_IsActive == false) { return; }
        bool anyLeft = false;
        // Running timers are decremented. With 0.1 left and a 0.2 delta, the timer reaches -0.1 on
        // this pass; the next pass finds none above 0 and clears mCooldown_IsActive.
        for (int t = 0; t < mCooldown_HighestActiveCooldownFound; t++)
        {
            if (mCooldown_TimeLeft[t] <= 0) { continue; }
            mCooldown_TimeLeft[t] -= deltaIn;
            anyLeft = true;
        }
        mCooldown_IsActive = anyLeft;
    }
    #endregion

    #region UPDATE
    public void update(float deltaIn)
    {
        cooldown_Update(deltaIn);
        // Immunity counts down until it reaches 0 or below.
        if (mImmortalAfterRespawn > 0) { mImmortalAfterRespawn -= deltaIn; }
    }
    #endregion
}
