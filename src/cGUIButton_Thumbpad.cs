using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class cGUIButton_Thumbpad : cGUIButton
{
	//Value
	public Vector2 mAxisVector;
	
	//Child Controls.
	private Image mImage_OuterRing;
	public Image mImage_InnerRing;

	//Linkage 
	public cTouch mCurrentTouch; //IF THIS IS NULL, THEN WE'RE IN "RESTING" STATE. 

	//Cached vars
	private float mRadius = 1; //Gets set from joypad scene radius. 

	//Constructor
	public cGUIButton_Thumbpad(cWindow parentWindowIn,GameObject gameObjectIn):base(parentWindowIn,gameObjectIn)
	{
		// Outer ring is the button's own image; the inner ring must be child 0.
		mImage_OuterRing = mGameObject.GetComponent<Image>();

		Transform t;
		t = mGameObject.transform.GetChild(0);
		mImage_InnerRing = t.GetComponent<Image>();

		// The inner ring's editor x offset sets the radius, and it is then re-centred.
		mRadius = mImage_InnerRing.transform.localPosition.x;
		mImage_InnerRing.transform.localPosition = Vector3.zero;
	}

	//Functions
	//User input.
	public Vector2 mJUSTUNASSIGNEDat; //For some reason we're getting double clicks whe joypad es enabled, so we're checking to see if we're clicking near the last unassignment.
	private float mTimeSinceUnassigned_ForDoubleClick = 0; //To prevent weird double clicks. 
	public void setCurrentTouch(cTouch touchIn)
	{
		if(touchIn != null)
		{
			// Any open window drops the touch, so the stick rests while menus are up.
			if(cGUIManager.mWindowContainer_AreAnyCriticalWindowsOpen || cGUIManager.mWindowContainer_AreAnyNonCriticalWindowsOpen)
			{
				touchIn = null;
			}
		}
		

		
		if(touchIn != null)
		{	
			if(cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS)
			{
				// Re-centres a floating stick only when the touch is at least half a pixel from
				// the last position and the 0.1 s guard has run out, so a double touch does not
				// jump it.
				if((touchIn.mPosition_UnityScreenPixels - mJUSTUNASSIGNEDat).magnitude >= 0.5f && mTimeSinceUnassigned_ForDoubleClick <= 0)
				{
					mGameObject.transform.position = touchIn.mPosition_UnityScreenPixels;
					mImage_InnerRing.transform.localPosition = Vector2.zero;
				}
			}

			setValueFromNewScreenPosition(touchIn.mPosition_UnityScreenPixels);
			setActive(true);
		}
		else
		{
			if(mCurrentTouch != null)
			{
				// Arms the guard only when a touch is actually released.
				mTimeSinceUnassigned_ForDoubleClick = 0.1f;
			}

			mImage_InnerRing.transform.localPosition = Vector3.zero;

			if(cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS)
			{
				setActive(false);
			}
		}
		
		mCurrentTouch = touchIn;
	}

	public void setValueFromNewScreenPosition(Vector3 positionIn)
	{
		mJUSTUNASSIGNEDat = positionIn;
		mAxisVector = positionIn - mGameObject.transform.position;
		// Converts pixel offset to GUI units, then the 1.5 gain makes full deflection come at two
		// thirds of the radius.
		mAxisVector /= cGameSettings.GUI_SUBSCALE * cGameSettings.GUI_SCREENSIZESCALE_1OVER;
		
		mAxisVector *= cGameSettings.INPUT_TOUCH_THUMBPADAXISMULT;
		// Result has length at most 1; e.g. radius 40 and scaled offset 20 gives 0.5.
		if(mAxisVector.magnitude >= mRadius)
		{
			mAxisVector.Normalize();
		}
		else
		{
			mAxisVector /= mRadius;
		}

		mImage_InnerRing.transform.localPosition = mAxisVector*mRadius;
	}

	public override void updateManual()
	{
		base.updateManual();
		
		if(mCurrentTouch != null)
		{
			setValueFromNewScreenPosition(mCurrentTouch.mPosition_UnityScreenPixels);
		}
		else 
		{
			if(mTimeSinceUnassigned_ForDoubleClick > 0)
			{	
				mTimeSinceUnassigned_ForDoubleClick -= Time.deltaTime;
			}
		}
	}
}
