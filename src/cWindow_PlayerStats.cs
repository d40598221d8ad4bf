/*
 * Shows the player's HP, MP, SP and experience bars, the level text and three system buttons.
 * fullyInit binds each bar and the level text from optional child transforms and leaves missing
 * ones null. The sync methods then update whichever of them exist from a cEntity and its player
 * data. A static method plays the special-power animation through the singleton, so callers need
 * no reference to the window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class cWindow_PlayerStats : cWindow
{
    public cGUIProgressBar mHP;
    public cGUIProgressBar mMP;
    public cGUIProgressBar mSP;
    public cGUIProgressBar mEXP;

    public Text mText_Level;

    public cGUIButton mButton_Interact;
    public cGUIButton mButton_Inventory;
    public cGUIButton mButton_Settings;

    public static cWindow_PlayerStats mSpecificClassInstance = null;

    private cUnityAnimationHelper       mUnityAnimation_SpecialPower;

    void Awake()
    {
        mSpecificClassInstance = this;
        gameObject.SetActive(false);
        mWindowType = WINDOWTYPE_PASSIVE;
    }

    public override void fullyInit()
    {
        if (mHasFullyInit) { return; }
        mHasFullyInit = true;

        windowPosition_Set();

        mButton_Interact  = button_CreateFromUIImageTransform(transform.Find("buttonInteract" ), new cAction(cActionManager.ACTION_SYSTEMBUTTON_INTERACT));
        mButton_Inventory = button_CreateFromUIImageTransform(transform.Find("buttonInventory"), new cAction(cActionManager.ACTION_SYSTEMBUTTON_INVENTORY));
        mButton_Settings  = button_CreateFromUIImageTransform(transform.Find("buttonSettings" ), new cAction(cActionManager.ACTION_SYSTEMBUTTON_SETTINGS));

        Transform lTrans;
        lTrans = transform.Find("hp");
        // Each child is optional. A missing one leaves its field null, and every sync method tests
        // the field before writing, so a layout may omit bars.
        if (lTrans) { mHP  = lTrans.GetComponent<cGUIProgressBar>(); }
        lTrans = transform.Find("mp");
        if (lTrans) { mMP  = lTrans.GetComponent<cGUIProgressBar>(); }
        lTrans = transform.Find("sp");
        if (lTrans) { mSP  = lTrans.GetComponent<cGUIProgressBar>(); }
        lTrans = transform.Find("exp");
        if (lTrans) { mEXP  = lTrans.GetComponent<cGUIProgressBar>(); }

        lTrans = transform.Find("textLevel");
        if (lTrans) { mText_Level = lTrans.GetComponent<Text>(); }

        // The special-power animator is looked up only when an MP bar exists. Without one the
        // helper stays null and animation_SetPlaySpecialPower does nothing.
        if (mMP != null)
        {
            lTrans = transform.Find("specialPower");
            if (lTrans) { mUnityAnimation_SpecialPower  = new cUnityAnimationHelper(lTrans.GetComponent<Animator>()); }
        }
    }

    public override void onActivated()
    {
        cUtil.log("Playerstats showed");
    }

    public override void onDeactivated()
    {
        cUtil.log("Playerstats hid");
    }

    /// <summary>
    /// Returns quietly if no instance has woken or the helper was never built. Otherwise it plays
    /// the on or off state.
    /// </summary>
    public static void animation_SetPlaySpecialPower(bool valIn)
    {
        cWindow_PlayerStats lWindow = cWindow_PlayerStats.mSpecificClassInstance;

        if (lWindow == null) { return; }
        if (lWindow.mUnityAnimation_SpecialPower == null) { return; }

        if (valIn)  { lWindow.mUnityAnimation_SpecialPower.play("specialPower_On"); }
        else        { lWindow.mUnityAnimation_SpecialPower.play("specialPower_Off"); }
    }

    public void syncAllToEntity(cEntity e, bool immediateBarSet = false)
    {
        // Both the entity and its player data are needed, because MP, SP, experience and level all
        // read from mPlayerData.
        if (e == null) { return; }
        if (e.mPlayerData == null) { return; }

        // immediateBarSet chooses setImmediate over set for all four bars. The level text is
        // written the same way in both cases.
        if (immediateBarSet)
        {
            if (mHP ) { mHP .setImmediate(e.mStatHP         , e.mStatTHP         ); }
            if (mMP ) { mMP .setImmediate(e.mPlayerData.mStatMP , e.mPlayerData.mStatTMP ); }
            if (mSP ) { mSP .setImmediate(e.mPlayerData.mStatSP , e.mPlayerData.mStatTSP ); }
            if (mEXP) { mEXP.setImmediate(e.mPlayerData.mEXP    , e.mPlayerData.mEXPTNL  ); }
        }
        else
        {
            if (mHP ) { mHP .set(e.mStatHP         , e.mStatTHP         ); }
            if (mMP ) { mMP .set(e.mPlayerData.mStatMP , e.mPlayerData.mStatTMP ); }
            if (mSP ) { mSP .set(e.mPlayerData.mStatSP , e.mPlayerData.mStatTSP ); }
            if (mEXP) { mEXP.set(e.mPlayerData.mEXP    , e.mPlayerData.mEXPTNL  ); }
        }

        // Concatenating with String.Empty turns the numeric level into text, so level 7 becomes
        // "7".
        if (mText_Level != null) { mText_Level.text = String.Empty+e.mPlayerData.mLevel; }
    }

    /// <summary>
    /// Each of these reads e directly, so e must be non-null, and all but syncHP also need
    /// e.mPlayerData.
    /// </summary>
    public void syncHP(cEntity e)                 { if (mHP ) { mHP .set(e.mStatHP         , e.mStatTHP         ); } }
    public void syncMP(cEntity e)                 { if (mMP ) { mMP .set(e.mPlayerData.mStatMP , e.mPlayerData.mStatTMP ); } }
    public void syncSP(cEntity e)                 { if (mSP ) { mSP .set(e.mPlayerData.mStatSP , e.mPlayerData.mStatTSP ); } }
    public void syncEXP(cEntity e)                { if (mEXP) { mEXP.set(e.mPlayerData.mEXP    , e.mPlayerData.mEXPTNL  ); } }
    public void syncLevel(cEntity e)              { if (mText_Level != null) { mText_Level.text = String.Empty+e.mPlayerData.mLevel; } }

    public override bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        // All three return true to claim the click. Interact plays no sound and the other two only
        // the click sound, while each button also carries the cAction given in fullyInit.
        if (bIn == mButton_Interact)
        {
            return true;
        }
        else if (bIn == mButton_Inventory)
        {
            sfx_PlayGenericClick();
            return true;
        }
        else if (bIn == mButton_Settings)
        {
            sfx_PlayGenericClick();
            return true;
        }

        return false;
    }
}
