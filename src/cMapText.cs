/*
 * Pooled floating texts placed at map positions; each drifts upward, fades over its last moments
 * and then hides itself. container_SpawnNew hands out the first inactive instance or spawns a new
 * one under the map text node. initFromNewData then positions, colours and shows it, preferring
 * TextMeshPro over TextMesh.
 */
using UnityEngine;
using TMPro;


public class cMapText : MonoBehaviour
{
    /// <summary>
    /// Pool of all created instances; container_ClearAll walks only the first
    /// mStaticArrayTotalInUse of them.
    /// </summary>
    public static cMapText[] mStaticArray = new cMapText[100];
    public static int mStaticArrayTotal = 0;
    public static int mStaticArrayTotalInUse = 0;
    public bool mIsActive;
    private Renderer mRenderer;
    private TextMesh mTextMesh;
    private TextMeshPro mTextMeshPro;
    private Color mColor;
    private Vector2 mPosition = new Vector2();
    /// <summary>
    /// Seconds until the text hides; fading starts once it drops to MAPTEXT_STARTTOFADEOUTTIME.
    /// </summary>
    public float mTimeLeft = 1.0f;

    /// <summary>
    /// Caches components once per spawned object. container_FindFree calls it before the first
    /// initFromNewData, which needs mRenderer for sorting.
    /// </summary>
    public bool initFromJustSpawned()
    {
        mRenderer = GetComponent<Renderer>();
        mRenderer.sortingLayerID = cGameSettings.SORTINGORDER_ID_MAPTEXT;

        mTextMesh = GetComponent<TextMesh>();
        mTextMeshPro = GetComponent<TextMeshPro>();

        return true;
    }

    public bool initFromNewData(ref string stringIn, cColor colIn, cMapPosition mapPositionIn)
    {
        transform.position = mapPositionIn.getUnityPosition(cGameSettings.MAPTEXT_TILEOFFSETX, cGameSettings.MAPTEXT_TILEOFFSETY);
        // Keeps the start position so Update can move the text up from there.
        mPosition = transform.position;
        setSortingOrder(mapPositionIn);

        mColor = ((colIn == null) ? (cColor.mColor_White.mColor) : colIn.mColor);
        mTimeLeft = cGameSettings.MAPTEXT_DURATION;

        if (mTextMeshPro)
        {
            mTextMeshPro.color = mColor;
            mTextMeshPro.text = stringIn;
        }
        else if (mTextMesh)
        {
            mTextMesh.color = mColor;
            mTextMesh.text = stringIn;
        }

        setActive(true);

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
            gameObject.SetActive(false);
            transform.position = new Vector2(0, 0);
        }
    }

    public void setSortingOrder(cMapPosition mapPositionIn)
    {
        // Computes the sorting order from a map y 0.02 below the given position.
        mRenderer.sortingOrder = cUtil.calcSortingOrderFromMapPosition(mapPositionIn.mY - 0.02f);
    }

    private void anim_HandleEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "requestDelete")
        {
        }
    }

    private void anim_Unity_RequestDelete()
    {
        setActive(false);
    }

    public static cMapText container_SpawnNew()
    {
        cMapText aResult = container_FindFree();
        return aResult;
    }

    static cMapText container_FindFree()
    {
        for (int a = 0; a < mStaticArrayTotal; ++a)
        {
            if (!mStaticArray[a].mIsActive)
            {
                // Raises the in-use bound to cover a reused slot: after container_ClearAll sets it
                // to 0, reusing slot 0 sets it to 1.
                if (a >= (mStaticArrayTotalInUse)) mStaticArrayTotalInUse = a + 1;
                return mStaticArray[a];
            }
        }

        if (mStaticArrayTotal >= mStaticArray.Length)
        {
            // Grows the pool by 40 slots when it is full.
            System.Array.Resize(ref mStaticArray, mStaticArray.Length + 40);
        }

        cMapText aResultEntity = cSpawnManager.spawnMapText().GetComponent<cMapText>();
        aResultEntity.transform.SetParent(cMapPresenter.mParentNode_MapText, true);
        aResultEntity.initFromJustSpawned();
        mStaticArray[mStaticArrayTotal] = aResultEntity;
        mStaticArrayTotal++;
        //inUse searcher cannot be 0, as 0 means it returns first itempool entity, even if its the last thing it could do
        //this messed with when the player gets its first item.
        mStaticArrayTotalInUse = mStaticArrayTotal;

        return aResultEntity;
    }

    public static void container_ClearAll()
    {
        for (int a = 0; a < mStaticArrayTotalInUse; ++a) mStaticArray[a].setActive(false);
        mStaticArrayTotalInUse = 0;
    }

    public void Update()
    {
        if (!mIsActive) return;

        mTimeLeft -= Time.deltaTime;
        if (mTimeLeft <= 0.0f)
        {
            setActive(false);
            return;
        }
        else if (mTimeLeft <= cGameSettings.MAPTEXT_STARTTOFADEOUTTIME)
        {
            // Alpha falls linearly to 0: with a fade time of 0.5 s and 0.25 s left, alpha is 0.5.
            mColor.a = mTimeLeft / cGameSettings.MAPTEXT_STARTTOFADEOUTTIME;
            if (mTextMeshPro)
            {
                mTextMeshPro.color = mColor;
            }
            else if (mTextMesh)
            {
                mTextMesh.color = mColor;
            }

        }

        // Rises from the stored start position at MAPTEXT_MOVESPEED_Y units per second.
        mPosition.y += Time.deltaTime * cGameSettings.MAPTEXT_MOVESPEED_Y;
        transform.position = mPosition;
    }
}
