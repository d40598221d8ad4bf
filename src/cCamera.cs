/*
 * Drives the camera through static state shared by the game. Awake records the camera, its z depth
 * and its world width and height. Update then waits up to three frames, or until the orthographic
 * height changes, before it finalises the pixel-perfect scale and starts the current app state.
 * FixedUpdate does nothing until that is done. After it, FixedUpdate damps the position toward the
 * followed entity, adds vertical shake, moves the transform and syncs the map presenter and
 * minimap. followTarget_Set and followTarget_TeleportToInstantly snap to the target with no
 * damping.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;


public class cCamera : MonoBehaviour
{
    public static GameObject mGameObjectInstance = null;
	public static Camera mCameraComponent = null;
    private static float mInitialZValue = 0f;
	public static cEntity mFollowGameObject = null;
	/// <summary>
	/// Per-axis current and target world coordinates. FixedUpdate eases the current value toward
	/// the target each step.
	/// </summary>
	private static cPercChanger mPercChanger_FollowX = new cPercChanger(0f,0f,cGameSettings.CAMERA_LERPSPEED);
	private static cPercChanger mPercChanger_FollowY = new cPercChanger(0f,0f,cGameSettings.CAMERA_LERPSPEED);
    /// <summary>
    /// Frames left before the init check; a float that counts down by 1.
    /// </summary>
    private static float mPixelPerfect_FramesSinceAwake = 0f;
    /// <summary>
    /// World height at init, compared each frame to see whether the real screen size has resolved
    /// yet.
    /// </summary>
    private static float mPixelPerfect_OriginalCamH = 0f;

    public static cMapPosition mMapPosition = null;
	
	private static bool mShake_IsActive = false;
	/// <summary>
	/// mCurrent is the vertical shake offset. The target's sign is chosen at random on each
	/// request.
	/// </summary>
	private static cPercChanger mPercChanger_CameraShake = new cPercChanger(0f,10f,0f);

    /// <summary>
    /// Per-instance flag that stays false until Update finishes pixel-perfect init. It gates both
    /// Update and FixedUpdate.
    /// </summary>
    private bool mHasFullyInited = false;

    /// <summary>
    /// Last camera position with shake included, read by distance-based audio.
    /// </summary>
    public static Vector2 mCurrentTransformPosition_AsVector2;



    private void Awake()
    {
		mGameObjectInstance = gameObject;
		mCameraComponent = mGameObjectInstance.GetComponent<Camera>();
		mInitialZValue = transform.position.z;
		
        //See Update() below for further init code
        float unityH = mCameraComponent.orthographicSize * 2f;
        float unityW = unityH * mCameraComponent.aspect;

        cUtil.setUnityCameraWH(unityW, unityH);
        
        pixelPerfect_SetFromAppStateGameInit();

        mMapPosition = new cMapPosition(0f, 0f, 0);


        cUtil.log("Camera AWAKE UnityW=" + cUtil.mUnityW + ", UnityH=" + cUtil.mUnityH);
    }
	
	public static void setBackgroundColor(ref Color colorIn)
	{
		if(mCameraComponent != null)
		{
			mCameraComponent.backgroundColor = colorIn;
		}
	}


    public static void followTarget_Set(cEntity gameObjectIn)
	{
        // With following disabled, the target is not stored and the camera does not snap.
        if(cGameSettings.CAMERA_ALLOWFOLLOWTARGET == false)
        {
            return;
        }

        mFollowGameObject = gameObjectIn;
		followTarget_TeleportToInstantly();
	}


	
	public static void followTarget_TeleportToInstantly()
	{
		if(mFollowGameObject == null)
		{
			return;
		}
		// Setting current and target to the same value leaves damping no distance to cover, so the
		// camera jumps.
		mPercChanger_FollowX.setCurrentAndTarget_AsSame(mFollowGameObject.transform.position.x);
		mPercChanger_FollowY.setCurrentAndTarget_AsSame(mFollowGameObject.transform.position.y);

        //Refresh minimap and entities
        mMapPosition.mMapIndex = mFollowGameObject.mMapPosition.mMapIndex;

		Vector3 pos = new Vector3(mPercChanger_FollowX.mCurrent, mPercChanger_FollowY.mCurrent, mInitialZValue);
		mGameObjectInstance.transform.position = pos;
        mCurrentTransformPosition_AsVector2 = (Vector2)pos;
        // The map position is taken from the unshaken position.
        mMapPosition.setFromUnityPosition(mGameObjectInstance.transform.position);

        cWindow_Minimap.mSpecificClassInstance.sync();
    }
	
	
	public static void shake_Request(float multIn)
	{
        if (cGameSettings.CAMERA_SHAKE_ENABLED == false)
        {
            return;
        }

        // Example: a request of 5 with a cap of 2 becomes 2 times the shake multiplier.
        float val = Mathf.Min(multIn, cGameSettings.CAMERA_SHAKE_REQUESTMULTMAX) * cGameSettings.CAMERA_SHAKE_MULT;
		
		// A request weaker than the size of the pending target is dropped, so a strong shake is
		// not cut short.
		if(val < cUtil.getPositiveFloat(mPercChanger_CameraShake.mTarget))
		{
			//don't override a strong target
			return;
		}
		//Users who spam will get stronger shake, so less spam will appear, but for a more compressed group of events
		mPercChanger_CameraShake.setTarget(val * cUtil.randomFloat1orMinus1());
		mShake_IsActive = true;
	}
	
	public static void shake_Update(ref Vector3 positionIn)
	{
        // While the changer is still moving, only the offset is applied.
        if (mPercChanger_CameraShake.updateLinear(Time.deltaTime))
        {
            positionIn.y += mPercChanger_CameraShake.mCurrent;
            return;
        }
        else
        {
            // Once the target is reached, the target shrinks to 70% each step, for example 4, then
            // 2.8, then 1.96, until it is near enough zero to snap to 0. This makes the shake
            // decay over time.
            if (mPercChanger_CameraShake.mTarget != 0f)
            {
                if (Mathf.Approximately(mPercChanger_CameraShake.mTarget, 0f))
                {
                    mPercChanger_CameraShake.mTarget = 0f;
                }
                else
                {
                    mPercChanger_CameraShake.mTarget *= 0.7f;
                }
                positionIn.y += mPercChanger_CameraShake.mCurrent;
                return;
            }
        }
        // Reached only when the changer has settled and the target is exactly zero, which ends the
        // shake.
        mShake_IsActive = false;
    }
	


	public static void pixelPerfect_SetFromAppStateGameInit()
	{
		mPixelPerfect_OriginalCamH = cUtil.mUnityH;
		// Gives the engine up to three frames to report the final screen height.
		mPixelPerfect_FramesSinceAwake = 3;//wait 3 frames now to check 
	}

	
    public void Update()
    {
        //Pixel Perfect init on first and second frame
		//NOTE: After first frame, Unitys real H could still not be resolved yet, so also need to check
		if(mHasFullyInited)
		{
			return;
		}

		if(mPixelPerfect_FramesSinceAwake > 0)
		{
			mPixelPerfect_FramesSinceAwake -= 1f;
            // Init finishes when the countdown runs out, or earlier if the height differs from the
            // one recorded at init.
            if(mPixelPerfect_FramesSinceAwake <= 0 || mPixelPerfect_OriginalCamH != mCameraComponent.orthographicSize * 2f)
			{
                mHasFullyInited = true;
                mPixelPerfect_FramesSinceAwake = 0;

                float unityH = mCameraComponent.orthographicSize * 2f;
                float unityW = (unityH) * mCameraComponent.aspect;
                // Divides the new height by the current setting and stores the result in its
                // place. Example: a height of 10 over 5 gives 2 and a reciprocal of 0.5. The flag
                // set above keeps this from running twice.
                cGameSettings.CAMERA_PIXELPERFECTSCALE = unityH / cGameSettings.CAMERA_PIXELPERFECTSCALE;
                cGameSettings.CAMERA_PIXELPERFECTSCALE_1OVER = 1f / cGameSettings.CAMERA_PIXELPERFECTSCALE;

                cUtil.setUnityCameraWH(unityW, unityH);
                
				// The GUI scale object is only switched on once the sizes are final.
				if(cGUIManager.mTransform_CurrentSubScaleObject)
                {
					cGUIManager.mTransform_CurrentSubScaleObject.gameObject.SetActive(true);
                }
                // The app state starts only now, so its setup sees the resolved camera size.
                cCore.mAppState_Current.init_StartAndLoadNowEverythingIsReady();
            }
            return;
        }
    }
	    
	public void FixedUpdate()
    {
		if(mHasFullyInited == false)
		{
			return;
		}

        bool camPositionJustMoved = false;
        if(mFollowGameObject != null)
        {
            mPercChanger_FollowX.setTarget(mFollowGameObject.transform.position.x);
            mPercChanger_FollowY.setTarget(mFollowGameObject.transform.position.y);
        }

		
        // Both axes are updated every step; neither call is skipped when the other reports
        // movement.
        if (mPercChanger_FollowX.updateDampening()) { camPositionJustMoved = true; }
        if(mPercChanger_FollowY.updateDampening()) { camPositionJustMoved = true; }

        //Inset camera shake and move to center here
		if(camPositionJustMoved || mShake_IsActive)
		{
			Vector3 pos = new Vector3(mPercChanger_FollowX.mCurrent, mPercChanger_FollowY.mCurrent, mInitialZValue);

            //Get back current map position before shake so the minimap entity and enemies etc, easier and "tiled" looking
            Vector3 transformPosBeforeShake = pos;
            shake_Update(ref pos);
            transform.position = pos;
            mCurrentTransformPosition_AsVector2 = (Vector2)pos;
            mMapPosition.setFromUnityPosition(transformPosBeforeShake);

            //Update everything related to camera position
            cMapPresenter.sync_FromCameraMovement((int)mMapPosition.mX, (int)mMapPosition.mY);
            cWindow_Minimap.mSpecificClassInstance.sync();
        }

        

    }
	
}
