/*
 * Tracks the current background and shows it on a sprite renderer in the scene. requestBackground
 * either sets the background at once or, when a fade is wanted and one is already showing, logs
 * and declines. setBackground loads the sprite by file name and scales it to fill the screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;


public class cBackgroundManager
{
    public static cBackgroundData mCurrentBackground = null;
    public static SpriteRenderer mSpriteRenderer = null;

    public static bool requestBackground_ReturnTrueIfImmediate(string fileNameIn, bool unloadAndScreenFadeIfNotCurrent = true)
    {
        // A fade is only considered when a background is already current. The first request always
        // sets immediately.
        if (unloadAndScreenFadeIfNotCurrent == true && mCurrentBackground != null)
        {
            //Request Transition
            cUtil.log("TODO: Do background transition");
            // False tells the caller nothing changed; the current background stays as it was.
            return false;
        }

        //Just set immediately
        setBackground(DBBackground.getByFileName(fileNameIn));
        return true;
    }


    private static void setBackground(cBackgroundData backgroundDataIn)
    {
        mCurrentBackground = backgroundDataIn;
        if (backgroundDataIn == null)
        {
            return;
        }

        if (mSpriteRenderer == null)
        {
            // The renderer is found once by its scene object name, then cached.
            mSpriteRenderer = GameObject.Find("BackgroundSpriteRenderer").GetComponent<SpriteRenderer>();
        }

        mSpriteRenderer.sprite = cUtil.gameObject_LoadSpriteFromResourcesFolder(cGameSettings.PATH_RESOURCE_BACKGROUNDS + mCurrentBackground.mFileName);
        cUtil.sprite_SetScaleToFillScreen(mSpriteRenderer, true);

    }

    public static void updateManual()
    {

    }

}
