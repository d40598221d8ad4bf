/*
 * Base for the app states, with two virtual setup phases, one before the camera is ready and one
 * once everything is ready, plus an updateManual hook.
 */
using UnityEngine;

public class cAppState : MonoBehaviour
{
    public bool mHasBeenFullyInited;

    public const int APPSTATETYPE_SPLASH = 1, APPSTATETYPE_MAINMENU = 2, APPSTATETYPE_GAME = 3;
    public int mAppStateType;

    public static bool mHasSplashBeenInit = false;

    public cAppState()
    {

    }

    public virtual void init_BeforeCameraReady()
    {

    }

    public virtual void init_StartAndLoadNowEverythingIsReady()
    {

    }

    public virtual void updateManual()
    {
        
    }
}
