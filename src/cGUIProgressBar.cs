/*
 * A fill bar that scales along one axis toward a target fraction. set changes only the target,
 * which Update approaches through cPercChanger, while setImmediate jumps there at once and writes
 * the scale.
 */
using UnityEngine;

	
public class cGUIProgressBar : MonoBehaviour 
{
	public bool mIsHorizontal=true;//otherwise vertical
	public float mTransitionSpeed=1f;
	private cPercChanger mPercChanger=new cPercChanger(1f,1f,0f);
	private void Awake()
	{
		// The speed is copied once here, so later changes to mTransitionSpeed have no effect on
		// the bar.
		mPercChanger.mSpeed=mTransitionSpeed;
	}
	
	public void set(float val,float max)
	{
		// The fraction is clamped to the range 0 to 1. For example, set(150,100) targets a full
		// bar.
		mPercChanger.mTarget=Mathf.Clamp(val/max,0f,1f);
	}
	public void setImmediate(float val,float max)
	{
		mPercChanger.mTarget=Mathf.Clamp(val/max,0f,1f);
		mPercChanger.mCurrent=mPercChanger.mTarget;
		if(mIsHorizontal)
		{
			transform.localScale=new Vector2(mPercChanger.mCurrent,1f);
		}else{
			transform.localScale=new Vector2(1f,mPercChanger.mCurrent);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mPercChanger.updateLinear(Time.deltaTime))
		{
			if(mIsHorizontal)
			{
				transform.localScale=new Vector2(mPercChanger.mCurrent,1f);
			}else{
				transform.localScale=new Vector2(1f,mPercChanger.mCurrent);
			}
		}
	}
}
