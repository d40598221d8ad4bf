/*
 * Runs the options window. fullyInit builds plain buttons, toggles and two volume sliders from
 * named child transforms, then wires joypad navigation between them. sync copies the static
 * cGameSettings values onto those controls. In button_HandleClick, a toggle flips its setting and
 * calls sync so the control shows the new value, while the other buttons close the window and save
 * the config, then save the game, refresh the thumbpads or open a yes/no prompt. The window keeps
 * no copy of the settings, so sync can run again at any time.
 */
using UnityEngine;
using UnityEngine.UI;

public class cWindow_Options : cWindow
{
    private cGUIButton mButton_ExitGame;
    private cGUIButton mButton_Submit;
    private cGUIButton mButton_Save;
    private cGUIButton mButton_DeathSpawn;

    private cGUIButton_Toggle mButton_Toggle_CameraShake;
    private cGUIButton_Toggle mButton_Toggle_InverseCombat;
    private cGUIButton_Toggle mButton_Toggle_MovementSpeed;
    private cGUIButton_Toggle mButton_Toggle_FloatingSticks;
    private cGUIButton_Toggle mButton_Toggle_BatterySaver;

    private cGUIButton_Slider mButton_Slider_Music;
    private cGUIButton_Slider mButton_Slider_SFX;

    public static cWindow_Options mSpecificClassInstance = null;

    /// <summary>
    /// Registers the singleton, starts the window hidden and marks it critical. The controls are
    /// built later in fullyInit, not here.
    /// </summary>
    void Awake()
    {
        mSpecificClassInstance = this;
        gameObject.SetActive(false);
        mWindowType = WINDOWTYPE_CRITICAL;
    }

    public override void fullyInit()
    {
        // The guard makes repeat calls, such as the one from sync, do nothing after the first.
        if (mHasFullyInit) { return; }
        mHasFullyInit = true;

        windowPosition_Set();

        backdrop_Create(transform.Find("backdrop"), null);

        mButton_ExitGame    = button_CreateFromUIImageTransform(transform.Find("buttonExitGame"), null);
        mButton_ExitGame.setActive(!cUtil.isIOS());

        mButton_Submit      = button_CreateFromUIImageTransform(transform.Find("buttonSubmit") , null);
        mButton_Save        = button_CreateFromUIImageTransform(transform.Find("buttonSave")   , null);
        mButton_DeathSpawn  = button_CreateFromUIImageTransform(transform.Find("buttonDeathSpawn"), null);

        mButton_Toggle_CameraShake      = button_CreateFromUIImageTransform_AsToggle(transform.Find("buttonToggle_ScreenShake"), null);
        mButton_Toggle_InverseCombat    = button_CreateFromUIImageTransform_AsToggle(transform.Find("buttonToggle_InvertCombat"), null);
        mButton_Toggle_FloatingSticks   = button_CreateFromUIImageTransform_AsToggle(transform.Find("buttonToggle_FloatingThumbsticks"), null);
        mButton_Toggle_BatterySaver     = button_CreateFromUIImageTransform_AsToggle(transform.Find("buttonToggle_BatterySaver"), null);

        UnityEngine.Transform lTrans;

        lTrans = transform.Find("buttonToggle_MoveSpeed");
        // The movement speed toggle is the only toggle built with the anim transforms found under
        // its left and right children.
        mButton_Toggle_MovementSpeed    = button_CreateFromUIImageTransform_AsToggle(lTrans, null, lTrans.Find("left").Find("anim"), lTrans.Find("right").Find("anim"));

        mButton_Slider_Music = button_CreateFromUIImageTransform_AsSlider(transform.Find("buttonSlider_Music"), cGUIButton_Slider.LINKEDVALUETPYE_MUSICVOL);
        mButton_Slider_SFX   = button_CreateFromUIImageTransform_AsSlider(transform.Find("buttonSlider_SFX")  , cGUIButton_Slider.LINKEDVALUETPYE_SFXVOL);

        // The floating thumbsticks toggle is visible only when touch replaces the mouse, and the
        // battery saver toggle only on mobile.
        mButton_Toggle_FloatingSticks.setActive(cGameSettings.INPUT_TOUCH_USETOUCHINSTEADOFMOUSE);

        mButton_Toggle_BatterySaver.setActive(cUtil.isMobile());

        // The mapping must run after every control above exists, because it links them by
        // reference.
        joypad_SetupMapping();
    }

    public override void onActivated()
    {
        // Every time the window opens, the controls are refreshed from the current settings.
        sync();
    }

    public override void onDeactivated()
    {
    }

    public override cGUIButton joypad_GetDefaultButtonFromJoypadComeIntoScope()
    {
        return mButton_Save;
    }
    private void joypad_SetupMapping()
    {
        joypad_CreateExtension();

        // Save and DeathSpawn point left and right at each other to form the top row, and down
        // from either goes to the first toggle.
        mButton_Save.joypad_CreateExtension().setU(mButton_Submit).setD(mButton_Toggle_CameraShake).setL(mButton_DeathSpawn).setR(mButton_DeathSpawn);

        mButton_Toggle_CameraShake.joypad_CreateExtension().setU(mButton_Save).setD(mButton_Toggle_InverseCombat);
        mButton_Toggle_InverseCombat.joypad_CreateExtension().setU(mButton_Toggle_CameraShake).setD(mButton_Toggle_MovementSpeed);

        // Where setD or setU get two targets, the second is the fallback when the first is
        // hidden, for example when floating sticks or battery saver are inactive off mobile.
        mButton_Toggle_MovementSpeed.joypad_CreateExtension().setU(mButton_Toggle_InverseCombat).setD(mButton_Toggle_FloatingSticks, mButton_Slider_SFX);
        mButton_Toggle_FloatingSticks.joypad_CreateExtension().setU(mButton_Toggle_MovementSpeed).setD(mButton_Toggle_BatterySaver);
        mButton_Toggle_BatterySaver.joypad_CreateExtension().setU(mButton_Toggle_FloatingSticks).setD(mButton_Slider_SFX);

        mButton_DeathSpawn.joypad_CreateExtension().setU(mButton_Save).setD(mButton_Toggle_CameraShake).setL(mButton_Save).setR(mButton_Save);

        // Up from either slider prefers battery saver and falls back to movement speed, skipping
        // floating sticks as well. Left and right swap between the two sliders.
        mButton_Slider_Music.joypad_CreateExtension().setU(mButton_Toggle_BatterySaver, mButton_Toggle_MovementSpeed).setD(mButton_Submit).setL(mButton_Slider_SFX).setR(mButton_Slider_SFX);
        mButton_Slider_SFX  .joypad_CreateExtension().setU(mButton_Toggle_BatterySaver, mButton_Toggle_MovementSpeed).setD(mButton_Submit).setL(mButton_Slider_Music).setR(mButton_Slider_Music);

        // Submit and ExitGame form the bottom row, and down from both wraps to Save at the top.
        mButton_Submit.joypad_CreateExtension().setU(mButton_Slider_SFX).setD(mButton_Save).setL(mButton_ExitGame);
        mButton_ExitGame.joypad_CreateExtension().setU(mButton_Slider_Music).setD(mButton_Save).setL(mButton_Submit).setR(mButton_Submit);
    }

    public void sync()
    {
        // Does nothing while hidden, and onActivated calls sync again, so the controls catch up
        // when shown. fullyInit then makes sure the buttons exist before they are set.
        if (!mIsActive) { return; }
        fullyInit();

        mButton_Toggle_CameraShake.set_RightIsTrue(cGameSettings.CAMERA_SHAKE_ENABLED);
        mButton_Toggle_InverseCombat.set_RightIsTrue(cGameSettings.COMBAT_INVERTAIM);
        // The speed toggle shows "left" for any multiplier below the maximum, matching the two
        // values the click handler switches between.
        mButton_Toggle_MovementSpeed.set_LeftIsTrue(cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT < cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT_MAX);
        mButton_Toggle_FloatingSticks.set_RightIsTrue(cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS);

        mButton_Toggle_BatterySaver.set_RightIsTrue(cGameSettings.RULE_BATTERYSAVER_ENABLED_MOBILEONLY);

        // Sliders receive the raw multipliers, which the joypad path below keeps between 0 and 1
        // after each step.
        mButton_Slider_Music.setValue(cGameSettings.AUDIO_VOLUMEMULT_MUSIC);
        mButton_Slider_SFX.setValue(cGameSettings.AUDIO_VOLUMEMULT_SFX);
    }

    //for backbuttons
    public override void button_HandleCancelOrBackRequest(cClickInfo clickInfoIn)
    {
        // Back or cancel only hides the window. Unlike the buttons it does not call saveConfig,
        // but toggles have already changed the live settings.
        setActive(false);
        sfx_PlayGenericBack();
    }

    //Action with the connected player
    public override bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        // The window closes and the config is saved before the prompt, so settings are kept
        // whatever the answer. The exit action goes to the yes/no window together with the
        // leave-game text and this button's sprite.
        if (bIn == mButton_ExitGame)
        {
            sfx_PlayGenericBack();
            setActive(false);
            cConfigManager.saveConfig();

            mLinkedPlayer.mWindow_Message.request_YESNO(clickInfoIn.mSourcePlayer, cGameSettings.LANGUAGE_GUI_MESSAGE_LEAVEGAME, bIn.mImage.sprite, new cAction(cActionManager.ACTION_SYSTEMBUTTON_EXITGAME), null);

            return true;
        }
        else if (bIn == mButton_Submit)
        {
            sfx_PlayGenericClick();
            setActive(false);
            cConfigManager.saveConfig();

            // The outer rings are repositioned only when a thumbpad window instance has registered
            // itself.
            if (cWindow_Thumbpads.mSpecificClassInstance != null)
            {
                cWindow_Thumbpads.mSpecificClassInstance.setOuterRingPositions();
            }

            return true;
        }
        else if (bIn == mButton_Save)
        {
            sfx_PlayGenericClick();
            setActive(false);
            cConfigManager.saveConfig();
            // Unlike Submit, Save also writes the current game after the config.
            cGameSaveManager.saveCurrentGame(true);
            return true;
        }
        else if (bIn == mButton_DeathSpawn)
        {
            sfx_PlayGenericBack();
            setActive(false);
            cConfigManager.saveConfig();

            // Same pattern as exit: close and save the config first, then hand the force-kill
            // action to a yes/no prompt.
            mLinkedPlayer.mWindow_Message.request_YESNO(clickInfoIn.mSourcePlayer, cGameSettings.LANGUAGE_GUI_MESSAGE_FORCEKILL, bIn.mImage.sprite, new cAction(cActionManager.ACTION_SYSTEMBUTTON_FORCEKILLPLAYER), null);
            return true;
        }
        else if (bIn == mButton_Toggle_CameraShake)
        {
            sfx_PlayGenericClick();
            // Each toggle flips its static setting and calls sync so the button shows the new
            // state. The log shows the value after the flip.
            cGameSettings.CAMERA_SHAKE_ENABLED = !cGameSettings.CAMERA_SHAKE_ENABLED;
            cUtil.log("cGameSettings.CAMERA_SHAKE_ENABLED=" + cGameSettings.CAMERA_SHAKE_ENABLED);
            sync();
            return true;
        }
        else if (bIn == mButton_Toggle_InverseCombat)
        {
            sfx_PlayGenericClick();
            cGameSettings.COMBAT_INVERTAIM = !cGameSettings.COMBAT_INVERTAIM;
            sync();
            return true;
        }
        else if (bIn == mButton_Toggle_MovementSpeed)
        {
            sfx_PlayGenericClick();

            // Two-state switch: anything below the maximum becomes the maximum, otherwise it becomes
            // the minimum.
            cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT = cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT < cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT_MAX ? cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT_MAX : cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT_MIN;

            sync();
            return true;
        }
        else if (bIn == mButton_Toggle_FloatingSticks)
        {
            sfx_PlayGenericClick();
            cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS = !cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS;
            sync();
            return true;
        }
        else if (bIn == mButton_Toggle_BatterySaver)
        {
            sfx_PlayGenericClick();
            // Battery saver goes through cGameChanger instead of a direct assignment, and sync
            // then reads RULE_BATTERYSAVER_ENABLED_MOBILEONLY back.
            cGameChanger.batterSaver_Set(!cGameSettings.RULE_BATTERYSAVER_ENABLED_MOBILEONLY);
            sync();
            return true;
        }
        else if (bIn == mButton_Slider_Music)
        {
            // A joypad press steps the volume. Other input starts a slider drag through the
            // player's drag-and-drop manager.
            if (clickInfoIn.mJoypad != null)
            {
                cGameSettings.AUDIO_VOLUMEMULT_MUSIC += 0.2f;

                // Values past 1 wrap to 0, so presses cycle. From 0.3 the value goes 0.5, 0.7,
                // 0.9, then 1.1 exceeds 1 and becomes 0.
                if (cGameSettings.AUDIO_VOLUMEMULT_MUSIC > 1f) { cGameSettings.AUDIO_VOLUMEMULT_MUSIC = 0f; }

                mButton_Slider_Music.setValue(cGameSettings.AUDIO_VOLUMEMULT_MUSIC);
            }
            else
            {
                mLinkedPlayer.mDragAndDropManager.setDrag_FromSlider(clickInfoIn, bIn as cGUIButton_Slider);
            }
            return true;
        }
        else if (bIn == mButton_Slider_SFX)
        {
            if (clickInfoIn.mJoypad != null)
            {
                cGameSettings.AUDIO_VOLUMEMULT_SFX += 0.2f;

                if (cGameSettings.AUDIO_VOLUMEMULT_SFX > 1f) { cGameSettings.AUDIO_VOLUMEMULT_SFX = 0f; }

                mButton_Slider_SFX.setValue(cGameSettings.AUDIO_VOLUMEMULT_SFX);
            }
            else
            {
                mLinkedPlayer.mDragAndDropManager.setDrag_FromSlider(clickInfoIn, bIn as cGUIButton_Slider);
            }
            return true;
        }

        // False tells the caller that this window did not handle the button.
        return false;
    }
}
