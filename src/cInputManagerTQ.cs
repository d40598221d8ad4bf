/*
 * Extends the shared input manager with this game's button handling for one player. The GUI pass
 * only closes the open inventory window when the inventory key is freshly pressed. The in-game
 * pass logs joypad presses and then handles at most one action per call, in fixed priority: quick
 * save, options, full map, interaction, then the equipment window. Each branch marks its keyboard,
 * touch and joypad buttons handled before opening a window, so one press triggers only one action.
 */
using UnityEngine;

public class cInputManagerTQ : cInputManager
{
	public cInputManagerTQ (cPlayer pIn) : base (pIn)
	{
	}

	public override void processButtons_InGUI ()
	{
		cEntity e = mLinkedPlayer.mCurrentlyControllingEntity;
		// Every link is null-checked because the controlled entity may have no controlling player
		// or inventory window.
		if (e != null && e.mControlledByPlayer != null && e.mControlledByPlayer.mWindow_Inventory != null && e.mControlledByPlayer.mWindow_Inventory.mIsActive && mButtonKB_Inventory.mIsFreshPress) {
			mButtonKB_Inventory.flagDownFreshPressOrRelease ();
			e.mControlledByPlayer.mWindow_Inventory.toggleActive ();
			return;
		}
	}

	public override void processButtons_InGame ()
	{
		// Logs presses of the first joypad's buttons 0 to 18; other input is unaffected.
		for (int i = 0; i < 19; i++) {
			if (Input.GetKeyDown (KeyCode.Joystick1Button0 + i)) {
				cUtil.log ("Keycode down! index=" + i);
			}
		}

		if (mButtonKB_QuickSave.mIsFreshPress) {
			mButtonKB_QuickSave.flagDownFreshPressOrRelease ();
			cGameSaveManager.saveCurrentGame (true);
			return;
		} else if (mButton_Start.mIsFreshPress || mButtonKB_Escape.mIsFreshPress || mJoypadManager.mButton_Start.mIsFreshPress) {
			mButton_Start.flagDownFreshPressOrRelease ();
			mButtonKB_Escape.flagDownFreshPressOrRelease ();
			mJoypadManager.mButton_Start.flagDownFreshPressOrRelease ();
			cWindow_Options.mSpecificClassInstance.setActive_OverrideLinkedPlayer_ONLY_FOR_SHARED_WINDOWS (true, mLinkedPlayer);
			return;
		} else if (mButtonKB_Map.mIsFreshPress || mJoypadManager.mButton_Triangle.mIsFreshPress) {
			mButtonKB_Map.flagDownFreshPressOrRelease ();
			// Select is also marked handled here, although the condition does not test it.
			mJoypadManager.mButton_Select.flagDownFreshPressOrRelease ();	
			mJoypadManager.mButton_Triangle.flagDownFreshPressOrRelease ();		
			cWindow_Fullmap.mSpecificClassInstance.setActive_OverrideLinkedPlayer_ONLY_FOR_SHARED_WINDOWS (true, mLinkedPlayer);
			return;
		} else if (mButton_Cross.mIsFreshPress || mButtonKB_Interact.mIsFreshPress || mJoypadManager.mButton_Cross.mIsFreshPress) {
			mButton_Cross.flagDownFreshPressOrRelease ();
			mButtonKB_Interact.flagDownFreshPressOrRelease ();
			mJoypadManager.mButton_Cross.flagDownFreshPressOrRelease ();
			cInteractionManager im = mLinkedPlayer.getInteractionManager ();
			// With no interaction manager the press is still consumed, and nothing happens.
			if (im != null) {
				im.interaction_RequestProcess ();
			}
			return;
		} else if (mButton_Circle.mIsFreshPress || mButtonKB_Inventory.mIsFreshPress || mJoypadManager.mButton_Circle.mIsFreshPress) {
			mButton_Circle.flagDownFreshPressOrRelease ();
			mButtonKB_Inventory.flagDownFreshPressOrRelease ();
			mJoypadManager.mButton_Circle.flagDownFreshPressOrRelease ();
			// The inventory key and circle buttons open the equipment window, not the inventory
			// window.
			mLinkedPlayer.mWindow_Equipment.toggleActive ();
			return;
		}
	}
}
