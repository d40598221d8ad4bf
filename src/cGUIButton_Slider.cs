/*
 * A horizontal slider button whose child "switch" image moves between cached left and right x
 * positions that mirror each other around zero. Its value can also set the music or sound-effect
 * volume.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class cGUIButton_Slider : cGUIButton
{
	public const int LINKEDVALUETPYE_MUSICVOL = 1;
	public const int LINKEDVALUETPYE_SFXVOL = 2;
	public int mLinkedValueType;

	//Child Controls.
	private Image mImage_Switch;

	//Cached
	private float mSwitchPosition_LeftX;
	private float mSwitchPosition_RightX;
	private float mSwitchPosition_Width;

	//Constructor
	public cGUIButton_Slider(cWindow parentWindowIn,GameObject gameObjectIn):base(parentWindowIn,gameObjectIn)
	{
		Transform t;
		
		//Child Controls 
		t = gameObjectIn.transform.Find("switch");
		mImage_Switch = t.GetComponent<Image>();

		//Cache
		mSwitchPosition_LeftX = t.localPosition.x;
		// The right end mirrors the left: a left x of -40 gives a right x of 40 and a width of 80.
		mSwitchPosition_RightX = -mSwitchPosition_LeftX;
		mSwitchPosition_Width = mSwitchPosition_RightX - mSwitchPosition_LeftX;
	}
	
	//Functions
	public void setValue(float percIn)
	{
		// The value is clamped, pushed to its linked setting, and then the switch is placed. With
		// the -40..40 range, 0.25 puts the switch at x -20.
		percIn = Mathf.Clamp(percIn,0,1);
		syncLinkedValueType(percIn);
		mImage_Switch.transform.localPosition = new Vector2(mSwitchPosition_LeftX + (percIn*mSwitchPosition_Width),mImage_Switch.transform.localPosition.y);
	}
	
	public void setValueFromNewScreenPosition(Vector2 positionIn)
	{
		float f = positionIn.x - mGameObject.transform.position.x;
		// Maps the touch x across the button width: the left edge gives 0 and the centre 0.5. With
		// a half width of 100, a touch 50 left of centre gives (-50+100)/200 = 0.25.
		f = (f + mPixelSizeHalf.x) / (mPixelSizeHalf.x*2);
		setValue(Mathf.Min(1,f));
	}

	private void syncLinkedValueType(float valIn)
	{
		switch (mLinkedValueType)
		{
		case LINKEDVALUETPYE_MUSICVOL:
			cGameSettings.AUDIO_VOLUMEMULT_MUSIC = valIn;
			// Music volume is pushed to the player straight away. The sound-effect value is only
			// stored.
			cAudioMusic.syncVolume();
			return ;

		case LINKEDVALUETPYE_SFXVOL:
			cGameSettings.AUDIO_VOLUMEMULT_SFX = valIn;

			return ;

		default:
			return ;
		}
	}
}
