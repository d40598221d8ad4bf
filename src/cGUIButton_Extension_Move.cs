/*
 * Per-button movement state: target, SmoothDamp time and velocities kept between frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class cGUIButton_Extension_Move : cData
{
	//Settings 
	public bool mIsActive;
	public Vector2 mTargetPosition;
	public float mResolvedSmoothDampSpeed;

	//Linkage
	public float mVelocityX;
	public float mVelocityY;
}
