using UnityEngine;
using Spine;
using Spine.Unity;
using UnityEngine.UI;

/// <summary>
/// Dialogue box driven by two Spine animations and a state value; text reveal advances only through
/// updateManual.
/// </summary>
public class cWindow_Dialogue : cWindow
{
    public static cWindow_Dialogue mSpecificClassInstance = null; //.request() points to with this

    cSpineHelper mSpineHelper_BackgroundBlur;
    cSpineHelper mSpineHelper_DialogueBox;

    Image mImage_Context;

    Text mTextDialogue;

    public const int STATE_HIDDEN = 1; //No gameobject is active + no behind background effect (still active, but never rendered)
    public const int STATE_DOINGSHOWANIMATION = 2; //Still have text characters off, doing "roll show text onto screen"
    public const int STATE_SHOWING_PLAYINGTEXT = 3; //We are rolling / streaming-in new text still
    public const int STATE_SHOWING_FINISHEDPLAYINGTEXT = 4; //Player can go to next text (return key, etc)
    public const int STATE_WAITING = 5;
    public const int STATE_DOINGHIDEANIMATION = 6; //Currently on-going "Getting rid of the whole window"

    public int mCurrentState; //See const variables above

    public string mCurrentText = string.Empty; //Current full string of text
    public float mCurrentText_StreamCounter = 0; //0 to full length of string, then we just run this 0 to "INT MAX"

    cAction mAction_OnHideComplete;

    private void Awake()
    {
        mSpecificClassInstance = this;

        gameObject.SetActive(false); //First frame should never be visible, for getting reference in init of certain windows we probably shouldn't show it yet
        mWindowType = WINDOWTYPE_PASSIVE; //Dialogue box should not be blocking movement of players (like main dialogue box) (and NPC's talking)
    }

    public override void fullyInit()
    {
        if (mHasFullyInit) { return; }
        mHasFullyInit=true;

        //Setup SPINE:
        mSpineHelper_BackgroundBlur = new cSpineHelper(transform.Find("spine_BackgroundBlur").GetComponent<SkeletonGraphic>(), anim_HandleEvent);
        mSpineHelper_DialogueBox = new cSpineHelper(transform.Find("spine_DialogueBox").GetComponent<SkeletonGraphic>(), anim_HandleEvent);
        
        //So spine blur can fit any res
        Image backgroundHelper = transform.Find("backgroundBlurHelperImage").GetComponent<Image>();
        // Widens the blur to the Unity width plus 10%, e.g. a helper sprite 100 wide on a width of
        // 1000 gives scale 11.
        float newScaleX = cUtil.mUnityW / backgroundHelper.sprite.bounds.size.x * 1.1f;
        // The helper Image is only used for measuring and is removed right after.
        Destroy(backgroundHelper);
        mSpineHelper_BackgroundBlur.mGameObject.transform.localScale = new Vector2(newScaleX, 1);

        //Other:
        windowPosition_Set();

        //Text (text playing = instant setting):
        if (transform.Find("textParent/text"))
        {
            mTextDialogue = transform.Find("textParent/text").GetComponent<Text>();
        }
        // If textParent/text is missing, mTextDialogue stays null and this line throws.
        mTextDialogue.text = string.Empty;

        joypad_SetupMapping();
    }

    //GENERIC FUNCTIONS:
    public bool isShowingText() { return (mCurrentState == STATE_SHOWING_PLAYINGTEXT || mCurrentState == STATE_SHOWING_FINISHEDPLAYINGTEXT || mCurrentState == STATE_DOINGSHOWANIMATION); }


    //Overrides:
    public override void onActivated()
    {
    }

    public override void onDeactivated()
    {
    }



    //SPINE STUFF:
    public void anim_HandleEvent(TrackEntry trackEntry, Spine.Event e)
    {


        if (e.Data.Name == "eventFinish_Show")
        {
            // The show-finished event starts text only if no hide began during the show animation.
            if (mCurrentState == STATE_DOINGSHOWANIMATION)
            {
                currentText_StartPlaying();
            }
            return;
        }
        else if (e.Data.Name == "eventFinish_Hide")
        {
            setState(STATE_HIDDEN);

            // The hide-complete action runs on every hide-finished event; request_ForceHide clears
            // it so a later hide event does not rerun it.
            cActionManager.processAction(mAction_OnHideComplete, mLinkedPlayer != null ? mLinkedPlayer.mCurrentlyControllingEntity : null, mLinkedPlayer);
            return;
        }
    }

    //TEXT + STREAMING ROLL LOGIC:
    public void currentText_Hide()
    {
        mTextDialogue.text = string.Empty; //Dont reset state - this might be the start of the dialogue if player went to next one
        mCurrentText = string.Empty;
        mCurrentText_StreamCounter = 0;
    }

    public void currentText_Set(ref string textIn)
    {
        // New text drops any pending hide-complete action, so a hide cut short by a new dialogue
        // never fires it.
        mAction_OnHideComplete = null;
        mCurrentText = textIn;
        mCurrentText_StreamCounter = 0;
        mTextDialogue.text = string.Empty;
    }

    public void currentText_StartPlaying()
    {
        mCurrentText_StreamCounter = 0;
        mTextDialogue.text = string.Empty;
        setState(STATE_SHOWING_PLAYINGTEXT);
    }

    public void currentText_ForceToEnd()
    {
        // Snaps the counter to the full length so a later update cannot show a partial string
        // again.
        mCurrentText_StreamCounter = mCurrentText.Length;
        mTextDialogue.text = mCurrentText;
        setState(STATE_SHOWING_FINISHEDPLAYINGTEXT);
    }

    public void currentText_Update()
    {
        if (mCurrentText==null) { return; }
        // The counter is fractional; it is truncated when slicing, e.g. 3.7 shows 3 characters.
        mCurrentText_StreamCounter += cGameSettings.GUI_DIALOGUEBOX_TEXTSPEED * Time.deltaTime;
        // Empty text reaches the full length at once and goes straight to the finished state.
        if (mCurrentText_StreamCounter >= mCurrentText.Length)
        {
            currentText_ForceToEnd();
        }
        else
        {
            //Display text on [0] greater than 0:
            if (mCurrentText.Length > 0)
            {
                mTextDialogue.text = mCurrentText.Substring(0, (int)mCurrentText_StreamCounter);
            }
            else
            {
                mTextDialogue.text = string.Empty;
            }
        }
    }

    public void currentText_ProcessClick()
    {
        // The first click completes the reveal and only a click in the finished state moves to the
        // next line.
        if (mCurrentState == STATE_SHOWING_PLAYINGTEXT)
        {
            currentText_ForceToEnd();
        }
        else if (mCurrentState == STATE_SHOWING_FINISHEDPLAYINGTEXT)
        {
            cDialogueManager.flow_PlayNext();
        }
    }

    //JOYPAD:
    public override cGUIButton joypad_GetDefaultButtonFromJoypadComeIntoScope() { return null; } //Don't need this - and will block all joypad access (like when "Play Next" button appears)

    private void joypad_SetupMapping()
    {
        joypad_CreateExtension();
    }

    //REQUESTS:
    public void request_ForceHide(cAction actionOnCompleteHideIn = null)
    {
        fullyInit();

        currentText_Hide();
        mSpineHelper_BackgroundBlur.play("forceHidden", false, 0, false, true, true);
        mSpineHelper_DialogueBox.play("forceHidden", false, 0, false, true, true);
        setState(STATE_HIDDEN); //Should be hard snapped hidden with the "forceHidden" call above
        mAction_OnHideComplete = null;

        // The completion action runs at once here, since no hide animation plays.
        cActionManager.processAction(actionOnCompleteHideIn, mLinkedPlayer != null ? mLinkedPlayer.mCurrentlyControllingEntity : null, mLinkedPlayer);
    }

    public void request_Hide(cAction actionOnCompleteHideIn = null)
    {
        fullyInit();

        currentText_Hide();
        mSpineHelper_BackgroundBlur.play("hide", false, 0, true, false, true);
        mSpineHelper_DialogueBox.play("hide", false, 0, true, false, true);
        setState(STATE_DOINGHIDEANIMATION);
        mAction_OnHideComplete = actionOnCompleteHideIn;
    }

    public void request_Dialogue(string textIn)
    {
        fullyInit();

        currentText_Set(ref textIn);

        // A new dialogue during a hide replays the show animation; while already showing, it only
        // restarts the text.
        if (mCurrentState == STATE_HIDDEN || mCurrentState == STATE_DOINGHIDEANIMATION)
        {
            mSpineHelper_BackgroundBlur.play("show", false, 0, true, false, true);
            mSpineHelper_DialogueBox.play("show", false, 0, true, false, true);
            setState(STATE_DOINGSHOWANIMATION);
        }
        else
        {
            //Should "reset" previous text and start playing next text
            currentText_StartPlaying();
        }
    }

    void setState(int stateIn)
    {
        mCurrentState = stateIn;
    }













    //CLICK LOGIC: - These probably don't get used much on a per-window basis, rather just player pressing jump key/clicking on dialogue window with "any click" always passed into the main dialogue manager!
    public override bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        return false;
    }

    //ACTUAL UPDATE SHOULD BE HANDLED BY cDialogueManager.WhileActive
    public void updateManual()
    {
        if (mCurrentState == STATE_SHOWING_PLAYINGTEXT)
        {
            currentText_Update();
        }
    }
}
