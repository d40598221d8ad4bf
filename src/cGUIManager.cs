/*
 * Keeps a static, front-to-back list of open windows and two flags for whether any non-critical or
 * critical window is open. window_SetActive is the entry point: opening a listed window only moves
 * it to the front, opening a new one inserts it at index 0 and raises the matching flag, and
 * closing goes through window_Remove, which rebuilds both flags. Awake also shrinks the sub-scale
 * root on narrow screens and records the resulting scale.
 */
using UnityEngine;
using UnityEngine.UI;

	
public class cGUIManager : MonoBehaviour 
{
	public static cGUIManager mInstance=null;
	public static Transform mTransform_CurrentSubScaleObject=null;
	public static Transform mGameObjectContainer_DragAndDrop=null;
	public static cWindow[] mWindowContainer=new cWindow[40];
	public static int mWindowContainer_Total=0;
	public static bool mWindowContainer_AreAnyNonCriticalWindowsOpen=false;
	public static bool mWindowContainer_AreAnyCriticalWindowsOpen=false;
	private void Awake()
	{
		mInstance=this;
		mTransform_CurrentSubScaleObject=transform.Find("SubScale_REQUIRED");
		if(mTransform_CurrentSubScaleObject==null)
		{
			cGameSettings.GUI_SUBSCALE=1f;
			mGameObjectContainer_DragAndDrop=null;
			return;
		}
		// Below the minimum aspect ratio, the scale drops linearly with the shortfall. For
		// example, minimum 1.5, actual 1.3 and multiplier 2 give a factor of 1 - 0.2*2 = 0.6.
		// Wider screens keep the authored scale.
		float aAspectRatio=(float)cUtil.screen_GetW()/cUtil.screen_GetH();
		float aMinAspectRatioDiff=cGameSettings.GUI_SUBSCALE_MINSUPORTED_ASPECTRATIO-aAspectRatio;
		if(aAspectRatio<cGameSettings.GUI_SUBSCALE_MINSUPORTED_ASPECTRATIO)
		{
			mTransform_CurrentSubScaleObject.localScale=mTransform_CurrentSubScaleObject.localScale*(1f-aMinAspectRatioDiff*cGameSettings.GUI_SUBSCALE_MINSUPORTED_ASPECTRATIO_DIFFMULT);
		}
		cGameSettings.GUI_SUBSCALE=mTransform_CurrentSubScaleObject.localScale.x;
			
		mGameObjectContainer_DragAndDrop=mTransform_CurrentSubScaleObject.Find("DragAndDrop");
		mTransform_CurrentSubScaleObject.gameObject.SetActive(false);
	}
		
	public static void window_SetActive(cWindow windowIn,bool isActiveIn,bool pushToTopIfAlreadyActive=true)
	{
		if(isActiveIn)
		{
			for(int i=0;i<mWindowContainer_Total;i++)
			{
				if(mWindowContainer[i]==windowIn)
				{
					if(pushToTopIfAlreadyActive)
					{
						window_PushToTop(windowIn,i);
					}
					return;
				}
			}
			// The array grows by 10 slots when full. This must happen first, because pushing from
			// index mWindowContainer_Total writes to that slot while shifting.
			if(mWindowContainer_Total>=mWindowContainer.Length)
			{
				System.Array.Resize(ref mWindowContainer,mWindowContainer_Total+10);
			}
			window_PushToTop(windowIn,mWindowContainer_Total);
			mWindowContainer_Total++;
			// Passive windows change neither flag.
			if(windowIn.mWindowType==cWindow.WINDOWTYPE_NONCRITICAL)
			{
				mWindowContainer_AreAnyNonCriticalWindowsOpen=true;
			}else if(windowIn.mWindowType==cWindow.WINDOWTYPE_CRITICAL)
			{
				mWindowContainer_AreAnyCriticalWindowsOpen=true;
				cFadeManager.notify_CriticalWindow_Open();
			}
		}else{
			window_Remove(windowIn);
		}
		// The window is told its new state in every case except the early return for a window
		// already listed.
		windowIn.setActive_FromGUIManager(isActiveIn);
	}
	public static void window_PushToTop(cWindow windowIn,int alreadyFoundIndex=-1)
	{
		if(alreadyFoundIndex<0)
		{
			for(int i=0;i<mWindowContainer_Total;i++)
			{
				if(mWindowContainer[i]==windowIn)
				{
					alreadyFoundIndex=i;
					break;
				}
			}
		}
		if(alreadyFoundIndex<0)
		{
			return;//Should NOT be seen in any cases...
		}
		// Each entry before the found index moves back one place. For example, [A,B,C] with C at
		// index 2 becomes [C,A,B].
		for(int i=alreadyFoundIndex;i>0;i--)
		{
			mWindowContainer[i]=mWindowContainer[i-1];
		}
		mWindowContainer[0]=windowIn;
	}
	public static void window_Remove(cWindow windowIn)
	{
		// Both flags are cleared and rebuilt from every other listed window, so the removed
		// window's type no longer counts. This rebuild happens even when the window is not listed.
		mWindowContainer_AreAnyNonCriticalWindowsOpen=false;
		mWindowContainer_AreAnyCriticalWindowsOpen=false;
		int foundIndex=-1;
		for(int i=0;i<mWindowContainer_Total;i++)
		{
			if(mWindowContainer[i]==windowIn)
			{
				foundIndex=i;
			}else if(mWindowContainer[i].mWindowType==cWindow.WINDOWTYPE_NONCRITICAL)
			{
				mWindowContainer_AreAnyNonCriticalWindowsOpen=true;
			}else if(mWindowContainer[i].mWindowType==cWindow.WINDOWTYPE_CRITICAL)
			{
				mWindowContainer_AreAnyCriticalWindowsOpen=true;
			}
		}
		if(foundIndex<0)
		{
			return;//Should NOT be seen in any cases...
		}
		mWindowContainer_Total--;
		for(int i=foundIndex;i<mWindowContainer_Total;i++)
		{
			mWindowContainer[i]=mWindowContainer[i+1];
		}
		mWindowContainer[mWindowContainer_Total]=null;
		// Joypad GUI navigation is told about the removal only for windows linked to a player.
		if(windowIn.mLinkedPlayer!=null)
		{
			windowIn.mLinkedPlayer.mInputManager_Mem.mJoypadManager.guiNav_NotifyWindowRemoved(windowIn);
		}
	}
	/// <summary>
	/// Closes the player's equipment, shop and inventory windows, plus the shared options and
	/// full-map windows, when open. Entities not controlled by a player are ignored.
	/// </summary>
	public static void misc_HideAllWindowsFromPlayerHit(cEntity eIn)
	{
		cPlayer aPlayer=eIn.mControlledByPlayer;
		if(aPlayer==null)
		{
			return;
		}
			
		if(aPlayer.mWindow_Equipment.mIsActive)
		{
			aPlayer.mWindow_Equipment.setActive(false);
		}
		if(aPlayer.mWindow_Shop.mIsActive)
		{
			aPlayer.mWindow_Shop.setActive(false);
		}
		if(aPlayer.mWindow_Inventory.mIsActive)
		{
			aPlayer.mWindow_Inventory.setActive(false);
		}
			
		if(cWindow_Options.mSpecificClassInstance.mIsActive)
		{
			cWindow_Options.mSpecificClassInstance.setActive(false);
		}
		if(cWindow_Fullmap.mSpecificClassInstance.mIsActive)
		{
			cWindow_Fullmap.mSpecificClassInstance.setActive(false);
		}
	}
	public static void death_ShowWindow()
	{
	}
}
