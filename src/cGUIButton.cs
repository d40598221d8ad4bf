/*
 * Wraps a UI GameObject as a button with its own hit testing, fading and smooth movement. The
 * constructor caches the Image and RectTransform and works out half the on-screen size, scaled by
 * the GUI settings. It also derives the pivot offset from that half size and records the starting
 * local position. The owner calls updateManual each frame, which advances the alpha fade and then
 * the movement; each of these is created lazily on first use. isInBounds tests points against the
 * cached half size and pivot offset around the world position, and a fade target of zero turns
 * clicking off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//NOTE 
//If you use a custom button like this, and don't turn off normal raycasting on the gameObj,, both will be hit. 

//This class is used for check box array buttons too.
public class cGUIButton : cData
{
	public cWindow mParentWindow;
	
	//Unity Variables. 
	public GameObject mGameObject;
	public Vector2 mOriginalLocalPosition;
	/// <summary>
	/// Half the rect width and height after scaling. For example, a 200x100 rect with a combined
	/// scale of 1 gives (100,50,0).
	/// </summary>
	public Vector3 mPixelSizeHalf = Vector3.zero; //3rd entry will always be zero, but the math is easier if this is still a Vector3.
	/// <summary>
	/// Offset from the transform position to the rect's centre. With pivot (0,0) and half size
	/// (100,50) it is (100,50); with a centred pivot it is zero.
	/// </summary>
	public Vector2 mScaledPivotOffset = Vector2.zero;
	public RectTransform mRectTransform;
	public Image mImage;
	/// <summary>
	/// alphaChanger_Set sets this to whether the fade target is above zero. Both bounds tests
	/// return false while it is off.
	/// </summary>
	public bool mClickEnabled = true;
	
	//Actions. 
	public cAction mAction_OnPressed; //DONT ASSIGN THIS TO A BUTTON THAT...LIKE...IS CREATED EVERY FRAME. YOU'LL CAUSE A MEMORY LEAK!!!
	
	//Extensions.
	public cPercChanger mPercChanger_AlphaChanger;
	public cGUIButton_Extension_Move mExtension_Move;
	public cJoypadExtension_Button mExtension_Joypad;
	
	//Constructor
	public cGUIButton(cWindow parentWindowIn,GameObject gameObjectIn)
	{
		mParentWindow = parentWindowIn;
		mGameObject = gameObjectIn;
		mImage = gameObjectIn.GetComponent<Image>();
		mRectTransform = gameObjectIn.GetComponent<RectTransform>();
		mPixelSizeHalf.x = mRectTransform.rect.width*0.5f;
		mPixelSizeHalf.y = mRectTransform.rect.height*0.5f;
		// Both halves are scaled before the pivot offset is derived from them, so the offset and
		// the hit-test extents share one scale.
		mPixelSizeHalf *= cGameSettings.GUI_SUBSCALE*cGameSettings.GUI_SCREENSIZESCALE_1OVER;
		
		// (0.5 - pivot) times the full width moves from the pivot to the centre. A pivot x of 1
		// with half width 100 gives -100.
		mScaledPivotOffset.x = (0.5f-mRectTransform.pivot.x)*mPixelSizeHalf.x*2;
		mScaledPivotOffset.y = (0.5f-mRectTransform.pivot.y)*mPixelSizeHalf.y*2;
		
		// movement_MoveTo_OriginalPosition returns to this spot unless
		// movement_SetOriginalLocalPosition is called again.
		movement_SetOriginalLocalPosition();
	}
	
	public void setActive(bool valIn)
	{
		mGameObject.SetActive(valIn);
	}
	
	/// <summary>
	/// Reads the RectTransform again and returns the raw rect size, without the GUI scaling in
	/// mPixelSizeHalf.
	/// </summary>
	public Vector2 getRectSize_Slow_ForManualButtonPlacement()
	{
		RectTransform rt = mGameObject.GetComponent<RectTransform>();
		return new Vector2(rt.rect.width,rt.rect.height);
	}

	//Alpha Changer 
	public void alphaChanger_Set(float targetIn,float speedMultIn = 1)
	{
		if(mPercChanger_AlphaChanger == null)
		{
			mPercChanger_AlphaChanger = new cPercChanger(0,1,0);			
		}

		mPercChanger_AlphaChanger.setTarget(targetIn);
		
		// The speed is replaced on every call: default fade speed times the multiplier, so a
		// multiplier of 2 doubles it.
		mPercChanger_AlphaChanger.mSpeed = cGameSettings.GUI_DEFAULTBUTTONSPEED_FADE*speedMultIn;
		
		// The current alpha is written at once, so the image matches the fader before the next
		// update.
		alphaChanger_SetAFinal_CallFromButtonOnly(mPercChanger_AlphaChanger.mCurrent);
		// A target of 0 stops clicks at once, even while the button is still fading out; any
		// positive target allows them at once.
		mClickEnabled = targetIn > 0;
	}

	public void alphaChanger_Set(float targetIn,float currentIn,float speedMultIn = 1)
	{
		if(mPercChanger_AlphaChanger == null)
		{
			mPercChanger_AlphaChanger = new cPercChanger(0,1,0);			
		}

		// Unlike the other overload, this one also sets the starting alpha, so a fade can begin
		// from a chosen value.
		mPercChanger_AlphaChanger.setCurrentAndTarget(currentIn,targetIn);

		mPercChanger_AlphaChanger.mSpeed = cGameSettings.GUI_DEFAULTBUTTONSPEED_FADE*speedMultIn;

		alphaChanger_SetAFinal_CallFromButtonOnly(mPercChanger_AlphaChanger.mCurrent);
		mClickEnabled = targetIn > 0;
	}

	public bool alphaChanger_Update()
	{
		if(mPercChanger_AlphaChanger != null)
		{
			//Auto clears itself.
			if(mPercChanger_AlphaChanger.updateLinear(Time.deltaTime))
			{
				alphaChanger_SetAFinal_CallFromButtonOnly(mPercChanger_AlphaChanger.mCurrent);
				return true;
			}
		}

		return false;
	}

	public virtual void alphaChanger_SetAFinal_CallFromButtonOnly(float aIn)
	{
		// Keeps the image's RGB and replaces only alpha with the fader's current value. Subclasses
		// override this to fade child graphics as well.
		mImage.color = new Color(mImage.color.r,mImage.color.g,mImage.color.b,mPercChanger_AlphaChanger.mCurrent);
	}

	//Joypad 
	public cJoypadExtension_Button joypad_CreateExtension(float anchorX = cGameSettings.INPUT_JOYPAD_DEFAULTANCHORX,float anchorY = cGameSettings.INPUT_JOYPAD_DEFAULTANCHORY)
	{
		// One extension per button. Later calls ignore the anchor arguments and return the
		// existing one.
		if(mExtension_Joypad == null)
		{
			mExtension_Joypad = new cJoypadExtension_Button(this,anchorX,anchorY);
		}
		
		return mExtension_Joypad;
	}

	//Movement 
	public void movement_Reset()
	{
		if(mExtension_Move != null)
		{
			// Only stops movement; the target and velocities stay in the extension.
			mExtension_Move.mIsActive = false;
		}
	}

	public void movement_SetOriginalLocalPosition()
	{
		mOriginalLocalPosition = mGameObject.transform.localPosition;
	}

	public void movement_MoveTo_OriginalPosition(float speedMultIn = 1)
	{
		movement_MoveTo_LocalPosition(mOriginalLocalPosition.x,mOriginalLocalPosition.y,speedMultIn);
	}
	
	public void movement_MoveTo_LocalPosition(float unityXIn,float unityYIn,float speedMultIn = 1)
	{
		if(mExtension_Move == null)
		{
			mExtension_Move = new cGUIButton_Extension_Move();
		}
		
		mExtension_Move.mTargetPosition.x = unityXIn;
		mExtension_Move.mTargetPosition.y = unityYIn;
		
		// This is SmoothDamp's smooth time, so a larger multiplier means a faster move. A
		// multiplier of 2 halves the default time.
		mExtension_Move.mResolvedSmoothDampSpeed = cGameSettings.GUI_DEFAULTBUTTONSPEED_MOVE/speedMultIn;
		
		mExtension_Move.mIsActive = true;
	}
	
	public void movement_Update()
	{
		if(mExtension_Move == null)
		{
			return ;
		}
		
		if(!mExtension_Move.mIsActive)
		{
			return ;
		}
		
		Vector2 v2 = mGameObject.transform.localPosition;
		// The velocities live in the extension because SmoothDamp needs them carried from one
		// frame to the next.
		v2.x = Mathf.SmoothDamp(v2.x,mExtension_Move.mTargetPosition.x,ref mExtension_Move.mVelocityX,mExtension_Move.mResolvedSmoothDampSpeed);
		v2.y = Mathf.SmoothDamp(v2.y,mExtension_Move.mTargetPosition.y,ref mExtension_Move.mVelocityY,mExtension_Move.mResolvedSmoothDampSpeed);
		// Assigning the Vector2 back sets local z to 0.
		mGameObject.transform.localPosition = v2;
		
		// SmoothDamp only approaches the target. Once both axes are within 0.02, the position
		// snaps to the target and movement stops.
		if(cUtil.getPositiveFloat(mGameObject.transform.localPosition.x-mExtension_Move.mTargetPosition.x) < 0.02f)
		{
			if(cUtil.getPositiveFloat(mGameObject.transform.localPosition.y-mExtension_Move.mTargetPosition.y) < 0.02f)
			{
				mGameObject.transform.localPosition = mExtension_Move.mTargetPosition;
				mExtension_Move.mIsActive = false;
			}
		}
	}
	
	public bool isInBounds(Vector2 posIn)
	{
		if(mGameObject == null)
		{
			return false;
		}
		
		if(!mGameObject.activeInHierarchy || !mClickEnabled)
		{
			return false;
		}
		
		// A point hits when it is within the half size on both axes around the rect centre; edges
		// count. With centre (300,200) and half size (100,50), x=400 hits and x=401 misses.
		return cUtil.getPositiveFloat(posIn.x - (mGameObject.transform.position.x+mScaledPivotOffset.x)) <= mPixelSizeHalf.x && cUtil.getPositiveFloat(posIn.y - (mGameObject.transform.position.y+mScaledPivotOffset.y)) <= mPixelSizeHalf.y;
	}

	public bool isInBounds_WindowMove_X(cGUIButton bIn,ref float xIn,bool setXInToLeft)
	{
		if(!mGameObject.activeInHierarchy || !mClickEnabled)
		{
			return false;
		}

		// Both rects are built from the cached centre and half size, not from the live
		// RectTransform.
		Rect r = isInBounds_Sub_GetRect();
		Rect rOther = bIn.isInBounds_Sub_GetRect();

		//Do the overlap.
		if(r.Overlaps(rOther))
		{		
			if(setXInToLeft)
			{
				// With setXInToLeft set, xIn becomes the other rect's right edge plus this half
				// width. For another rect spanning x 100..200 and a half width of 30, that is 230;
				// otherwise 100-30=70.
				xIn = rOther.xMax + mPixelSizeHalf.x; //this is the larger value, add half again. 
			}
			else
			{
				xIn = rOther.x - mPixelSizeHalf.x;
			}

			return true;
		}

		return false;
	}

	private Rect isInBounds_Sub_GetRect()
	{
		// The rect's lower-left corner is the centre minus the half size, and its size is twice
		// the half size.
		return new Rect(mGameObject.transform.position.x+mScaledPivotOffset.x - mPixelSizeHalf.x,mGameObject.transform.position.y+mScaledPivotOffset.y - mPixelSizeHalf.y,mPixelSizeHalf.x*2,mPixelSizeHalf.y*2);
	}

	public virtual void updateManual()
	{
		// Runs the fade before the movement.
		alphaChanger_Update();
		movement_Update();
	}
}
