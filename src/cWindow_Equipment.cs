/*
 * Shows the controlled entity's five equipment slots next to its attack, defence, movement speed
 * and HP totals, plus the current combat skill's level and experience. Awake registers the static
 * instance and hides the window. fullyInit runs once: it looks up child widgets by name and builds
 * the slot buttons. syncToPlayer then pulls everything from the player data whenever it is called
 * while the window is active. Opening the window hides the shop and can open the inventory beside
 * it; clicking a slot hands its item to the drag-and-drop manager.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class cWindow_Equipment : cWindow
{
	/// <summary>
	/// Set in Awake, so it refers to whichever equipment window woke last.
	/// </summary>
	public static cWindow_Equipment mSpecificClassInstance = null;

	private Text			mText_Attack;
	private Text			mText_Defence;
	private Text			mText_MovementSpeed;
	private Text			mText_HPMult;
	private Text			mText_SkillLevel;
	private Image			mImage_Skill;
	private cGUIProgressBar	mProgressBar_Skill;
	private cGUIButton		mButton_Close;

	/// <summary>
	/// Entry i pairs the child named equipSlot plus i with the player data's mEquipSlot[i].
	/// </summary>
	private cGUIButtonCollection_EquipSlot[]	mButton_EquipSlot;

	/// <summary>
	/// When true, showing this window also shows the inventory window, and hiding it hides the
	/// inventory.
	/// </summary>
	public bool	mOpenInventoryWindowAswell = true;

	private void Awake()
	{
		mSpecificClassInstance = this;

		gameObject.SetActive(false);
		mWindowType = WINDOWTYPE_NONCRITICAL;
	}
	override public void fullyInit()
	{
		if (mHasFullyInit == true)
			return;
		mHasFullyInit = true;

		this.windowPosition_Set();

		backdrop_Create(transform.Find("backdrop"));

		mButton_Close			= button_CreateFromUIImageTransform(transform.Find("buttonClose"));

		Transform		aTransform_Temp;
		// Each stat label is optional: a missing child leaves its field null, and syncToPlayer
		// checks each field before writing to it.
		aTransform_Temp	= transform.Find("textStat_Attack");
		if (aTransform_Temp)
		{
			mText_Attack			= aTransform_Temp.GetComponent<Text>();
		}
		aTransform_Temp	= transform.Find("textStat_Defence");
		if (aTransform_Temp)
		{
			mText_Defence			= aTransform_Temp.GetComponent<Text>();
		}
		aTransform_Temp	= transform.Find("textStat_Movement");
		if (aTransform_Temp)
		{
			mText_MovementSpeed		= aTransform_Temp.GetComponent<Text>();
		}
		aTransform_Temp	= transform.Find("textStat_HP");
		if (aTransform_Temp)
		{
			mText_HPMult			= aTransform_Temp.GetComponent<Text>();
		}

		Transform		aTransform_Skill;
		aTransform_Skill	= transform.Find("Stat_WeaponSkill");
		if (aTransform_Skill)
		{
			aTransform_Temp	= aTransform_Skill.Find("textSkillLevel");
			if (aTransform_Temp)
			{
				mText_SkillLevel		= aTransform_Temp.GetComponent<Text>();
			}
			aTransform_Temp	= aTransform_Skill.Find("skillImage");
			if (aTransform_Temp)
			{
				mImage_Skill			= aTransform_Temp.GetComponent<Image>();
			}
			aTransform_Temp	= aTransform_Skill.Find("progressBar");
			if (aTransform_Temp)
			{
				mProgressBar_Skill		= aTransform_Temp.GetComponent<cGUIProgressBar>();
			}
		}


		// The count is fixed at five, so the prefab needs children equipSlot0 to equipSlot4, and
		// the player data needs at least five equip slots; a missing child throws here.
		mButton_EquipSlot	= new cGUIButtonCollection_EquipSlot[5];

		for (int i = 0; i < 5; i++)
		{
			aTransform_Temp		= transform.Find("equipSlot" + i);
			mButton_EquipSlot[i]	= new cGUIButtonCollection_EquipSlot(aTransform_Temp.gameObject, this, i);
		}



		joypad_SetupMapping();
	}
	override public void onActivated()
	{
		syncToPlayer();

		mLinkedPlayer.mWindow_Shop.setActive(false);
		if (mOpenInventoryWindowAswell == true)
			mLinkedPlayer.mWindow_Inventory.setActive(true);
	}
	override public void onDeactivated()
	{
		if (mOpenInventoryWindowAswell == true)
			mLinkedPlayer.mWindow_Inventory.setActive(false);
	}

	override public cGUIButton joypad_GetDefaultButtonFromJoypadComeIntoScope()
	{
		if (mButton_EquipSlot != null)
		{
			if (mButton_EquipSlot[0] != null)
			{
				return mButton_EquipSlot[0].mInvSlotButton;
			}
		}
		return null;
	}

	private void joypad_SetupMapping()
	{
		joypad_CreateExtension();
		// The slots form a vertical column closed into a loop by the close button. Up from slot 0
		// and down from slot 4 both reach close, and close's up is slot 4 and its down is slot 0.
		// Left and right always lead to the inventory window.
		for (int i = 0; i < mButton_EquipSlot.Length; i++)
		{
			mButton_EquipSlot[i].mInvSlotButton.joypad_CreateExtension()
				.setU(((i - 1) >= 0) ? mButton_EquipSlot[(i - 1)].mInvSlotButton : mButton_Close)
				.setD(((i + 1) < mButton_EquipSlot.Length) ? mButton_EquipSlot[(i + 1)].mInvSlotButton : mButton_Close)
				.setL(mLinkedPlayer.mWindow_Inventory)
				.setR(mLinkedPlayer.mWindow_Inventory)
				;
		}

		mButton_Close.joypad_CreateExtension()
			.setU(mButton_EquipSlot[(mButton_EquipSlot.Length - 1)].mInvSlotButton)
			.setD(mButton_EquipSlot[0].mInvSlotButton)
			.setL(mLinkedPlayer.mWindow_Inventory)
			.setR(mLinkedPlayer.mWindow_Inventory)
			;
	}

	public void syncToPlayer()
	{
		if (mIsActive == false)
			return;
		if (mLinkedPlayer == null)
			return;

		fullyInit();

		cPlayerData	aPlayerData		= mLinkedPlayer.mCurrentlyControllingEntity.mPlayerData;
		for (int i = 0; i < mButton_EquipSlot.Length; i++)
		{
			// Each button stores the item reference and redraws its icon from it, and the
			// collection then updates its extra visuals from the same item.
			mButton_EquipSlot[i].mInvSlotButton.mLinkedItem		= aPlayerData.mEquipSlot[i].mItem;
			mButton_EquipSlot[i].mInvSlotButton.setFromItem(mButton_EquipSlot[i].mInvSlotButton.mLinkedItem, aPlayerData);
			mButton_EquipSlot[i].syncToItem(mButton_EquipSlot[i].mInvSlotButton.mLinkedItem);
		}

		if (mText_Attack)
		{
			mText_Attack.text		= "" + (int)(aPlayerData.mEquipBuffTotal_Attack);
		}
		if (mText_Defence)
		{
			mText_Defence.text		= "" + (int)(aPlayerData.mEquipBuffTotal_Defence);
		}
		if (mText_MovementSpeed)
		{
			// The total is a multiplier shown as the percentage above 1: 1.25 gives (int)(0.25 *
			// 100) = 25, displayed as +25%, and the cast truncates toward zero.
			mText_MovementSpeed.text	= "+" + (int)((aPlayerData.mEquipBuffTotal_MovementSpeed - 1.0f) * 100) + "%";
		}
		if (mText_HPMult)
		{
			mText_HPMult.text		= "+" + (int)((aPlayerData.mEquipBuffTotal_HPMult - 1.0f) * 100) + "%";
		}

		if (aPlayerData.mSkill_CurrentCombatSkill != null)
		{
			if (mProgressBar_Skill)
				mProgressBar_Skill.set(aPlayerData.mSkill_CurrentCombatSkill.mEXP, aPlayerData.mSkill_CurrentCombatSkill.mEXPTNL);
			if (mText_SkillLevel)
				mText_SkillLevel.text	= "" + aPlayerData.mSkill_CurrentCombatSkill.mLevel;
		}
		else
		{
			// With no combat skill, the bar is drawn as 0 of 1 and the level reads as a dash.
			if (mProgressBar_Skill)
				mProgressBar_Skill.set(0.0f, 1.0f);
			if (mText_SkillLevel)
				mText_SkillLevel.text	= "-";
		}


		if (mImage_Skill)
		{
			// The skill icon is the sprite of the item in equip slot 0, and it is hidden when that
			// slot is empty.
			if (aPlayerData.mEquipSlot[0].mItem != null)
			{
				mImage_Skill.sprite			= aPlayerData.mEquipSlot[0].mItem.mItemData.mSprite;
				mImage_Skill.enabled		= true;
			}
			else
			{
				mImage_Skill.enabled		= false;
			}
		}
	}

	override public bool button_HandleClick(cGUIButton bIn, cClickInfo clickInfoIn)
	{
		if (bIn == mButton_Close)
		{
			setActive(false);
			sfx_PlayGenericBack();
			return true;
		}
		for (int i = 0; i < mButton_EquipSlot.Length; i++)
		{
			if (mButton_EquipSlot[i].mInvSlotButton == bIn)
			{
				// A left click or a touch starts a drag of the equipped item, and a touch also
				// moves the tooltip box to the touch point.
				if (clickInfoIn.mMouse_LeftClick == true || clickInfoIn.mTouch != null)
				{
					mLinkedPlayer.mDragAndDropManager.setDrag_FromEquipment(clickInfoIn, mButton_EquipSlot[i].mInvSlotButton.mLinkedItem, mButton_EquipSlot[i].mInvSlotButton);

					if (clickInfoIn.mTouch != null)
					{
						cWindow_SmartBox.mSpecificClassInstance.setFromItem(mButton_EquipSlot[i].mInvSlotButton.mLinkedItem);
						cWindow_SmartBox.mSpecificClassInstance.setTargetPosition(clickInfoIn.mScreenPixelPosition);
					}
						
					return true;
				}
				else if (clickInfoIn.mJoypad != null)
				{
					// A joypad press starts the same drag, but unlike the mouse path the method
					// then returns false.
					mLinkedPlayer.mDragAndDropManager.setDrag_FromEquipment(clickInfoIn, mButton_EquipSlot[i].mInvSlotButton.mLinkedItem, mButton_EquipSlot[i].mInvSlotButton);
				}
				break;
			}
		}
		return false;
	}
	override public void button_HandleCancelOrBackRequest(cClickInfo clickInfoIn)
	{
		setActive(false);
		sfx_PlayGenericBack();
	}
	override public void button_HandleNewHoverFromJoypad(cGUIButton bIn, Vector2 positionIn)
	{
		if (bIn == null)
			return;
		// Hovering a slot button fills and places the tooltip box; hovering any other button hides
		// it.
		if (bIn is cGUIButton_InvSlot)
		{
			cGUIButton_InvSlot aInvSlot	= bIn as cGUIButton_InvSlot;
			if (aInvSlot != null)
			{
				if (cWindow_SmartBox.mSpecificClassInstance)
				{
					cWindow_SmartBox.mSpecificClassInstance.setFromItem(aInvSlot.mLinkedItem);
					cWindow_SmartBox.mSpecificClassInstance.setTargetPosition(positionIn);
				}
				return;
			}
		}
		if (cWindow_SmartBox.mSpecificClassInstance)
		{
			cWindow_SmartBox.mSpecificClassInstance.setActive(false);
		}
	}
}
