using UnityEngine;
using UnityEngine.UI;

/* Holds logic for the cWindow_Thumbpads.
 * 
 * Dual stick controls for iOS mainly.
 **/
public class cWindow_Thumbpads : cWindow
{
	public cGUIButton_Thumbpad mThumbpad_Movement = null;
	public cGUIButton_Thumbpad mThumbpad_Combat = null;

	#region Static References
	public static cWindow_Thumbpads mSpecificClassInstance = null;

	private void Awake()
	{
		mSpecificClassInstance = this;
		gameObject.SetActive(false);

		mWindowType = WINDOWTYPE_PASSIVE;
	}
		
	public override void fullyInit()
	{
		if (mHasFullyInit == true)
		{
			return;
		}
		
		mHasFullyInit = true;
		
		windowPosition_Set();
		
		mThumbpad_Movement = button_CreateFromUIImageTransform_AsThumbpad(transform.Find("outerRingL"));
		mThumbpad_Combat = button_CreateFromUIImageTransform_AsThumbpad(transform.Find("outerRingR"));

		setOuterRingPositions();
	}

	public void setOuterRingPositions()
	{
		if (mIsActive == false)
		{
			return;
		}
		
		// Floating sticks are shown only while touched; fixed sticks sit a quarter screen height
		// in from the bottom corners, e.g. on a 1080-high screen at 270,270 and at width minus
		// 270, 270.
		if (cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS == true)
		{
			mThumbpad_Movement.setActive(mThumbpad_Movement.mCurrentTouch != null);
			mThumbpad_Combat.setActive(mThumbpad_Combat.mCurrentTouch != null);
		}
		else
		{
			mThumbpad_Movement.mGameObject.transform.position = new Vector2(cGameSettings.INPUT_TOUCH_TOUCHPADSCREENOFFSET_PERCENTH_X * cUtil.screen_GetH(), cGameSettings.INPUT_TOUCH_TOUCHPADSCREENOFFSET_PERCENTH_Y * cUtil.screen_GetH());

			mThumbpad_Combat.mGameObject.transform.position = new Vector2(cUtil.screen_GetW() - cGameSettings.INPUT_TOUCH_TOUCHPADSCREENOFFSET_PERCENTH_X * cUtil.screen_GetH(), cGameSettings.INPUT_TOUCH_TOUCHPADSCREENOFFSET_PERCENTH_Y * cUtil.screen_GetH());

			mThumbpad_Movement.mGameObject.SetActive(cCore.isInGame());
			mThumbpad_Combat.mGameObject.SetActive(cCore.isInGame());
		}
	}

	/// <summary>
	/// A "lost" touch is the end of the touch AFTER cursor callbacks went through (i.e. ceasing to exist after a drag or click)
	/// If it is linked to a thumbpad, reset the thumbpad.
	/// </summary>
	/// <param name="t">T.</param>
	public static void resetThumbpadFromLostTouch(cTouch t)
	{
		// Static helpers return quietly when no instance exists or it is inactive, so callers need
		// no checks.
		if (mSpecificClassInstance == null)
		{
			return;
		}
		
		if (mSpecificClassInstance.mIsActive == false)
		{
			return;
		}

		//If either thumbpad currently has this as its touch, then release it (forcibly)
		if (mSpecificClassInstance.mThumbpad_Movement.mCurrentTouch == t)
		{
			mSpecificClassInstance.mThumbpad_Movement.setCurrentTouch(null);
		}

		if (mSpecificClassInstance.mThumbpad_Combat.mCurrentTouch == t)
		{
			mSpecificClassInstance.mThumbpad_Combat.setCurrentTouch(null);
		}
	}

	/// <summary>
	/// Adds to v rather than overwriting it so other input sources can be summed; returns false and
	/// leaves v unchanged when the stick is untouched.
	/// </summary>
	public static bool getMovement_AddToVector(ref Vector2 v)
	{
		if (mSpecificClassInstance == null)
		{
			return false;
		}
		
		if (mSpecificClassInstance.mIsActive == false)
		{
			return false;
		}
		
		if (mSpecificClassInstance.mThumbpad_Movement.mCurrentTouch == null)
		{
			return false;
		}
		
		v.x += mSpecificClassInstance.mThumbpad_Movement.mAxisVector.x;
		v.y += mSpecificClassInstance.mThumbpad_Movement.mAxisVector.y;
		
		return true;
	}

	public static bool getCombat_AddToVector(ref Vector2 v)
	{
		if (mSpecificClassInstance == null)
		{
			return false;
		}

		if (mSpecificClassInstance.mIsActive == false)
		{
			return false;
		}

		if (mSpecificClassInstance.mThumbpad_Combat.mCurrentTouch == null)
		{
			return false;
		}

		v.x += mSpecificClassInstance.mThumbpad_Combat.mAxisVector.x;
		v.y += mSpecificClassInstance.mThumbpad_Combat.mAxisVector.y;

		return true;
	}

	public override void onActivated()
	{
		setOuterRingPositions();
	}
	
	public override void onDeactivated()
	{
		
	}

	/// <summary>
	/// Syncs visual elements to the info in this window.
	/// </summary>
	public void sync()
	{
		if (mIsActive == false)
		{
			return;
		}

		fullyInit();
	}

	#endregion

	#region Callbacks

	public override bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
	{
		// Only a real touch grabs a stick; clicks without a touch fall through.
		if (bIn == mThumbpad_Movement && clickInfoIn.mTouch != null)
		{
			mThumbpad_Movement.setCurrentTouch(clickInfoIn.mTouch);
			return true;
		}

		if (bIn == mThumbpad_Combat && clickInfoIn.mTouch != null)
		{
			mThumbpad_Combat.setCurrentTouch(clickInfoIn.mTouch);
			return true;
		}

		return false;
	}

	#endregion
	
	public void Update()
	{
		if (mIsActive == false)
		{
			return;
		}

		// Updated before the new touch position is applied.
		mThumbpad_Movement.updateManual();
		mThumbpad_Combat.updateManual();

		if (mThumbpad_Movement.mCurrentTouch != null)
		{
			mThumbpad_Movement.setValueFromNewScreenPosition(mThumbpad_Movement.mCurrentTouch.mPosition_UnityScreenPixels);
		}

		if (mThumbpad_Combat.mCurrentTouch != null)
		{
			mThumbpad_Combat.setValueFromNewScreenPosition(mThumbpad_Combat.mCurrentTouch.mPosition_UnityScreenPixels);
			mThumbpad_Combat.updateManual();//In windows it  didn't like the 0 delta from the calculation above.  It would kind of jump on grab.  So just doing this 2x.
		}
	}
}
