/*
 * Tracks which interactive map object the owning entity's trigger collider is touching, and acts
 * on it when asked. Entering a map-object trigger checks whether it can be used, records it as
 * current, shows a floating bubble above it and may request point-of-interest discovery. Leaving
 * clears the state only if it was the current object. interaction_RequestProcess dispatches the
 * current object by base type to cGameChanger requests, and most branches reset afterwards.
 * Touching a pickable map item requests its pickup at once, with no bubble step.
 */
using UnityEngine;

#pragma warning disable CS0168 // Variable is created but will not be used
#pragma warning disable 219 //variables is assigned but never used

public class cInteractionManager : MonoBehaviour
{
    /// <summary>
    /// Converted to world units in mapInteractionBubble_Show by multiplying by
    /// cGameSettings.UNITY_TILEH, so 1.0 lifts the bubble exactly one tile height above the
    /// object's position.
    /// </summary>
    public const float MAPINTERACTIONBUBBLE_OFFSETYTILES = 1.0f; //move up 1 block up for the object
    public Collider2D mCollider;
    public GameObject mMapInteractionBubble;
    public cEntity mBelongToEntity; //of course player!

    /// <summary>
    /// Set only by interaction_RequestSync and cleared by reset; null means
    /// interaction_RequestProcess does nothing.
    /// </summary>
    public cMapObject mCurrentInteraction_MapObject;
    public cMapItem mCurrentInteraction_MapItem;

    void Awake()
    {
        mCollider = this.GetComponent<Collider2D>();
        // The bubble is spawned once and hidden straight away, so it stays invisible until a
        // trigger makes it current.
        mMapInteractionBubble = cSpawnManager.spawnGUIMapInteraction();
        mapInteractionBubble_Hide();

        //persist this info too
        DontDestroyOnLoad(this);
        // The bubble is a separate object from this one, so it needs its own call to survive scene
        // loads along with this component.
        DontDestroyOnLoad(mMapInteractionBubble);
    }
    public void reset()
    {
        mCurrentInteraction_MapObject = null;
        mapInteractionBubble_Hide();
    }
    public void mapInteractionBubble_Show(Vector3 posIn)
    {
        mMapInteractionBubble.SetActive(true);
        // posIn is a Vector3 copy, so raising it here does not move the object it came from.
        posIn.y += cInteractionManager.MAPINTERACTIONBUBBLE_OFFSETYTILES * cGameSettings.UNITY_TILEH;
        mMapInteractionBubble.transform.position = posIn;
    }
    public void mapInteractionBubble_Hide()
    {
        // Unity objects test false once destroyed, so hiding stays harmless if the bubble is gone.
        if (mMapInteractionBubble)
        {
            mMapInteractionBubble.SetActive(false);
        }
    }

    //trigger processing
    void OnTriggerEnter2D(Collider2D c)
    {
        if(c.gameObject.layer == cGameSettings.LAYER_MAPOBJECT)
        {
            cMapObject mo = c.gameObject.GetComponent<cMapObject>();
            // The component may be missing on an object in this layer, so it is checked before its
            // data is read.
            if (mo && mo.mMapObjectData.mIsInteractive)
            {
                interaction_RequestSync(mo);
            }
            // Returning keeps the two layer branches exclusive for a single collider.
            return;
        }
        if(c.gameObject.layer == cGameSettings.LAYER_MAPITEM)
        {
            cMapItem mi = c.gameObject.GetComponent<cMapItem>();
            // canBePickedUp stays false while the item's just-dropped timer runs, so a freshly
            // thrown item is not grabbed back on the same contact.
            if(
                mi.canBePickedUp()                
                )
            {
                cGameChanger.itemMap_RequestPickUp(mi, this.mBelongToEntity, true);
            }
            return;
        }
    }
    void OnTriggerExit2D(Collider2D c)
    {
        if (c.gameObject.layer == cGameSettings.LAYER_MAPOBJECT)
        {
            // Leaving an object other than the current one changes nothing, because the resync
            // compares it first.
            this.interaction_ResyncFromObjectLeft(c.gameObject.GetComponent<cMapObject>());
        }
    }

    //m interaction
    public void interaction_RequestProcess()
    {
        if (mCurrentInteraction_MapObject != null)
        {
            interaction_Process(mCurrentInteraction_MapObject);
        }
    }
    //whenever you perform stuff like this, if something else is performing it, you should also do other stuff
    //like, when the MapObject changes state when it's updating, it should also request that the interaction manager gets resynced

    public void interaction_RequestSync(cMapObject moIn)
    {
        // A failed check leaves any previous current object and the bubble as they were.
        if (this.interaction_CanInteractWith(moIn))
        {
            // A later enter replaces an earlier one, so only the most recently entered usable
            // object is held.
            this.mCurrentInteraction_MapObject = moIn;
            this.mapInteractionBubble_Show(moIn.transform.position);
            //send question if this can give discovery info
            if (moIn.mMapObjectData.potentiallyHasPOIDiscoveryInfo())
            {
                cGameChanger.poi_RequestDiscover(moIn.mLinkedPlaceholder.mFlagInt);
            }
        }
    }
    public void interaction_ResyncFromObjectLeft(cMapObject moIn)
    {
        if (moIn == mCurrentInteraction_MapObject)
        {
            this.reset();
        }
    }
    public bool interaction_CanInteractWith(cMapObject moIn)
    {
        if (!moIn.mMapObjectData.mIsInteractive) { return false; }

        // Switches are usable only until permanently activated, and chests only until claimed,
        // both keyed by the placeholder's flag int.
        if (moIn.mMapObjectData.mBaseType == DBMapObject.BASETYPE_SWITCH) //switch
        {
            return (!DBSwitch.hasBeenActivated_ANDISPERMANENT(moIn.mLinkedPlaceholder.mFlagInt));//DBswitch
        }
        if (moIn.mMapObjectData.mBaseType == DBMapObject.BASETYPE_CHEST) //treasure box
        {
            return (!DBTreasure.hasBeenClaimedSafe(moIn.mLinkedPlaceholder.mFlagInt));//DBTreasure
        }
        return true;
    }
    void interaction_Process(cMapObject moIn)
    {
        
        // Base types without a branch fall through silently and keep the current interaction.
        if (moIn.mMapObjectData.mBaseType == DBMapObject.BASETYPE_LADDER_U) //ladder up
        {
            cAudioSFX.play(moIn.mMapObjectData.mAudioCollection.mUse);
            cGameChanger.ladder_GoUp(moIn.mMapPosition);
            // Resetting hides the bubble, so the same object becomes current again only after a
            // new trigger enter.
            this.reset();
            return;
        }
        if(moIn.mMapObjectData.mBaseType == DBMapObject.BASETYPE_LADDER_D) //ladder down
        {
            cAudioSFX.play(moIn.mMapObjectData.mAudioCollection.mUse);
            cGameChanger.ladder_GoDown(moIn.mMapPosition);
            this.reset();
            return;
        }
        if(moIn.mMapObjectData.mBaseType == DBMapObject.BASETYPE_SHOP) //shop
        {
            // The shop branch returns without resetting, so the bubble and current object remain
            // after the request.
            cGameChanger.shop_Request(this.mBelongToEntity, moIn.mLinkedPlaceholder.mFlagInt);
            return;
        }
        if (moIn.mMapObjectData.mBaseType == DBMapObject.BASETYPE_SWITCH) //switch
        {
            cAudioSFX.play(moIn.mMapObjectData.mAudioCollection.mUse);
            cGameChanger.switch_Process_AsToggle(moIn.mLinkedPlaceholder.mFlagInt);
            this.reset();
            return;
        }
        if (moIn.mMapObjectData.mBaseType == DBMapObject.BASETYPE_SPAWN) //spawn
        {
            //toggle spawn on
            cGameChanger.spawn_RequestSetAtMapObject(this.mBelongToEntity, moIn, true);
            this.reset();
            return;
        }
        if (moIn.mMapObjectData.mBaseType == DBMapObject.BASETYPE_CHEST) //treasure box
        {
            cAudioSFX.play(moIn.mMapObjectData.mAudioCollection.mUse);
            cGameChanger.treasure_RequestClaimFromMapObject(this.mBelongToEntity, moIn);
            this.reset();
            return;
        }
        if (moIn.mMapObjectData.mBaseType == DBMapObject.BASETYPE_BED) //sleeping
        {
            cGameChanger.sleep_RequestSleep(this.mBelongToEntity, moIn, true); //forced - they must try to sleep!
            this.reset();
            return;
        }
    }
    //


    //level change
    public void sceneChange_PrepareForSceneChange()
    {
    }
    public void sceneChange_ResyncFromSceneChange()
    {
    }

}
