//
// cMapObject
//
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Rendering;

/// <summary>
/// Pooled view of one placed map object: a cMapObjectPlaceholder holds the persistent data,
/// position, flag and state, and this component is bound to it while it is in scope, then
/// deactivated and handed back to its prefab's pool. Almost every method branches on
/// mMapObjectData.mBaseType, and Spine events feed back into it through anim_HandleEvent.
/// </summary>
public class cMapObject : MonoBehaviour
{
	/// <summary>
	/// setActive(false) clears this placeholder's back link only if the link still points here, so
	/// a placeholder already rebound to another pooled instance keeps its link.
	/// </summary>
	public cMapObjectPlaceholder mLinkedPlaceholder;
	/// <summary>
	/// False marks the instance free for container_FindFree; triggers, processHit and Update also
	/// do nothing while it is false.
	/// </summary>
	public bool mIsActive;

	/// <summary>
	/// Created in initFromJustSpawned only when the root has no SpriteRenderer, so it stays null
	/// for sprite-based prefabs; that is why several branches check it.
	/// </summary>
	public cSpineHelper mSpineHelper;

	private SpriteRenderer mSpriteRenderer;
	private SpriteRenderer mSpriteRenderer_Secondary;
	private Collider2D mCollider;
	private SortingGroup mSortingGroup;

	public Transform mTransform_MiscSignificantTransform;

	public cMapObjectData mMapObjectData;
	public cMapPosition mMapPosition;
	public const int dSPINEANIMTRACK_DOOR_LOCK = 1;

	public cMapHPBar mMapHPBar;
	/// <summary>
	/// Copied from mStatTHP on every bind; a breakable counts as broken once it reaches 0 or below.
	/// </summary>
	public float mStatHP = 1;

	/// <summary>
	/// One enumerator is created per instance and restarted on each door exit; door_Open and
	/// door_Close stop it.
	/// </summary>
	public IEnumerator mCoroutine_Autodoor;

	/// <summary>
	/// One-time component caching after instantiation, run before the instance joins the pool. A
	/// Spine skeleton and a SortingGroup are looked up on the root first and then on child 0, so a
	/// prefab lacking them on the root needs at least one child. Always returns true.
	/// </summary>
	public bool initFromJustSpawned()
	{
		mSpriteRenderer = transform.GetComponent<SpriteRenderer>();
		if (mSpriteRenderer == null)
		{
			Spine.Unity.SkeletonAnimation skeletonAnimationTemp = transform.GetComponent<Spine.Unity.SkeletonAnimation>();
			if (skeletonAnimationTemp == null)
			{
				skeletonAnimationTemp = transform.GetChild(0).GetComponent<Spine.Unity.SkeletonAnimation>();
			}
			mSpineHelper = new cSpineHelper(skeletonAnimationTemp, anim_HandleEvent);
		}
		mCollider = GetComponent<Collider2D>();
		mSortingGroup = GetComponent<SortingGroup>();
		if (mSortingGroup == null)
		{
			mSortingGroup = transform.GetChild(0).GetComponent<SortingGroup>();
		}

		return true;
	}

	public bool initFromNewData(cMapObjectPlaceholder placeholderIn)
	{
		//
		// Tree Randomisation
		//
		mLinkedPlaceholder = placeholderIn;
		// Trees are jittered only when this pooled instance last showed different data;
		// tree_Randomise scales the current child offsets, so rerandomising on every rebind of the
		// same tree would compound the jitter.
		if (mMapObjectData != placeholderIn.mMapObjectData)
		{
			if (placeholderIn.mMapObjectData.mBaseType == DBMapObject.BASETYPE_TREE)
			{
				mMapObjectData = mLinkedPlaceholder.mMapObjectData;
				tree_Randomise();
			}
		}

		//
		// Common Settings
		//
		mLinkedPlaceholder.mLinkedMapObject = this;
		// Data and position are set before setSortingOrder, which reads both.
		mMapObjectData = mLinkedPlaceholder.mMapObjectData;
		mMapPosition = mLinkedPlaceholder.mMapPosition;
		transform.position = mMapPosition.getUnityPosition();
		setSortingOrder();

		//
		// Prefab Visual Appearance
		//
		if (mMapObjectData.mUniquePrefabData.mIsSpineBased)
		{
			// With an empty skin name no skin call is made.
			if (mMapObjectData.mSpineSkinName != string.Empty)
			{
				mSpineHelper.setSkin(ref mMapObjectData.mSpineSkinName);
			}
		}
		else
		{
			if (mMapObjectData.mSpriteData != null)
			{
				// Picks a random sprite variation, e.g. a roll of 0.6 with 3 variations gives
				// index (int)1.8 = 1.
				mSpriteRenderer.sprite = mMapObjectData.resolveSprite(cUtil.randomFloat(0, 1));
			}
		}

		//
		// Misc.
		//
		mStatHP = mMapObjectData.mStatTHP;

		// Reactivates the GameObject and sets mIsActive, so the trigger, hit and Update handlers
		// stop ignoring this instance.
		setActive(true);

		// Update runs only for base types flagged in mBaseTypesRequireUpdate or for objects with
		// an ambience type of 0 or more; all others are disabled so Unity skips their Update.
		enabled = DBMapObject.mBaseTypesRequireUpdate[mMapObjectData.mBaseType] || mMapObjectData.mAudioCollection.mAmbienceType >= 0;

		//
		// LOS
		//
		if (mMapObjectData.mVisibleBlockType != DBMapObject.VISIBLEBLOCKTYPE_NONE)
		{
			// Line of sight is rebaked only for objects that block sight.
			cLOSManager.bake_HandleMapObject_Changed_Or_ComeIntoScope(this);
		}

		// Drops any HP bar still referenced from a previous binding of this pooled instance.
		mapHPBar_Remove();

		// Passing true makes the object appear already in the state its records hold, without
		// playing the transition.
		state_SyncFromJustComeIntoScope(true);

		return true;
	}

	public void setActive(bool valIn)
	{
		if (valIn)
		{
			mIsActive = true;
			gameObject.SetActive(true);
		}
		else
		{
			mIsActive = false;
			// Order matters: the placeholder is unlinked before the GameObject is disabled, and
			// the instance is then parked at the origin while pooled.
			if (mLinkedPlaceholder != null)
			{
				if (mLinkedPlaceholder.mLinkedMapObject == this)
				{
					mLinkedPlaceholder.mLinkedMapObject = null;
				}
			}

			mapHPBar_Remove();

			gameObject.SetActive(false);
			transform.position = new Vector2(0, 0);
		}
	}

	/// <summary>
	/// Sorting follows the map row. Floor items use mY - 1, e.g. a floor item at mY 10 is sorted as
	/// if on row 9.
	/// </summary>
	public void setSortingOrder()
	{
		mSortingGroup.sortingOrder = cUtil.calcSortingOrderFromMapPosition(mMapPosition.mY + (mMapObjectData.mIsFloorItem ? -1 : 0));

		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPIKES ||
			mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPIKES_SWITCHABLE)
		{
			if (mSpriteRenderer_Secondary == null)
			{
				// Spike prefabs need a second child; its renderer is cached on first use and
				// always sorted at mY - 1.
				mSpriteRenderer_Secondary = transform.GetChild(1).GetComponent<SpriteRenderer>();
			}
			mSpriteRenderer_Secondary.sortingOrder = cUtil.calcSortingOrderFromMapPosition(mMapPosition.mY - 1);
		}
	}

	/// <summary>
	/// Spine events are matched by name. Collider events toggle mCollider if present, requestDelete
	/// retires this instance, and each shoot event asks cGameChanger to fire a trap shot in that
	/// compass direction. "finishedBlowing" and unknown names change nothing.
	/// </summary>
	private void anim_HandleEvent(Spine.TrackEntry trackEntry, Spine.Event e)
	{
		if (e.Data.Name == "finishedBlowing")
		{
		}
		else if (e.Data.Name == "collisionDisable")
		{
			if (mCollider != null)
			{
				mCollider.enabled = false;
			}
		}
		else if (e.Data.Name == "collisionEnable")
		{
			if (mCollider != null)
			{
				mCollider.enabled = true;
			}
		}
		else if (e.Data.Name == "requestDelete")
		{
			// The state is written before setActive(false) unlinks this instance, so the deletion
			// is kept in the placeholder after the view is pooled.
			mLinkedPlaceholder.mCurrentState = cMapObjectPlaceholder.STATE_DELETED;
			setActive(false);
		}
		else if (e.Data.Name == "shootN")
		{
			cGameChanger.trap_RequestShoot(this, cUtil.VECTOR2_N);
		}
		else if (e.Data.Name == "shootE")
		{
			cGameChanger.trap_RequestShoot(this, cUtil.VECTOR2_E);
		}
		else if (e.Data.Name == "shootS")
		{
			cGameChanger.trap_RequestShoot(this, cUtil.VECTOR2_S);
		}
		else if (e.Data.Name == "shootW")
		{
			cGameChanger.trap_RequestShoot(this, cUtil.VECTOR2_W);
		}
		else if (e.Data.Name == "shootNE")
		{
			cGameChanger.trap_RequestShoot(this, cUtil.VECTOR2_NE);
		}
		else if (e.Data.Name == "shootNW")
		{
			cGameChanger.trap_RequestShoot(this, cUtil.VECTOR2_NW);
		}
		else if (e.Data.Name == "shootSE")
		{
			cGameChanger.trap_RequestShoot(this, cUtil.VECTOR2_SE);
		}
		else if (e.Data.Name == "shootSW")
		{
			cGameChanger.trap_RequestShoot(this, cUtil.VECTOR2_SW);
		}
	}

	//
	// SPECIFIC MAP OBJECT STUFF
	//
	public bool door_IsOpen()
	{
		// The open state lives in the placeholder, so an unbound instance always reports closed.
		return mLinkedPlaceholder != null ? mLinkedPlaceholder.mCurrentState == cMapObjectPlaceholder.STATE_AUTODOOR_OPEN : false;
	}

	/// <summary>
	/// Does nothing when unbound. Otherwise it records the open state, plays "open", stops any
	/// pending close loop, rebakes line of sight for the new door shape and asks the map presenter
	/// to sync.
	/// </summary>
	public void door_Open(bool forceToEndOfAnimation)
	{
		if (mLinkedPlaceholder == null)
		{
			return;
		}

		mLinkedPlaceholder.mCurrentState = cMapObjectPlaceholder.STATE_AUTODOOR_OPEN;

		mSpineHelper.play("open", false, 0, !forceToEndOfAnimation, forceToEndOfAnimation);
		if (mCoroutine_Autodoor != null)
		{
			StopCoroutine(mCoroutine_Autodoor);
		}
		cLOSManager.bake_HandleMapObject_Changed_Or_ComeIntoScope(this);
		cMapPresenter.sync_Request();
	}
	/// <summary>
	/// Mirror of door_Open that writes STATE_ALIVE; called by the close coroutine and when the door
	/// comes into scope.
	/// </summary>
	public void door_Close(bool forceToEndOfAnimation)
	{
		if (mLinkedPlaceholder == null)
		{
			return;
		}

		mLinkedPlaceholder.mCurrentState = cMapObjectPlaceholder.STATE_ALIVE;

		mSpineHelper.play("close", false, 0, !forceToEndOfAnimation, forceToEndOfAnimation);
		if (mCoroutine_Autodoor != null)
		{
			StopCoroutine(mCoroutine_Autodoor);
		}
		cLOSManager.bake_HandleMapObject_Changed_Or_ComeIntoScope(this);
		cMapPresenter.sync_Request();
	}
	/// <summary>
	/// Always false, so OnTriggerEnter2D opens the door for any entity and
	/// state_SyncFromJustComeIntoScope always takes the unlocked branch.
	/// </summary>
	public bool door_IsLocked()
	{
		return false;
	}
	public void door_PlayLocked(bool forceToEndOfAnimation)
	{
	}
	public void door_PlayUnlocked(bool forceToEndOfAnimation)
	{
	}

	// TREE
	public void tree_Randomise()
	{
		// For each direct child, a coin flip mirrors it horizontally (x scale negated, y scale set
		// to 1), and its local x and y are scaled by separate factors in 0.9 to 1.1, e.g. x 2.0
		// times 1.05 becomes 2.1.
		foreach (Transform node in transform)
		{
			if (cUtil.randomBool())
			{
				node.transform.localScale = new Vector2(node.transform.localScale.x * -1, 1);
			}
			node.transform.localPosition = new Vector2(node.transform.localPosition.x * cUtil.randomFloat(0.9f, 1.1f),
					node.transform.localPosition.y * cUtil.randomFloat(0.9f, 1.1f));
		}
	}


	//
	// COLLISION EVENTS
	//
	private void OnTriggerEnter2D(Collider2D c)
	{
		// Pooled instances ignore contacts.
		if (!mIsActive)
		{
			return;
		}

		//
		// Door
		//
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_AUTODOOR)
		{
			// Only colliders whose GameObject has a cEntity count, for both doors and spikes.
			if (c.gameObject.GetComponent<cEntity>())
			{
				if (door_IsLocked() == false)
				{
					door_Open(false);
				}
			}
			// Each handled base type returns, so later base-type checks never run for it.
			return;
		}
		//
		// Spikehole
		//
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPIKES ||
			mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPIKES_SWITCHABLE)
		{
			if (c.gameObject.GetComponent<cEntity>())
			{
				cGameChanger.trap_ProcessTrap_MapObject(c.gameObject.GetComponent<cEntity>(), this);
			}
			return;
		}
		//
		// BladedPendulum
		//
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_ROTATINGSPINNERS)
		{
			return;
		}
	}

	private void OnTriggerExit2D(Collider2D c)
	{
		if (!mIsActive)
		{
			return;
		}

		//
		// Door
		//
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_AUTODOOR)
		{
			if (c.gameObject.GetComponent<cEntity>())
			{
				// A close loop starts only if the door is open; it keeps polling until the door is
				// actually clear.
				if (door_IsOpen())
				{
					if (mCoroutine_Autodoor == null)
					{
						mCoroutine_Autodoor = coroutine_AutodoorClose();
					}
					StartCoroutine(mCoroutine_Autodoor);
				}
			}
			return;
		}
	}

	/// <summary>
	/// Returns false for an inactive object, an open autodoor and the ADVENTUREBOARD, LADDER_U and
	/// SPAWN types; every other case returns true, whether or not it reacts.
	/// </summary>
	public bool processHit(cProjectile pIn)
	{
		if (!mIsActive)
		{
			return false;
		}

		//
		// Door
		//
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_AUTODOOR)
		{
			if (mLinkedPlaceholder.mCurrentState != cMapObjectPlaceholder.STATE_AUTODOOR_OPEN)
			{
				cAudioSFX.playFromDistance(mMapObjectData.mAudioCollection.mHit, mMapPosition, 1);
				return true;
			}
			return false;
		}
		//
		// Pot
		//
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_BREAKABLE ||
			mMapObjectData.mBaseType == DBMapObject.BASETYPE_BREAKABLESTRONG)
		{
			if (mSpineHelper != null)
			{
				// The HP check keeps a breakable that is already playing its delete animation from
				// taking further hits or dropping items twice.
				if (mStatHP > 0)
				{
					mSpineHelper.play("wobble", false, 0, false, false);

					// Damage is a random 1 to 4 applied through cGameChanger, and mStatHP is read
					// again right after. For example, 3 HP hit for 3.5 plays the break sound and
					// "delete", drops items and sets STATE_DELETINGANIMATION.
					cGameChanger.mapObject_ModifyHP(-cUtil.randomFloat(1, 4), this);

					if (mStatHP <= 0)
					{
						cAudioSFX.playFromDistance(mMapObjectData.mAudioCollection.mBreak, mMapPosition, 1);
						mSpineHelper.play("delete", false, 0, false, false);
						cGameChanger.itemDrops_HandleDropsFromDeadMapObject(this);

						mLinkedPlaceholder.mCurrentState = cMapObjectPlaceholder.STATE_DELETINGANIMATION;
					}
					else
					{
						cAudioSFX.playFromDistance(mMapObjectData.mAudioCollection.mHit, mMapPosition, 1);
					}
				}
			}
			return true;
		}
		//
		// Pass-through types
		//
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_ADVENTUREBOARD ||
			mMapObjectData.mBaseType == DBMapObject.BASETYPE_LADDER_U ||
			mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPAWN)
		{
			// don't do stuff
			return false;
		}
		//
		// Switch
		//
		// Keep Switch as last. HitSwitch check depends on this (exclusion of switch).
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_SWITCH)
		{
			cAudioSFX.playFromDistance(mMapObjectData.mAudioCollection.mUse, mMapPosition, 1);
			// Any projectile plays the use sound, but only a player-sourced one toggles the switch
			// flag named by mFlagInt.
			if (pIn.mSourceEntity_PlayerOnly != null)
			{
				cGameChanger.switch_Process_AsToggle(mLinkedPlaceholder.mFlagInt);
			}
			return true;
		}
		//
		// Switch Hit
		//
		// Keep SwitchHit as last. 
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_ROTATINGSWITCH)
		{
			cAudioSFX.playFromDistance(mMapObjectData.mAudioCollection.mHit, mMapPosition, 1);
			if (pIn.mSourceEntity_PlayerOnly != null)
			{
				cGameChanger.switch_Process_AsToggle(mLinkedPlaceholder.mFlagInt);
			}
			return true;
		}
		//
		// Treasure
		//
		// Keep Treasure as last. Inventory check depends on this (open and close only).
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_CHEST)
		{
			cAudioSFX.playFromDistance(mMapObjectData.mAudioCollection.mHit, mMapPosition, 1);
			if (mSpineHelper != null)
			{
				// Chests wobble only while unopened; the hit sound plays either way.
				if (mLinkedPlaceholder.mCurrentState != cMapObjectPlaceholder.STATE_CHEST_OPEN)
				{
					mSpineHelper.play("wobble", false, 0, false, false);
				}
			}
			
			return true;
		}

		//
		// other blocking? just return true
		//
		return true;
	}

	/// <summary>
	/// Rebuilds the visible state from the persistent switch and treasure records when the object
	/// is bound. skipToEndOfAnimationIn is passed on for switches, gates, chests and spikes, while
	/// doors always jump to the end. A missing record makes the method return with the animation
	/// unchanged.
	/// </summary>
	public void state_SyncFromJustComeIntoScope(bool skipToEndOfAnimationIn)
	{
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_AUTODOOR)
		{
			if (door_IsLocked())
			{
				// Both branches close the door, and door_Close writes STATE_ALIVE, so a door
				// always comes into scope closed.
				door_Close(true);
				door_PlayLocked(true);
			}
			else
			{
				door_Close(true);
				door_PlayUnlocked(true);
			}
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_SWITCH)
		{
			cSwitchData tData = DBSwitch.getSafe(mLinkedPlaceholder.mFlagInt);
			if (tData == null)
			{
				return;
			}
			// A switch state above 0 shows "open"; 0 or below shows "close".
			mSpineHelper.play(tData.mState > 0 ? "open" : "close", false, 0, true, skipToEndOfAnimationIn);
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_GATE)
		{
			cSwitchData tData = DBSwitch.getSafe(mLinkedPlaceholder.mFlagInt);
			if (tData == null)
			{
				return;
			}
			mSpineHelper.play(tData.mState > 0 ? "open" : "close", false, 0, true, skipToEndOfAnimationIn);
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_CHEST)
		{
			cTreasureData tData = DBTreasure.getSafe(mLinkedPlaceholder.mFlagInt);
			if (tData == null)
			{
				return;
			}
			mSpineHelper.play(tData.mHasBeenClaimed ? "open" : "close", false, 0, true, skipToEndOfAnimationIn);
			// The chest state is rebuilt from the treasure record, so a claimed chest stays open
			// across rebinds.
			mLinkedPlaceholder.mCurrentState = tData.mHasBeenClaimed ? cMapObjectPlaceholder.STATE_CHEST_OPEN : cMapObjectPlaceholder.STATE_ALIVE;
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_ROTATINGSHOOT)
		{
			if (mSpineHelper != null)
			{
				// The sign of mMiscDirection picks the looping animation and its absolute value is
				// passed last, e.g. -2 plays "rotateCCW" with 2.
				mSpineHelper.play(mMapObjectData.mMiscDirection < 0 ? "rotateCCW" : "rotateCW", true, 0, true, false, true, cUtil.getPositiveFloat(mMapObjectData.mMiscDirection));
			}

			if (mTransform_MiscSignificantTransform == null)
			{
				cGameSpecificFunctions.mapObject_RotatingShoot_SetArrowShooterGameObject(this);
			}
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_ARROWPLATE_CREATED)
		{
			if (mSpineHelper != null)
			{
				// gatedShooter
				mSpineHelper.play(mMapObjectData.mMiscDirection < 0 ? "rotateCCW" : "rotateCW", true, 0, true, false, true, cUtil.getPositiveFloat(mMapObjectData.mMiscDirection));
			}
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_ROTATINGSWITCH)
		{
			if (mSpineHelper != null)
			{
				mSpineHelper.play(mMapObjectData.mMiscDirection < 0 ? "rotateCCW" : "rotateCW", true, 0, true, false, true, cUtil.getPositiveFloat(mMapObjectData.mMiscDirection));
				cSwitchData tData = DBSwitch.getSafe(mLinkedPlaceholder.mFlagInt);
				if (tData != null)
				{
					// Passes 1 where the rotation passes 0, so the switch-state animation is
					// requested alongside the running rotation.
					mSpineHelper.play(tData.mState > 0 ? "switchOn" : "switchOff", false, 1, true, skipToEndOfAnimationIn, true, 1);
				}
			}
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_BREAKABLE ||
				 mMapObjectData.mBaseType == DBMapObject.BASETYPE_BREAKABLESTRONG)
		{
			if (mSpineHelper != null)
			{
				// Clears any wobble or delete pose left from the breakable this pooled instance
				// showed before.
				mSpineHelper.resetToInitialState();
			}
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPIKES)
		{
			// item gen bottom goAwayComeOut, item gen top goAwayComeOut
			mSpineHelper.play(cUtil.getUniversalTimeTOGGLE_1000ms() ? "comeOut" : "goAway", false, 0, true, skipToEndOfAnimationIn);
			// The collider follows the same toggle that picks "comeOut", so the spikes only
			// collide while they are out.
			mCollider.enabled = cUtil.getUniversalTimeTOGGLE_1000ms();
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPIKES_SWITCHABLE)
		{
			cSwitchData tData = DBSwitch.getSafe(mLinkedPlaceholder.mFlagInt);
			if (tData == null)
			{
				return;
			}
			mSpineHelper.play(tData.mState > 0 ? "goAway" : "comeOut", false, 0, true, skipToEndOfAnimationIn);
			// The collider is on only while the spikes are out, at a switch state of 0 or below.
			mCollider.enabled = tData.mState <= 0;
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_SHOOT)
		{
			// The fixed shooter's animation is chosen by the placeholder flag; any other flag
			// value leaves the animation unchanged.
			switch(mLinkedPlaceholder.mFlagInt)
			{
				case ArrowShooter_cMapObject.TRAP_ARROW_FLAG_DIRECTION_0_UP:
					mSpineHelper.play("up", true, 0, true, false, true, 1);
					break;
				case ArrowShooter_cMapObject.TRAP_ARROW_FLAG_DIRECTION_1_DOWN:
					mSpineHelper.play("down", true, 0, true, false, true, 1);
					break;
				case ArrowShooter_cMapObject.TRAP_ARROW_FLAG_DIRECTION_2_LEFT:
					mSpineHelper.play("left", true, 0, true, false, true, 1);
					break;
				case ArrowShooter_cMapObject.TRAP_ARROW_FLAG_DIRECTION_3_RIGHT:
					mSpineHelper.play("right", true, 0, true, false, true, 1);
					break;
				case ArrowShooter_cMapObject.TRAP_ARROW_FLAG_DIRECTION_4_ROTATE_CW:
					mSpineHelper.play("rotateCW", true, 0, true, false, true, 1);
					break;
				case ArrowShooter_cMapObject.TRAP_ARROW_FLAG_DIRECTION_5_ROTATE_CCW:
					mSpineHelper.play("rotateCCW", true, 0, true, false, true, 1);
					break;
			}
		}
	}

	/// <summary>
	/// Plays the transition for a switch change that the caller has already matched to this object.
	/// It only animates: unlike state_SyncFromJustComeIntoScope, it does not update the
	/// switchable-spike collider.
	/// </summary>
	public void state_SyncToSwitchChanged_AlreadyCheckedSwitchMatches(cSwitchData s)
	{
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_SWITCH)
		{
			if (mSpineHelper != null)
			{
				mSpineHelper.play(s.mState > 0 ? "open" : "close", false, 0, true, false);
			}
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_GATE)
		{
			if (mSpineHelper != null)
			{
				mSpineHelper.play(s.mState > 0 ? "open" : "close", false, 0, true, false);
			}
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPIKES_SWITCHABLE)
		{
			if (mSpineHelper != null)
			{
				mSpineHelper.play(s.mState > 0 ? "goAway" : "comeOut", false, 0, true, false);
			}
		}
		else if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_ROTATINGSWITCH)
		{
			if (mSpineHelper != null)
			{
				mSpineHelper.play(s.mState > 0 ? "switchOn" : "switchOff", false, 1, true, false);
			}
		}
	}

	/// <summary>
	/// Also rewrites the chest's placeholder state, so processHit stops wobbling a chest once it is
	/// claimed.
	/// </summary>
	public void state_SyncToTreasureChanged_AlreadyCheckedTreasureMatches(cTreasureData t)
	{
		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_CHEST)
		{
			mSpineHelper.play(t.mHasBeenClaimed ? "open" : "close", false, 0, true, false);
			mLinkedPlaceholder.mCurrentState = t.mHasBeenClaimed ? cMapObjectPlaceholder.STATE_CHEST_OPEN : cMapObjectPlaceholder.STATE_ALIVE;
		}
	}


	//
	// MAP HP BAR
	//
	public cMapHPBar mapHPBar_Get(bool createIfNull)
	{
		// Passing false only queries, so it can return null.
		if (mMapHPBar == null && createIfNull)
		{
			mMapHPBar = cMapHPBar.container_SpawnNew(null, this);
		}
		return mMapHPBar;
	}
	public void mapHPBar_Remove()
	{
		if (mMapHPBar != null)
		{
			if (mMapHPBar.mLinked_MapObject == this) // if was previously linked to another mapobj, it would break.
			{
				mMapHPBar.setActive(false);
			}
			// The reference is dropped even when the bar now belongs to another object.
			mMapHPBar = null;
		}
	}


	/// <summary>
	/// Polls every 0.15 s and closes the door once no collider on the entity layers touches it.
	/// door_Close stops mCoroutine_Autodoor, which ends this loop.
	/// </summary>
	private IEnumerator coroutine_AutodoorClose()
	{
		bool tIsNotClosed = true;

		while (tIsNotClosed)
		{
			yield return new WaitForSeconds(0.15f);

			if (mCollider.IsTouchingLayers(cGameSettings.LAYERMASK_ANYENTITIES) == false)
			{
				door_Close(false);
			}
		}
	}


	//
	// STATIC MEMBER FUNCTIONS
	//
	public static cMapObject container_SpawnNew(cUniquePrefabData prefabDataIn)
	{
		cMapObject tMapObject;
		tMapObject = container_FindFree(prefabDataIn);
		
		return tMapObject;
	}
	/// <summary>
	/// Returns the first inactive pooled instance for this prefab, or else instantiates one,
	/// growing the array when it is full. Callers then bind it with initFromNewData.
	/// </summary>
	public static cMapObject container_FindFree(cUniquePrefabData prefabDataIn)
	{
		//
		// First search through the active in-use. this helps speed up setDistance
		//
		for (int i = 0; i < prefabDataIn.mMapPresenterTotal; i++)
		{
			if (!prefabDataIn.mMapPresenter_MapObject[i].mIsActive)
			{
				// increment the active in use.
				if (i >= prefabDataIn.mMapPresenterTotalInUse)
				{
					// Keeps mMapPresenterTotalInUse as a high-water mark so container_ClearAll
					// reaches this slot, e.g. reusing slot 7 while it is 5 raises it to 8.
					prefabDataIn.mMapPresenterTotalInUse = i + 1;
				}
				return prefabDataIn.mMapPresenter_MapObject[i];
			}
		}

		//
		// Arrays at capacity, resize it. Otherwise it wouldn't be added to the DBCellList values.
		//
		if (prefabDataIn.mMapPresenterTotal >= prefabDataIn.mMapPresenter_MapObject.Length)
		{
			// Grows the pool by a factor of 1.8 plus one, for example 10 slots to 19, so a length
			// of 0 or 1 grows too.
			System.Array.Resize(ref prefabDataIn.mMapPresenter_MapObject, (int)(prefabDataIn.mMapPresenter_MapObject.Length * 1.8f) + 1);
		}

		//
		// New map obj.
		//
		cMapObject tMapObject;
		// A new instance is parented under the map presenter node and has its components cached
		// before it is stored.
		tMapObject = cUtil.gameObject_InstantiateFromPrefab(prefabDataIn.mPrefab).GetComponent<cMapObject>();
		tMapObject.transform.parent = cMapPresenter.mParentNode_MapObject;
		tMapObject.initFromJustSpawned();

		prefabDataIn.mMapPresenter_MapObject[prefabDataIn.mMapPresenterTotal] = tMapObject;
		prefabDataIn.mMapPresenterTotal++;
		// The new instance fills the last slot, so every created slot now counts as in use.
		prefabDataIn.mMapPresenterTotalInUse = prefabDataIn.mMapPresenterTotal;

		return tMapObject;
	}

	/// <summary>
	/// Deactivates the first mMapPresenterTotalInUse instances of each prefab and rewinds the
	/// counter. mMapPresenterTotal is kept, so these instances are reused rather than recreated.
	/// </summary>
	public static void container_ClearAll()
	{
		cUniquePrefabData tUniquePrefabData = null;
		for (int i = 0; i < DBMapObject.mUniquePrefabData_Total; i++)
		{
			tUniquePrefabData = DBMapObject.mUniquePrefabData[i];
			for (int j = 0; j < tUniquePrefabData.mMapPresenterTotalInUse; j++)
			{
				tUniquePrefabData.mMapPresenter_MapObject[j].setActive(false);
			}
			tUniquePrefabData.mMapPresenterTotalInUse = 0;
		}
	}


	// FRAME

	public void Update()
	{
		if (!mIsActive)
		{
			return;
		}

		if (mMapObjectData == null)
		{
			return;
		}

		if (mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPIKES)
		{
			// Spikes replay only on frames this check reports, choosing the animation with the
			// same 1000 ms toggle used when they come into scope.
			if (cUtil.isUniversalTimeActiveThisFrame_1000ms())
			{
				mSpineHelper.play(cUtil.getUniversalTimeTOGGLE_1000ms() ? "comeOut" : "goAway", false, 0, true, false);
			}
		}

		//
		// ambience, note this doesn't actually play any sfx.
		if (mMapObjectData.mAudioCollection.mAmbienceType >= 0)
		{
			// Adds a volume point of weight 1 at this map position on every enabled frame.
			cAudioAmbienceManager.volumePoints_Add(mMapObjectData.mAudioCollection.mAmbienceType, mMapPosition, 1);
		}
	}
}
