/*
 * A map button that adds a child image found by the name "image" and an animation helper over the
 * object's Animator. setSprite and setAnimation forward to these.
 */
using UnityEngine;
using UnityEngine.UI;

//This class describes map display buttons, entities with colors, and the map cursors. 
public class cGUIButton_MapCursor : cGUIButton
{
	//Child Controls.
	public Image mChildImage;
	public cUnityAnimationHelper mAnimtion;

	/// <summary>
	/// This field has the same name as the base field, so code using this type reads this one. It
	/// is assigned from the same object's RectTransform.
	/// </summary>
	public RectTransform mRectTransform;

	//Constructor
	public cGUIButton_MapCursor(cWindow parentWindowIn,GameObject gameObjectIn):base(parentWindowIn,gameObjectIn)
	{
		Transform t;
		t = gameObjectIn.transform.Find("image");
		if(t)
		{
			mChildImage = t.GetComponent<Image>();
		}
		
		mRectTransform = mGameObject.GetComponent<RectTransform>();
		mAnimtion = new cUnityAnimationHelper(gameObjectIn.GetComponent<Animator>());
	}

	public void setSprite(Sprite spriteIn)
	{
		if(mChildImage)
		{
			mChildImage.sprite = spriteIn;
		}
	}

	public void setAnimation(ref string animNameIn)
	{
		mAnimtion.play(animNameIn,false,false);
	}
}
