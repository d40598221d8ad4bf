/*
 * Shows a passive save indicator. request_Play builds the animation helper on first use, shows the
 * window and plays the save clip. animation_FinishedAnimation tells the helper the clip ended and
 * hides the window again.
 */
using UnityEngine;

public class cWindow_SaveAnimation : cWindow
{
    public static cWindow_SaveAnimation mSpecificClassInstance = null;

    private cUnityAnimationHelper mUnityAnimationHelper;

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

        mUnityAnimationHelper = new cUnityAnimationHelper(GetComponent<Animator>());
    }

    void animation_FinishedAnimation(int eventIndexIn = 0)
    {
        mUnityAnimationHelper.handleFinished();

        setActive(false);
    }

    public void request_Play()
    {
        // fullyInit must run before play so that the helper exists.
        fullyInit();
        setActive(true);
        mUnityAnimationHelper.play("saveAnimation_Play", true);
    }

    public override void onActivated()
    {
    }

    public override void onDeactivated()
    {
    }

    //Action with the connected player
    public override bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        return false;
    }
}
