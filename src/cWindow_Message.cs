/*
 * Provides one shared modal dialog, reached through its static instance, in three modes: yes/no,
 * OK, and a wait notice with no buttons. Each request fills in the text and the optional image,
 * stores the actions to run, shows the matching buttons and sets the player's joypad focus. A
 * click on yes, OK or no hides the window, then passes the stored action to cActionManager with
 * the linked player and the entity that player controls.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//-----------------------------------------------------------------------------------------------------------------------------
public class cWindow_Message : cWindow
{

    //Instance in the scene.
    public static           cWindow_Message         mSpecificClassInstance      = null;
               
    /// <summary>
    /// The yes, no and OK buttons are optional in the prefab, so the uses below check them for
    /// null.
    /// </summary>
    private cGUIButton      mButton_No;
    private cGUIButton      mButton_Yes;
    private cGUIButton      mButton_OK;

    private Image           mImage_Context;
    private Text            mText_Context;

    /// <summary>
    /// Every request sets these, and only button_HandleClick reads them. Yes and OK share
    /// mAction_Yes, and the OK and wait modes clear mAction_No.
    /// </summary>
    public  cAction         mAction_Yes                     = null;
    public  cAction         mAction_No                      = null;

    //-------------------------------------------------------------------------------------------------------------------------
    void    Awake()
    {
        mSpecificClassInstance = this;

        gameObject.SetActive(false);

        // Critical window type, unlike the passive menu windows.
        mWindowType             = WINDOWTYPE_CRITICAL;
    }

    //----------------------------------------------------------------------------------------------------------------
    public  override void       fullyInit()
    {
        
        if(mHasFullyInit)
        {
            return;
        }

        mHasFullyInit = true;
        
        windowPosition_Set();
        
        backdrop_Create(transform.Find("backdrop"));
        
        // Any of these lookups may find nothing. A prefab without an OK button has yes used for OK
        // requests.
        mButton_No              = button_CreateFromUIImageTransform(transform.Find("buttonClose"),       null);
        mButton_Yes             = button_CreateFromUIImageTransform(transform.Find("buttonSubmit"),      null);
        mButton_OK              = button_CreateFromUIImageTransform(transform.Find("buttonOK"),      null);
        
        Transform iImage         = transform.Find("imageContext");
        if(iImage) { mImage_Context = iImage.GetComponent<Image>(); }
        
        // Reuses the same transform variable for the text lookup.
        iImage         = transform.Find("textContext");
        if(iImage) { mText_Context = iImage.GetComponent<Text>(); }

        //Mapping
        joypad_SetupMapping();
    }

    //----------------------------------------------------------------------------------------------------------------
    public  void            request_YESNO(cPlayer p, string descriptionIn, Sprite spriteIn, cAction actionOnYesPressedIn = null, cAction actionOnNoPressedIn = null)
    {
        // The player is linked first, so button_HandleClick later knows whose entity the action is
        // run with.
        setPlayer(p);
        
        fullyInit();    //Forced. This code is used before init gets called normally.
        
        if(mText_Context)
        {
            mText_Context.text          = descriptionIn;
        }
        
        if(mImage_Context)
        {
            // A null sprite hides the image instead of showing an empty one.
            mImage_Context.enabled      = (spriteIn != null);
            mImage_Context.sprite       = spriteIn;
        }
        
        // Replaces any actions left pending by an earlier request.
        mAction_Yes         = actionOnYesPressedIn;
        mAction_No          = actionOnNoPressedIn;

        // OK is hidden, so the dialog offers only yes and no.
        if(mButton_OK != null)  { mButton_OK.setActive(false);  }
        if(mButton_Yes != null) { mButton_Yes.setActive(true);  }
        if(mButton_No != null)  { mButton_No.setActive(true);   }

        setActive(true);

        if(p != null)
        {
            // Focus starts on yes, and a null player leaves joypad focus unchanged.
            p.mInputManager_Mem.mJoypadManager.guiNav_SetCurrentButton(mButton_Yes);
        }
    }
    
    //----------------------------------------------------------------------------------------------------------------
    public  void            request_OK(cPlayer p, string descriptionIn, Sprite spriteIn, cAction actionOnYesPressedIn = null)
    {
        setPlayer(p);
        
        fullyInit();    //Forced. This code is used before init gets called normally.
        
        if(mText_Context)
        {
            mText_Context.text          = descriptionIn;
        }
        
        if(mImage_Context)
        {
            mImage_Context.enabled      = (spriteIn != null);
            mImage_Context.sprite       = spriteIn;
        }
        
        mAction_Yes         = actionOnYesPressedIn;
        // The no button stays visible in this mode, but pressing it has no action to run.
        mAction_No          = null;
        
        // When an OK button exists it replaces yes. Without one, yes stands in for OK and still
        // runs mAction_Yes.
        if(mButton_OK != null)  {
            mButton_OK.setActive(true);
            if(mButton_Yes != null)  { mButton_Yes.setActive(false);  }
        }
        else
        {//Normal Yes.
            if(mButton_Yes != null) { mButton_Yes.setActive(true);  }
        }
        
        if(mButton_No != null)  { mButton_No.setActive(true);   }

        setActive(true);

        if(p != null)
        {
            // Focus goes to whichever of OK or yes is serving as the confirm button.
            p.mInputManager_Mem.mJoypadManager.guiNav_SetCurrentButton((mButton_OK != null ? mButton_OK : mButton_Yes));
        }
    }
    
    //----------------------------------------------------------------------------------------------------------------
    public  void            request_WAIT(cPlayer p, string descriptionIn, Sprite spriteIn)
    {
        setPlayer(p);
        
        fullyInit();    //Forced. This code is used before init gets called normally.
        
        if(mText_Context)
        {
            mText_Context.text          = descriptionIn;
        }
        
        if(mImage_Context)
        {
            mImage_Context.enabled      = (spriteIn != null);
            mImage_Context.sprite       = spriteIn;
        }
        
        // With no buttons and no actions, nothing in this class closes a wait message. It stays
        // until hidden from elsewhere.
        mAction_Yes         = null;
        mAction_No          = null;

        if(mButton_OK != null)  { mButton_OK.setActive(false);  }
        if(mButton_Yes != null) { mButton_Yes.setActive(false);  }
        if(mButton_No != null)  { mButton_No.setActive(false);  }
        

        setActive(true);

        if(p != null)
        {
            // Joypad focus is cleared because every button is hidden.
            p.mInputManager_Mem.mJoypadManager.guiNav_SetCurrentButton(null);
        }
    }
    
    //----------------------------------------------------------------------------------------------------------------
    public  override void       onActivated()
    {

    }

	public override void onDeactivated()
	{
		
	}

	//----------------------------------------------------------------------------------------------------------------
	public override          cGUIButton                joypad_GetDefaultButtonFromJoypadComeIntoScope()
    {
        // Returns no default, so focus comes only from the request methods.
        return null;
    }
    
    
    //----------------------------------------------------------------------------------------------------------------
    private void                        joypad_SetupMapping()
    {
        joypad_CreateExtension();

        // Yes and no point at each other left and right. From no, OK is the fallback when yes is
        // hidden in OK mode.
        if(mButton_Yes != null)
        {
            mButton_Yes.joypad_CreateExtension()
            .setL(  mButton_No  )
            .setR(  mButton_No  );
        }

        if(mButton_No != null)
        {
            mButton_No.joypad_CreateExtension()
            .setL(  mButton_Yes, mButton_OK  )
            .setR(  mButton_Yes, mButton_OK  );
        }

        if(mButton_OK != null) 
        {
            // OK gets an extension but no neighbours.
            mButton_OK.joypad_CreateExtension();
        }
    }
    
    //----------------------------------------------------------------------------------------------------------------
    public  override        bool                button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
    {
        if(bIn == mButton_No)
        {
            sfx_PlayGenericBack();
            // The window is hidden before the action runs, so an action that opens a new request
            // here is not hidden straight after.
            setActive(false);
            // The entity passed is null when no player is linked.
            cActionManager.processAction(mAction_No, (mLinkedPlayer != null) ? mLinkedPlayer.mCurrentlyControllingEntity : null, mLinkedPlayer);
            return true;
        }
        else if(bIn == mButton_Yes || bIn == mButton_OK)
        {
            sfx_PlayGenericClick();
            setActive(false);
            cActionManager.processAction(mAction_Yes, (mLinkedPlayer != null) ? mLinkedPlayer.mCurrentlyControllingEntity : null, mLinkedPlayer);
            return true;
        }

        return false;
    }
    

}
