/*
 * Drives a full-screen Image that darkens the view for scene fades and behind open critical
 * windows. Each frame, updateManual steps two percentage changers: one eases toward the
 * critical-window alpha and the other carries the fade. Their sum, clamped to 0..1, becomes the
 * image alpha. init reads mInstance, so it must run after Awake, and it starts a fade in from full
 * black. Fade requests store completion actions that updateManual fires when the fade changer
 * settles.
 */
using UnityEngine;
using UnityEngine.UI;

public class cFadeManager : MonoBehaviour
{
    public const int STATE_NOTFADING_BUTPOTENTIALLYACTIVEFORGUI = 0;
    public const int STATE_FADE_TOBLACK = 1;
    public const int STATE_FADE_FROMBLACK = 2;

    public static int mCurrentState = STATE_NOTFADING_BUTPOTENTIALLYACTIVEFORGUI;
    public static bool mIsActive = false;

    public static cFadeManager mInstance = null;

    public static Image mImage = null;

    /// <summary>
    /// Fade progress, 0 clear to 1 black; each request resets its speed.
    /// </summary>
    public static cPercChanger mPercChanger = new cPercChanger(0, cGameSettings.GUI_FADEMANAGER_BASESPEED);
    /// <summary>
    /// Extra darkening behind critical windows, added on top of the fade.
    /// </summary>
    public static cPercChanger mPercChanger_CriticalWindow = new cPercChanger(0, cGameSettings.GUI_FADEMANAGER_CRITICALWINDOW_SPEED);
    public static Color mWorkingColor = new Color(0, 0, 0, 1);

    /// <summary>
    /// When set, a finished fade to black stays black until
    /// request_FadeFromBlack_AsssumedAlreadyBlack is called.
    /// </summary>
    public static bool mDONOTAUTOFADEFROMBLACK = false;
    public static cAction mAction_OnFadedToBlackComplete = null;
    public static cAction mAction_OnFadedFromBlackComplete = null;

    #region UNITY METHODS
    public void Awake()
    {
        mInstance = this;
    }
    #endregion

    #region METHODS
    public static void init()
    {
        mImage = mInstance.GetComponent<Image>();
        mImage.enabled = true;
        mImage.color = mWorkingColor;

        // Centres the image and scales its rect to cover the screen: a 100-unit-wide rect on a
        // 1920-pixel screen scales by 19.2 on x, then by the GUI scale factors and an extra 8%
        // margin.
        mInstance.transform.position = new Vector2(cUtil.screen_GetHalfW(), cUtil.screen_GetHalfH());
        Vector2 vec2 = new Vector2(mImage.rectTransform.rect.width, mImage.rectTransform.rect.height);
        vec2.x = cUtil.screen_GetW() / vec2.x;
        vec2.y = cUtil.screen_GetH() / vec2.y;
        mInstance.transform.localScale = vec2 * cGameSettings.GUI_SCREENSIZESCALE * 1.08f / cGameSettings.GUI_SUBSCALE;

        // Starts fully black and fades in.
        mCurrentState = STATE_FADE_FROMBLACK;
        mPercChanger.setCurrentAndTarget(1, 0);
        mIsActive = true;
    }

    /// <summary>
    /// Request to fade out to black screen. If DONOTAUTOFADEFROMBLACKIn is set and the owner does not request a "fade from black", the screen will remain black.
    /// </summary>
    /// <param name="speedMultIn"></param>
    /// <param name="action_OnFadeToBlackComplete">If not null, this will call AFTER the screen is black.</param>
    public static void request_FadeToBlack(float speedMultIn, cAction action_OnFadeToBlackComplete = null, cAction action_OnFadeFromBlackComplete = null, bool DONOTAUTOFADEFROMBLACKIn = false)
    {
        mIsActive = true;
        // Both callbacks are replaced, so a pending callback from an earlier request is dropped.
        mAction_OnFadedToBlackComplete = action_OnFadeToBlackComplete;
        mAction_OnFadedFromBlackComplete = action_OnFadeFromBlackComplete;
        mPercChanger.mSpeed = cGameSettings.GUI_FADEMANAGER_BASESPEED * speedMultIn;
        mDONOTAUTOFADEFROMBLACK = DONOTAUTOFADEFROMBLACKIn;

        mCurrentState = STATE_FADE_TOBLACK;
        // Only the target changes, so a fade already partway continues from its current level.
        mPercChanger.setTarget(1);
    }

    public static void request_FadeFromBlack_AsssumedAlreadyBlack(float speedMultIn, cAction action_OnFadeFromBlackComplete = null)
    {
        mIsActive = true;
        mAction_OnFadedToBlackComplete = null;
        mAction_OnFadedFromBlackComplete = action_OnFadeFromBlackComplete;
        mPercChanger.mSpeed = cGameSettings.GUI_FADEMANAGER_BASESPEED * speedMultIn;

        mCurrentState = STATE_FADE_FROMBLACK;
        // Jumps to full black before heading to clear, matching the assumption in the name.
        mPercChanger.setCurrent(1); mPercChanger.setTarget(0);
    }

    public static void notify_CriticalWindow_Open()
    {
        mPercChanger_CriticalWindow.setTarget(cGameSettings.GUI_FADEMANAGER_CRITICALWINDOW_ALPHA);
        mIsActive = true;
    }

    /// <summary>
    /// Updates only if mIsActive, else returns immediately. Called every frame.
    /// </summary>
    public static void updateManual()
    {
        if (!mIsActive) { return; }
        //First check for critical window
        if (mPercChanger_CriticalWindow.updateLinear(Time.deltaTime)) { }
        else if (mPercChanger_CriticalWindow.mCurrent > 0 && (!cGUIManager.mWindowContainer_AreAnyCriticalWindowsOpen)) { mPercChanger_CriticalWindow.setTarget(0); }

        // Starts the alpha from the critical-window level; that changer was just stepped and, once
        // settled with no critical windows open, sent back toward 0.
        mWorkingColor.a = mPercChanger_CriticalWindow.mCurrent;

        // A false return from updateLinear is treated as the fade having settled, and the state
        // decides what follows. The state is changed before the action runs, so an action can
        // issue a new fade request without it being overwritten.
        if (!mPercChanger.updateLinear(Time.deltaTime))
        {
            if (mCurrentState == STATE_FADE_FROMBLACK) { mCurrentState = STATE_NOTFADING_BUTPOTENTIALLYACTIVEFORGUI; cActionManager.processAction(mAction_OnFadedFromBlackComplete); }
            else if (mCurrentState == STATE_FADE_TOBLACK)
            {
                // Without the hold flag, a completed fade to black turns straight into a fade back
                // out, so the to-black action runs at peak darkness while the fade out begins.
                if (mDONOTAUTOFADEFROMBLACK) { mCurrentState = STATE_NOTFADING_BUTPOTENTIALLYACTIVEFORGUI; }
                else { mCurrentState = STATE_FADE_FROMBLACK; mPercChanger.setTarget(0); }
                cActionManager.processAction(mAction_OnFadedToBlackComplete);
            }
        }

        // Sums both layers: critical 0.5 plus fade 0.7 clamps to 1; at a total of 0 the image
        // object is switched off instead.
        mWorkingColor.a = Mathf.Clamp((mWorkingColor.a + mPercChanger.mCurrent), 0, 1);
        if (mWorkingColor.a > 0)
        {
            mImage.color = mWorkingColor;
            mImage.gameObject.SetActive(true);
        }
        else { mImage.gameObject.SetActive(false); }
    }
    #endregion
}
