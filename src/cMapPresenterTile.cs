using UnityEngine;

#pragma warning disable 0649

/// <summary>
/// Tile sprite behaviour that stays disabled, and so skips Update, unless a non-null behaviour type
/// is set. For the water-animation type it changes the sprite on frames that the shared 250 ms
/// timer marks active, choosing a variation from the linked terrain data with that timer's counter.
/// </summary>
public class cMapPresenterTile : MonoBehaviour
{
    public bool mLOS_IsBlack = true; //DEPRECATED
    public bool mLOS_IsBlack_Final = true; //DEPRECATED


    /// <summary>
    /// Caches the renderer and disables the component, so idle tiles cost no Update call.
    /// </summary>
    private void Awake()
    {
        mSpriteRenderer = GetComponent<SpriteRenderer>();
        enabled = false;
    }

    public const int BEHAVIOURTYPE_NULL = 0;
    public const int BEHAVIOURTYPE_2D_WATERANIMATION = 1;

    public SpriteRenderer mSpriteRenderer;

    public cTerrainData mCurrentLinkedTerrainData;

    public bool mLOS_HasBeenDone = false;
    public bool mLOS_BakedValue = false;

    public int mCurrentUpdateBehaviourType = BEHAVIOURTYPE_NULL;

    public void setBehaviourType(int typeIn)
    {
        mCurrentUpdateBehaviourType = typeIn;
        if (mCurrentUpdateBehaviourType == BEHAVIOURTYPE_NULL)
            enabled = false;
        else
            enabled = true;
    }

    void Update()
    {
        if (mCurrentUpdateBehaviourType == BEHAVIOURTYPE_2D_WATERANIMATION)
        {
            if (cUtil.isUniversalTimeActiveThisFrame_250ms() == true && mCurrentLinkedTerrainData != null)
            {
                // Every water tile reads the same counter on the same frame, so they all change
                // sprites together.
                mSpriteRenderer.sprite = mCurrentLinkedTerrainData.resolveSprite(cUtil.mUniversalTimeLeft_Counter_250ms);
            }
        }

    }
}
