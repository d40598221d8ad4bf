/*
 * A save-slot button that finds optional child graphics by name, fades them together with its own
 * image, and regularly re-picks the entity sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class cGUIButton_GameSaveSlot : cGUIButton
{
	/// <summary>
	/// When set, updateManual re-resolves the entity sprite from this data.
	/// </summary>
	public cEntityData mLinkedEntityData;

	//Child Controls.
	public Image mImage_Entity;
	public Image mImage_Completed;
	public Text mText_Level;
	public Text mText_Time;

	//Constructor
	public cGUIButton_GameSaveSlot(cWindow parentWindowIn,GameObject gameObjectIn):base(parentWindowIn,gameObjectIn)
	{
		Transform t;
		
		//Entity 
		t = gameObjectIn.transform.Find("image_Entity");
		// Children that are missing stay null, and every later use checks them first.
		if(t)
		{
			mImage_Entity = t.GetComponent<Image>();
		}

		//Completed 
		t = gameObjectIn.transform.Find("image_Completed");
		if(t)
		{
			mImage_Completed = t.GetComponent<Image>();
		}

		//Level 
		t = gameObjectIn.transform.Find("text_Level");
		if(t)
		{
			mText_Level = t.GetComponent<Text>();
		}

		//Time 
		t = gameObjectIn.transform.Find("text_Time");
		if(t)
		{
			mText_Time = t.GetComponent<Text>();
		}

	}

	//Functions
	public override void alphaChanger_SetAFinal_CallFromButtonOnly (float aIn)
	{
		// The base sets this button's own image alpha first; each child that was found then gets
		// the same alpha with its colour kept.
		base.alphaChanger_SetAFinal_CallFromButtonOnly (aIn);
		
		//Child Images 
		if(mImage_Entity)
		{
			mImage_Entity.color = new Color(mImage_Entity.color.r,mImage_Entity.color.g,mImage_Entity.color.b,mPercChanger_AlphaChanger.mCurrent);
		}

		//Child Images 
		if(mImage_Completed)
		{
			mImage_Completed.color = new Color(mImage_Completed.color.r,mImage_Completed.color.g,mImage_Completed.color.b,mPercChanger_AlphaChanger.mCurrent);
		}

		//Child Text 
		if(mText_Level)
		{
			mText_Level.color = new Color(mText_Level.color.r,mText_Level.color.g,mText_Level.color.b,mPercChanger_AlphaChanger.mCurrent);
		}
		
		//Child Text 
		if(mText_Time)
		{
			mText_Time.color = new Color(mText_Time.color.r,mText_Time.color.g,mText_Time.color.b,mPercChanger_AlphaChanger.mCurrent);
		}
	}

	public override void updateManual()
	{
		base.updateManual();

		//Every quarter of a second we change our sprite if we're active.
		if(mImage_Entity && mImage_Entity.gameObject.activeInHierarchy)
		{
			if(mLinkedEntityData != null)
			{
				if(cUtil.isUniversalTimeActiveThisFrame_250ms())
				{
					// Each tick passes resolveSprite a new value from cUtil.randomFloat(0,1), so
					// the shown sprite can change on every tick.
					mImage_Entity.sprite = mLinkedEntityData.resolveSprite(cUtil.randomFloat(0,1));
				}
			}
		}
	}
}
