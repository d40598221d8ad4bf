/*
 * A two-state switch button. The knob slides between its authored x and the mirrored x. The left
 * and right images, with their direct child images, are tinted white for the active side and grey
 * for the other. set_LeftIsTrue and set_RightIsTrue mirror each other, so set_LeftIsTrue(true) and
 * set_RightIsTrue(false) give the same look.
 */
using UnityEngine;
using UnityEngine.UI;
	
	
public class cGUIButton_Toggle:cGUIButton
{
	private Image mImage_Switch=null;
	private Image mImage_Left=null;
	private Image mImage_Right=null;
		
	private float mSwitchPosition_LeftX=0f;
	private float mSwitchPosition_RightX=0f;
		
	public cGUIButton_Toggle(cWindow parentWindowIn,GameObject gameObjectIn,Transform transformLeftOverride=null,Transform transformRightOverride=null):base(parentWindowIn,gameObjectIn)
	{
		Transform aTransform=mGameObject.transform.Find("switch");
		mImage_Switch=aTransform.GetComponent<Image>();
		// The knob's authored x is taken as the left position, and its negation as the right, so
		// the two stops are symmetric about the parent's origin. For example, x = -20 gives left
		// -20 and right 20.
		mSwitchPosition_LeftX=aTransform.localPosition.x;
		mSwitchPosition_RightX=-mSwitchPosition_LeftX;
			
			
		// Override transforms let the side images live outside this object. Otherwise children
		// named "left" and "right" are used, and a missing one is simply skipped when toggling.
		if(transformLeftOverride!=null)
		{
			mImage_Left=transformLeftOverride.GetComponent<Image>();
		}else{
			aTransform=mGameObject.transform.Find("left");
			if(aTransform!=null)
			{
				mImage_Left=aTransform.GetComponent<Image>();
			}
		}
			
		if(transformRightOverride!=null)
		{
			mImage_Right=transformRightOverride.GetComponent<Image>();
		}else{
			aTransform=mGameObject.transform.Find("right");
			if(aTransform!=null)
			{
				mImage_Right=aTransform.GetComponent<Image>();
			}
		}
			
	}
		
	public void set_LeftIsTrue(bool valIn)
	{
		// Assigning a Vector2 keeps the knob's y but sets its local z to 0.
		mImage_Switch.transform.localPosition=new Vector2(
			(valIn)?mSwitchPosition_LeftX:mSwitchPosition_RightX,
			mImage_Switch.transform.localPosition.y);
		if(mImage_Left!=null)
		{
			mImage_Left.color=(valIn)?Color.white:Color.grey;
			// Only direct children are recoloured, not deeper descendants, and each takes the
			// parent image's tint exactly.
			foreach(Transform aTransform in mImage_Left.transform)
			{
				if(aTransform.GetComponent<Image>()!=null)
				{
					aTransform.GetComponent<Image>().color=mImage_Left.color;
				}
			}
		}
		if(mImage_Right!=null)
		{
			mImage_Right.color=(valIn)?Color.grey:Color.white;
			foreach(Transform aTransform in mImage_Right.transform)
			{
				if(aTransform.GetComponent<Image>()!=null)
				{
					aTransform.GetComponent<Image>().color=mImage_Right.color;
				}
			}
		}
	}
	public void set_RightIsTrue(bool valIn)
	{
		mImage_Switch.transform.localPosition=new Vector2(
			(valIn)?mSwitchPosition_RightX:mSwitchPosition_LeftX,
			mImage_Switch.transform.localPosition.y);
		if(mImage_Left!=null)
		{
			mImage_Left.color=(valIn)?Color.grey:Color.white;
			foreach(Transform aTransform in mImage_Left.transform)
			{
				if(aTransform.GetComponent<Image>()!=null)
				{
					aTransform.GetComponent<Image>().color=mImage_Left.color;
				}
			}
		}
		if(mImage_Right!=null)
		{
			mImage_Right.color=(valIn)?Color.white:Color.grey;
			foreach(Transform aTransform in mImage_Right.transform)
			{
				if(aTransform.GetComponent<Image>()!=null)
				{
					aTransform.GetComponent<Image>().color=mImage_Right.color;
				}
			}
		}
	}
		
}
