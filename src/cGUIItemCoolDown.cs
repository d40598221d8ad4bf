/*
 * A cooldown bar that starts hidden. set shows it with a remaining time and a full duration, and
 * it then shrinks along one axis each frame until the time runs out and it hides itself.
 */
using UnityEngine;

	
public class cGUIItemCooldown : MonoBehaviour 
{
	public bool mIsHorizontal=false;//otherwise vertical
	private float mCurrentCooldown=0f;
	private float mCurrentCooldownDelay=0f;
	public void Awake()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// max is the scale denominator. For example, set(1.5f,3f) starts at scale 0.5 and reaches 0
	/// after 1.5 seconds. A val of zero or less hides the bar at once.
	/// </summary>
	public void set(float val,float max=1f)
	{
		if(val<=0f)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);
		mCurrentCooldown=val;
		mCurrentCooldownDelay=max;
		if(mIsHorizontal)
		{
			transform.localScale=new Vector2(mCurrentCooldown/mCurrentCooldownDelay,1f);
		}else{
			transform.localScale=new Vector2(1f,mCurrentCooldown/mCurrentCooldownDelay);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		mCurrentCooldown-=Time.deltaTime;
		if(mCurrentCooldown<=0f)
		{
			gameObject.SetActive(false);
			return;
		}
		if(mIsHorizontal)
		{
			transform.localScale=new Vector2(mCurrentCooldown/mCurrentCooldownDelay,1f);
		}else{
			transform.localScale=new Vector2(1f,mCurrentCooldown/mCurrentCooldownDelay);
		}
	}
}
