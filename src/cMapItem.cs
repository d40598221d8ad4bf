using System;
using UnityEngine;
using Spine;
using Spine.Unity;


#pragma warning disable CS0168 // Variable is created but will not be used
#pragma warning disable 219 //variables is assigned but never used


public class cMapItem : MonoBehaviour //linked to cMapPresenter.mParentNode_MapItem
{
    /// <summary>
    /// Shared pool of map item objects. Entries are deactivated, never destroyed, so they can be
    /// reused.
    /// </summary>
    public static cMapItem[] mStaticArray = new cMapItem[100];
    public static int mStaticArrayTotal = 0;
    public static int mStaticArrayTotalInUse = 0;
    public cItem mLinkedItem; //null if it's made as a map graphic instead of with an item
    //
    public bool mIsActive;
    public float mHasJustBeenDropped_TimeLeft;
    //
    SpriteRenderer mSpriteRenderer;
    Collider2D mCollider;    
    cUnityAnimationHelper mUnityAnimationHelper;
    //
    public bool initFromJustSpawned()
    {
        this.mSpriteRenderer = this.transform.Find("child").GetComponent<SpriteRenderer>();
        this.mCollider = this.GetComponent<Collider2D>();
        mUnityAnimationHelper = new cUnityAnimationHelper(this.transform.GetComponent<Animator>());
        this.enabled = false;
        return true;
    }
    public bool initFromNewData(cItem itemIn)
    {
        mLinkedItem = itemIn;
        mLinkedItem.mLinkedMapItem = this; //map item linked!
        transform.position = itemIn.mMapPosition.getUnityPosition();
        //trigger sorting order also...
        this.setSortingOrder();
        mSpriteRenderer.sprite = itemIn.mItemData.mSprite;
        this.setActive(true);
        mCollider.enabled = true;

        mUnityAnimationHelper.play("mapItem_BounceOnFloor" , false, false);
        mUnityAnimationHelper.setSpeed(cUtil.randomFloat(0.8f, 1.1f));

        // Freshly dropped items cannot be picked up for 0.5 seconds, and Update runs only during
        // that time.
        if (itemIn.mMapMarkedAsJustBeenDropped) { this.mHasJustBeenDropped_TimeLeft = 0.5f; this.enabled = true; }
        else { this.mHasJustBeenDropped_TimeLeft = 0; this.enabled = false; }

        return true;
    }
    //this is for map items that haveh graphics but aren't item data
    //looks like a feature that looks like a THING, but isn't, and is purely aesthetic, like a ammo spawn point
    //im going to use this for the ZONE drops!
    //      (TIME)    ZONE0 -> ZONE 1 -> ZONE 2
    //     (RARITY)   common   rare    epic
    //  (CATEGORY)    UI_...    ...
    public bool initFromNewData_AsMapGraphic(cItemData itemDataIn, cMapPosition mapPositionIn)
    {
        mLinkedItem = null;
        // Map graphics are shifted down half a tile and have their collider off, so they never
        // trigger a pickup.
        transform.position = mapPositionIn.getUnityPosition(cGameSettings.ITEM_MAP_MAPGRAPHIC_TILEOFFSETX, cGameSettings.ITEM_MAP_MAPGRAPHIC_TILEOFFSETY);//shift down by half a tile, because we want to spawn from the middle
        //trigger sorting order also...
        this.setSortingOrder_AsMapGraphic(mapPositionIn);
        mSpriteRenderer.sprite = itemDataIn.mSprite;
        this.mCollider.enabled = false;
        this.setActive(true);
        mCollider.enabled = false;
        this.enabled = false; //disable update script
        mUnityAnimationHelper.play("mapItem_MapGraphic", false, false);
        mUnityAnimationHelper.setSpeed(1);
        
        return true;
    }
    //
    public void setActive(bool valIn)
    {
        if (valIn) { this.mIsActive = true; this.gameObject.SetActive(true); }
        else
        {
            this.mIsActive = false;

            //detach linkage if has one (this is desirable very much)
            if ((mLinkedItem != null) && (mLinkedItem.mLinkedMapItem == this))
            {
                mLinkedItem.mLinkedMapItem = null;
            }

            this.gameObject.SetActive(false);
            transform.position = new Vector2(0, 0);//move off screen       
            //remove link if item picked up etc.
        }
    }
    //
    //safe to use - linked to bounce!
    public void setSortingOrder()
    {
        mSpriteRenderer.sortingLayerID = cGameSettings.SORTINGORDER_ID_MAPITEM_NORMALITEM; //MapObject
        // Sort order follows map y, nudged by 0.02 so items sort on the y-derived order beside map
        // objects.
        mSpriteRenderer.sortingOrder = cUtil.calcSortingOrderFromMapPosition(mLinkedItem.mMapPosition.mY - 0.02f);//but calculated from y pos, same as MapObjects//downwards shompensate for level163
    }
    //this puts the lowest on the bottom layer of the stuff theuh uh
    public void setSortingOrder_AsMapGraphic(cMapPosition mapPositionIn)
    {
        mSpriteRenderer.sortingLayerID = cGameSettings.SORTINGORDER_ID_MAPITEM_MAPGRAPHIC; //MapObject
        mSpriteRenderer.sortingOrder = cUtil.calcSortingOrderFromMapPosition(mapPositionIn.mY - 0.02f);//but calculated from y pos, same as MapObjects//downwards shompensate for level163
    }
    //
    public bool canBePickedUp()
    {
        return (this.mHasJustBeenDropped_TimeLeft <= 0);
    }
    private void anim_HandleEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "requestDelete")
        {
        }
    }
    private void anim_Unity_RequestDelete()
    {
        this.setActive(false);
    }
    //
    //
    public static cMapItem container_SpawnNew()
    {
        cMapItem freeMapItem = container_FindFree();

        return freeMapItem;
    }			
    //sol 3: (fastest, but less memory efficient than solution 2and1
    private static cMapItem container_FindFree()
    {
        //find free item - make sure to maintain the mTotalInUse properly, and also check that the object has not already been deleted 
        for (int i = 0; i < cMapItem.mStaticArrayTotal; ++i)
        {
            if (!cMapItem.mStaticArray[i].mIsActive)
            {
                // mStaticArrayTotalInUse is a high-water mark that container_ClearAll uses to
                // limit its loop.
                if(i >= mStaticArrayTotalInUse) { mStaticArrayTotalInUse = i + 1; }
                return cMapItem.mStaticArray[i]; 
            }
        }

        // compliment: make room in total container
        if (cMapItem.mStaticArrayTotal >= mStaticArray.Length)
        {
            System.Array.Resize<cMapItem>(ref cMapItem.mStaticArray, cMapItem.mStaticArray.Length + 40);
        }
        // compliment: make room in active container
        cMapItem mapItemRef = cSpawnManager.spawnMapItem().GetComponent<cMapItem>();
        mapItemRef.transform.parent = cMapPresenter.mParentNode_MapItem;
        mapItemRef.initFromJustSpawned();//once per instance
        cMapItem.mStaticArray[cMapItem.mStaticArrayTotal] = mapItemRef;
        cMapItem.mStaticArrayTotal++;
        mStaticArrayTotalInUse = cMapItem.mStaticArrayTotal;
        return mapItemRef;
    }
    //
    public static void container_ClearAll()
    {
        for (int i = 0; i < mStaticArrayTotalInUse; ++i)
        {
            cMapItem.mStaticArray[i].setActive(false);
        }
        mStaticArrayTotalInUse = 0;
    }
    //

    public void Update()
    {
        // Counts down the drop window and then disables itself so Update stops running.
        mHasJustBeenDropped_TimeLeft -= Time.deltaTime;
        if(mHasJustBeenDropped_TimeLeft <= 0) { this.enabled = false; }
    }
}
