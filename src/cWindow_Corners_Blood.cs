using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Red screen-corner overlay that fades in on each request, then fades out and hides itself.
/// </summary>
public class cWindow_Corners_Blood : cWindow
{
    public static cWindow_Corners_Blood mSpecificClassInstance = null; //.request() points to with this

    public const int MAX_CORNERS = 4;
    public const float POSITION_OVERRIDE_X = -5.0f;

    public Color mBaseColor = new Color(1.0f, 0.0f, 0.0f, 0.0f);
    Image[] mImage_Corner;

    cPercChanger mPercChanger_Alpha = new cPercChanger(0, cGameSettings.GUI_CORNERS_BLOOD_FADESPEED_IN);


    private void Awake()
    {
        mSpecificClassInstance = this;

        gameObject.SetActive(false); //First frame should never be visible, for getting reference in init of certain windows we probably shouldn't show it yet
        // Passive type keeps this overlay from blocking player movement.
        mWindowType = WINDOWTYPE_PASSIVE; //Blood Window should NEVER have any events or input
    }

    public override void fullyInit()
    {
        if (mHasFullyInit) { return; }
        mHasFullyInit=true;

        windowPosition_Set();

        mImage_Corner = new Image[MAX_CORNERS];
        for (int i=0; i < MAX_CORNERS; i++)
        {
            // Relies on the first four children being the corner Images in order; fewer children
            // or a missing Image component throws here.
            mImage_Corner[i] = transform.GetChild(i).GetComponent<Image>(); //Could .Find(), but just know kids will go [0] to [3] for 4 corners
            mImage_Corner[i].transform.localScale = new Vector2(mImage_Corner[i].transform.localScale.x * cGameSettings.GUI_CORNERS_BLOOD_BASESCALE_X, mImage_Corner[i].transform.localScale.y * cGameSettings.GUI_CORNERS_BLOOD_BASESCALE_Y);
        }

        //Position stuff:
        mImage_Corner[0].transform.position = new Vector2(POSITION_OVERRIDE_X, mImage_Corner[0].transform.position.y);
        // Corners 0 and 2 sit at the left edge (slightly offscreen), 1 and 3 at the screen width;
        // 2 and 3 sit at y 0.
        mImage_Corner[1].transform.position = new Vector2(cUtil.screen_GetW(), mImage_Corner[1].transform.position.y);
        mImage_Corner[2].transform.position = new Vector2(POSITION_OVERRIDE_X, 0);
        mImage_Corner[3].transform.position = new Vector2(cUtil.screen_GetW(), 0);
    }

    //STATIC FUNCTION:
    public static void STATICrequest(float multIn = 1)
    {
        if (mSpecificClassInstance!=null)
        {
            mSpecificClassInstance.request(multIn);
        }
    }

    //FUNCTIONS:
    public void request(float multIn = 1)
    {
        // Target alpha is clamped to 0..1, so a large multIn saturates instead of overshooting,
        // and a negative one gives 0.
        mPercChanger_Alpha.setTarget(Mathf.Clamp(cGameSettings.GUI_CORNERS_BLOOD_MAXALPHA * (cGameSettings.GUI_CORNERS_BLOOD_REQUESTMULT*multIn), 0, 1));
        mPercChanger_Alpha.mSpeed = cGameSettings.GUI_CORNERS_BLOOD_FADESPEED_IN;
        setActive(true);
        // onActivated already syncs when the window was hidden; this call covers the
        // already-active case.
        sync();
    }

    //Overrides:
    public override void onActivated()
    {
        sync();
    }

    public override void onDeactivated()
    {
    }

    //Called by main code:
    public void sync()
    {
        // Hidden windows skip the colour update, and fullyInit guarantees mImage_Corner exists
        // before use.
        if (!mIsActive) { return; }
        fullyInit();
        mBaseColor.a = mPercChanger_Alpha.mCurrent;
        for (int i = 0; i < MAX_CORNERS; i++)
        {
            mImage_Corner[i].color = mBaseColor;
        }
    }

    public override bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        return false; //If backdrop was clicked set to false (empty backdrop), otherwise generic result is here as false
    }



    public void Update()
    {
        //Show/hide as active:
        if (mPercChanger_Alpha.updateLinear(Time.deltaTime))
        {
            sync();
        }
        else
        {
            //Reached the target: fade back out if it was a fade in, otherwise hide
            if (mPercChanger_Alpha.mTarget > 0)
            {
                mPercChanger_Alpha.setTarget(0);
                mPercChanger_Alpha.mSpeed = cGameSettings.GUI_CORNERS_BLOOD_FADESPEED_OUT;
            }
            else
            {
                setActive(false);
            }
        }
    }
}
