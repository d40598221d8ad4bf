/*
 * Runs a pooled map entity, player or non-player, whose instances live in a shared static array
 * that only grows. container_FindFree reuses an inactive non-player slot or spawns and appends a
 * new object. Each new object goes through initFromJustSpawned (cache components, then hide) and
 * later initFromNewData (bind to a placeholder's data and position). FixedUpdate drives each tick:
 * players move from automove or controlling input, non-players run cAIManager.processAI, and then
 * the combat cooldown, flip easing and periodic terrain checks follow. Animation events call back
 * into this class to deactivate dead non-players, finish falls or play footsteps, and the
 * scene-change pair detaches and reattaches the object across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using Spine.Unity;

public class cEntity : MonoBehaviour
{
    //children index
    private const int CHILDINDEX_ENTITY = 0;
    /// <summary>
    /// initFromJustSpawned reads the shadow SpriteRenderer from child 1 and the main sprite from
    /// child 0, so the prefab's child order must match these indices.
    /// </summary>
    private const int CHILDINDEX_SPRITE_SHADOW = 1;

    //unity events    
    public const int ANIMATION_UNITYEVENTID_DEATHCOMPLETE = 1;
    /// <summary>
    /// Animation events pass these ids into animation_UnityAnimationHelper_FinishedAnimation; the
    /// default 0 matches none of them, so only handleFinished runs.
    /// </summary>
    public const int ANIMATION_UNITYEVENTID_FALLCOMPLETE = 2;
    public const int ANIMATION_UNITYEVENTID_PLAYFOOTSTEPSFX = 3;

    //static container
    public static cEntity[] mStaticArray = new cEntity[50];
    /// <summary>
    /// Counts the slots filled with spawned entities; slots are never emptied, only deactivated, so
    /// this only grows.
    /// </summary>
    public static int mStaticArrayTotal = 0;
    /// <summary>
    /// Highest slot index plus one handed out since the last container_ClearAll; clearing only
    /// walks this far.
    /// </summary>
    public static int mStaticArrayTotalInUse = 0;
    /// <summary>
    /// Shared by all entities: the shadow child's prefab position is captured from the first entity
    /// initialised and used as the base for every per-data shadow offset.
    /// </summary>
    private static float mShadowOriginalOffsetX = 0;
    private static float mShadowOriginalOffsetY = 0;
    private static bool mShadowOriginalOffset_HasInitted = false;

    //links
    public cEntityPlaceholder mLinkedPlaceholder;

    //components
    cUnityAnimationHelper mUnityAnimationHelper;
    SpriteRenderer mSpriteRenderer;
    SpriteRenderer mSpriteRenderer_Shadow;
    public cPlayer mControlledByPlayer;
    public cPlayerData mPlayerData;
    public cMapHPBar mMapHPBar;
    public cEntityExtension_Automove mExtension_Automove;
    public Rigidbody2D mRigidbody2D;
    public SortingGroup mSortingGroup;
    public Collider2D mCollider;

    //entitydata    
    public cEntityData mEntityData;

    //map position    
    public cMapPosition mMapPosition;

    //physics
    public Vector2 mPhysics_2DSideScroller;

    //status
    public bool mIsActive = true;
    public bool mIsDead = false;
    public bool mIsFalling = false;
    /// <summary>
    /// Current HP; initFromNewData fills both this and mStatTHP from the entity data's total.
    /// </summary>
    public float mStatHP = 100;
    public float mStatTHP = 100;
    /// <summary>
    /// Reduced by Time.deltaTime each FixedUpdate while positive; attacks are allowed once it
    /// reaches zero or below.
    /// </summary>
    public float mCombat_CooldownMS = 0f;
    public bool mLegitimateKill = true;
    public bool mIsOnGround = false;

    //AI
    public bool mAI_HasJUSTComeIntoScope;
    /// <summary>
    /// All AI fields are reset by initFromNewData, because pooled objects carry state from their
    /// previous use.
    /// </summary>
    public int mAI_SubRoutine = 0;
    public cEntity mAI_CombatTarget = null;
    public cMapPosition mAI_WanderPosition = null;

    //inventory
    public cInventory mInventory;

    //Coroutines
    IEnumerator mCoroutine_SpriteAnim;

    //flip
    public cPercChanger mPercChanger_Flip = new cPercChanger(1f, 10f, 0);

    //-------------------------------- init -----------------------------
    public bool initFromJustSpawned()
    {
        //components
        mSortingGroup = GetComponent<SortingGroup>();
        mSpriteRenderer = transform.GetChild(CHILDINDEX_ENTITY).GetComponent<SpriteRenderer>();
        mSpriteRenderer_Shadow = transform.GetChild(CHILDINDEX_SPRITE_SHADOW).GetComponent<SpriteRenderer>();
        mUnityAnimationHelper = new cUnityAnimationHelper(GetComponent<Animator>());
        // The same IEnumerator instance is kept and handed to StartCoroutine on every activation
        // by setActive(true).
        mCoroutine_SpriteAnim = sprite_RandomAnimation();

        // Static flag, so the shadow's base offset is read from only the first entity ever
        // initialised.
        if (!mShadowOriginalOffset_HasInitted)
        {
            mShadowOriginalOffset_HasInitted = true;
            mShadowOriginalOffsetX = transform.GetChild(CHILDINDEX_SPRITE_SHADOW).transform.localPosition.x;
            mShadowOriginalOffsetY = transform.GetChild(CHILDINDEX_SPRITE_SHADOW).transform.localPosition.y;
        }

        //other components
        mRigidbody2D = GetComponent<Rigidbody2D>();
        mCollider = GetComponent<Collider2D>();

        //exit
        setActive(false);
        // The setActive(false) above passes its no-change guard because mIsActive starts true, so
        // the new object is hidden, moved to the origin and left in the pool.
        return true;
    }

    /// <summary>
    /// Prepares a pooled entity for reuse. With a null placeholder, as setAsPlayer passes,
    /// mEntityData, position and HP keep their current values and only the state, shadow, sprite
    /// and AI resets run.
    /// </summary>
    public bool initFromNewData(cEntityPlaceholder placeholderIn, bool setActiveNow)
    {
        //set links
        mLinkedPlaceholder = placeholderIn;

        //activate?
        if (setActiveNow) { setActive(true); }

        //reset falling/animation        
        animation_Reset();
        // Clears falling and the legitimate-kill flag left over from the object's previous use.
        mIsFalling = false;
        mLegitimateKill = true;

        //set from placeholder if you can
        if (mLinkedPlaceholder != null)
        {
            //link from parent ptr
            mLinkedPlaceholder.mLinkedEntity = this;
            // Back-link first, so the placeholder points to this entity. mEntityData and
            // mMapPosition are then the placeholder's own objects, so moving the entity moves the
            // placeholder's position too.
            mEntityData = mLinkedPlaceholder.mEntityData;

            //map data
            mMapPosition = mLinkedPlaceholder.mMapPosition;
            transform.position = mMapPosition.getUnityPosition();
            // Sorting is derived from the map Y that was just set.
            setSortingOrder();

            //status
            mStatHP = mEntityData.mStatTHP;
            // Both current and total HP start at the data's total, so a reused entity always
            // spawns at full health.
            mStatTHP = mEntityData.mStatTHP;
            mIsDead = false; //first time we mark it as alive
        }
        else
        {
            mIsDead = false; //first time we mark it as alive
        }

        //Shadow
        if (mSpriteRenderer_Shadow)
        {
            // Shadow offsets are in pixels. X adds to the base, and Y is negated, so a positive
            // value moves the shadow down: mShadowOffsetY 2 gives y = base - 2 * UNITY_PIXELH.
            mSpriteRenderer_Shadow.transform.localPosition = new Vector2(mShadowOriginalOffsetX + (cGameSettings.UNITY_PIXELW * mEntityData.mShadowOffsetX), mShadowOriginalOffsetY + (-cGameSettings.UNITY_PIXELH * mEntityData.mShadowOffsetY));
        }

        //sprite
        sprite_SetInitial();

        //ai
        mAI_SubRoutine = 0;
        mAI_HasJUSTComeIntoScope = true;
        mAI_CombatTarget = null;
        mAI_WanderPosition = null;
        // Drops any HP bar or scripted movement still attached from this object's previous use.
        mapHPBar_Remove();
        automove_Delete();

        //exit
        return true;
    }
    /// <summary>
    /// Returns the sorting group's transform, so objects parented to it share the entity's sort
    /// order.
    /// </summary>
    public Transform getSortingGroupTransform_ToBeUsedAsParent() { return mSortingGroup.transform; }//used to make text childable

    //-------------------------------- utility -----------------------------
    public bool isOK(bool includeDeath = true)
    {
        //validation
        if (!mIsActive) { return false; }
        // With includeDeath false, a dead entity can still count as OK as long as it is active and
        // not falling.
        if (mIsDead && includeDeath) { return false; }
        if (mIsFalling) { return false; }
        // While a fading map change has a target, every entity reports not OK.
        if (cMapManager.mChangingMapWithFade_TargetMapPosition != null) { return false; }

        //exit
        return true;
    }
    /// <summary>
    /// Players are immortal only while their respawn timer is positive. Non-players are immortal
    /// only with the shop AI type, and this branch reads mEntityData, so it must be set.
    /// </summary>
    public bool isImmortal() {
        //player
        if (mPlayerData != null)
        {
            return (mPlayerData.mImmortalAfterRespawn > 0f);
        }
        //debug npc
        else if (mEntityData.mAIType == cAIManager.AITYPE_NPC_SHOP)
        {
            return true; 
        }

        //default
        return false;
    }
    /// <summary>
    /// Friendly when both sides are players or both are non-players: player with player gives true,
    /// NPC with NPC gives true, player with NPC gives false.
    /// </summary>
    public bool isFriendlyWith(cEntity eIn) {
        //identical types will like each other
        if (mPlayerData != null)
        {
            if (eIn.mPlayerData != null)
            {
                return true;
            }
        }
        else if (eIn.mPlayerData == null)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Only an entity with a controlling player can report attacking, taken from that player's
    /// remembered combat button; otherwise it logs and returns false.
    /// </summary>
    public bool isAttacking_Player() {
        if (mControlledByPlayer != null)
        {
            return mControlledByPlayer.mInputManager_Mem.mCombatPressed;
        }
        else
        {
            cUtil.log("TODO: cEntity.isAttacking_Player() detect attack if not being controlled");
            return false;
        }
    }
    /// <summary>
    /// Lets callers hide everything except player entities.
    /// </summary>
    public void setActive_FalseIfNotPlayer() {
        if (mPlayerData == null) { setActive(false); }
    }
    /// <summary>
    /// Returns early when the state doesn't change, so repeated calls don't restart the coroutine
    /// or touch the placeholder twice.
    /// </summary>
    public void setActive(bool valIn)
    {
        //block
        if (valIn == mIsActive) { return; }

        //set
        if (valIn)
        {
            mIsActive = true;
            gameObject.SetActive(true);//CAREFUL this turns off the associated coroutines
            // Disabling the GameObject stops its coroutines, so the sprite-variation coroutine has
            // to be started again on every activation.
            if (mCoroutine_SpriteAnim != null) { StartCoroutine(mCoroutine_SpriteAnim); }
        }
        else
        {            
            mIsActive = false;
            // The placeholder may already be bound to a different pooled entity, so its link is
            // cleared only if it still points here.
            if ((mLinkedPlaceholder != null) && (mLinkedPlaceholder.mLinkedEntity == this))//only remove from placeholder if it's the correct one
            {
                mLinkedPlaceholder.mLinkedEntity = null;
            }

            mapHPBar_Remove();
            gameObject.SetActive(false);
            // Parked at the origin while pooled.
            transform.position = new Vector2(0, 0);//reset pos
        }
    }

    public void setSortingOrder() { mSortingGroup.sortingOrder = cUtil.calcSortingOrderFromMapPosition(mMapPosition.mY); }

    /// <summary>
    /// Multiplies base speed by the optional multiplier, by the slowdown while attacking, by the
    /// equipment speed buff capped at the maximum, and by extraMultIn. For example, a buff of 1.5
    /// with a cap of 1.3 contributes 1.3.
    /// </summary>
    public float getMovementSpeed_Player(float extraMultIn = 1f) {
        return (cGameSettings.PLAYER_MOVEMENT_BASESPEED *
            cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT *
            (isAttacking_Player() ? cGameSettings.PLAYER_MOVEMENT_SLOWDOWNWHENATTACKINGMULT : 1) *
            Mathf.Min(mPlayerData.mEquipBuffTotal_MovementSpeed, cGameSettings.PLAYER_MOVEMENT_MAXMOVEMENTBUFFMULT)
            * extraMultIn);
    }
    /// <summary>
    /// Non-player speed is the global multiplier times the data's speed multiplier times
    /// extraMultIn.
    /// </summary>
    public float getMovementSpeed_NonPlayer(float extraMultIn = 1f) {
        return (cGameSettings.ENTITY_NONPLAYER_MOVEMENTSPEED_MULT
            * mEntityData.mSpeedMult
            * extraMultIn);
    }

    /// <summary>
    /// Copies the current map position into the player's last safe position; does nothing for
    /// non-players.
    /// </summary>
    public void setLastKnownSafePositionAsCurrent() {
        if (mPlayerData != null)
        {
            mPlayerData.mLastKnownSafePosition.set(mMapPosition);
        }
    }

    //-------------------------------- animation -----------------------------
    public void animation_Reset() {
        // The helper exists only after initFromJustSpawned, hence the null checks in every
        // animation method.
        if (mUnityAnimationHelper != null) { 
            mUnityAnimationHelper.clearQueue();
            mUnityAnimationHelper.play("entity_Idle", true, false);
        }        
    }
    public void animation_SetMoving(bool valIn)
    {
        if (mUnityAnimationHelper != null)
        {
            // Ignored while falling, so walk or idle doesn't override the falling clip.
            if (!mIsFalling)
            {
                if (valIn)
                {
                    mUnityAnimationHelper.play("entity_Walk", true, false);
                }
                else
                {
                    mUnityAnimationHelper.play("entity_Idle", true, false);
                }
            }
        }
    }

    public void animation_SetDead(bool valIn)
    {
        if (mUnityAnimationHelper != null)
        {
            // Passing false does nothing; no clip is stopped.
            if (valIn)
            {
                mUnityAnimationHelper.play("entity_Death", true, false);
            }
        }
    }

    //combat
    public void animation_SetMeleeAttack() {
        if (mUnityAnimationHelper != null)
        {
            // Positive flip (facing left per flip_Set) plays entity_Melee, otherwise
            // entity_MeleeR; idle is queued to follow.
            if (mPercChanger_Flip.mCurrent > 0f)
            {
                mUnityAnimationHelper.play("entity_Melee", true, false);
            }
            else
            {
                mUnityAnimationHelper.play("entity_MeleeR", true, false);
            }
            mUnityAnimationHelper.queue("entity_Idle");
        }
    }

    //leap
    public void animation_SetLeap() {
        if (mUnityAnimationHelper != null)
        {
            mUnityAnimationHelper.play("entity_Leap", true, false);
            mUnityAnimationHelper.queue("entity_Idle");
        }
    }

    public void animation_PlayFalling() {
        if (mUnityAnimationHelper != null)
        {
            mUnityAnimationHelper.play("entity_Falling", true, false);
            mUnityAnimationHelper.queue("entity_Idle");
        }
    }

    /// <summary>
    /// Called from animation events. handleFinished always runs first. Death removes only
    /// non-players, fall completion hands off to cGameChanger, and footsteps play directly for
    /// players with a random factor of 0.8 to 1.0, and for others from the map position with a
    /// lower factor of 0.3 to 0.6.
    /// </summary>
    public void animation_UnityAnimationHelper_FinishedAnimation(int eventIndexIn = 0) {
        if (mUnityAnimationHelper != null)
        {
            mUnityAnimationHelper.handleFinished();
            if (eventIndexIn == ANIMATION_UNITYEVENTID_DEATHCOMPLETE) {
                //remove
                if (mPlayerData == null) { setActive(false); }
            } else if (eventIndexIn == ANIMATION_UNITYEVENTID_FALLCOMPLETE) {
                //remove
                cGameChanger.fall_HandleFinishedFalling(this);
            } else if (eventIndexIn == ANIMATION_UNITYEVENTID_PLAYFOOTSTEPSFX) {
                //update player sfx
                if (mPlayerData != null) {
                    cAudioSFX.play(
                        cAudioSFX.sEntity_Move_FootStep,
                        cUtil.randomFloat(0.8f, 1.0f)
                        );
                } else {
                    //update if able to hear
                    cAudioSFX.playFromDistance(
                        cAudioSFX.sEntity_Move_FootStep,
                        mMapPosition,
                        cUtil.randomFloat(0.3f, 0.6f)
                        );
                }
            }
        }
    }

    //-------------------------------- combat -----------------------------
    public bool combat_Cooldown_CanAttack() { return mCombat_CooldownMS <= 0; }
    /// <summary>
    /// Cooldown is the global base times extraMultIn; the item variant uses the item's delay
    /// instead.
    /// </summary>
    public void combat_Cooldown_Reset(float extraMultIn = 1f) { mCombat_CooldownMS = cGameSettings.COMBAT_COOLDOWNBASE * extraMultIn; }
    public void combat_Cooldown_Reset_FromItemData(cItemData itemDataIn, float extraMultIn = 1f) { mCombat_CooldownMS = itemDataIn.mCooldown_DelayMS * extraMultIn; }

    //-------------------------------- components -----------------------------
    public cMapHPBar mapHPBar_Get(bool createIfNull) {
        // The HP bar is created lazily on the first request that asks for it.
        if ((mMapHPBar == null) && createIfNull) {
            mMapHPBar = cMapHPBar.container_SpawnNew(this, null);
        }
        return mMapHPBar;
    }

    public void mapHPBar_Remove() {
        if (mMapHPBar != null) {
            // A bar may have been relinked to another entity, so it is deactivated only if it
            // still belongs to this one; the reference is dropped either way.
            if (mMapHPBar.mLinked_Entity == this) { mMapHPBar.setActive(false); }
            mMapHPBar = null;
        }
    }

    public cEntityExtension_Automove automove_Get(bool createIfNull) {
        if ((mExtension_Automove == null) && createIfNull) {
            // Lazily created and bound to this entity; automove_Delete just drops the reference,
            // which stops it at the next tick.
            mExtension_Automove = new cEntityExtension_Automove(this);
        }
        return mExtension_Automove;
    }
    public void automove_Delete() {
        mExtension_Automove = null;
    }

    //-------------------------------- flip -----------------------------
    public void flip_Set(bool isLeft) {
        if (isLeft)
        {
            mPercChanger_Flip.setTarget(1f);
        }
        else
        {
            mPercChanger_Flip.setTarget(-1f);
        }
    }
    public void flip_Update() {
        // The scale is written only when the changer reports an update. The y scale comes from the
        // root transform, not the sprite child.
        if (mPercChanger_Flip.updateLinear(Time.deltaTime))
        {
            mSpriteRenderer.transform.localScale = new Vector2(mPercChanger_Flip.mCurrent, transform.localScale.y);
        }
    }
    //-------------------------------- jump -----------------------------
    public bool jump_CanJump() {
        // When the global jump rule is off, no entity can jump, whatever its ground state.
        if (cGameSettings.RULE_ENTITY_CANJUMP)
        {
            return mIsOnGround;
        }
        return false;
    }
    public void jump_RequestJump() {
        if (!jump_CanJump()) { return; }
        // Sets only the vertical component, to the global jump velocity times the data's
        // multiplier.
        mPhysics_2DSideScroller.y = cGameSettings.ENTITY_JUMP_VELOCITY * mEntityData.mJumpVelocityMult;
    }

    //-------------------------------- player -----------------------------
    public void player_RemoveControllingPlayer(cPlayer playerIn) {        
        //playerIn null check
        if (playerIn != null) { playerIn.mCurrentlyControllingEntity = null; }

        //remove control
        mControlledByPlayer = null;
    }
    public void player_SetAsCurrentlyControlling(cPlayer playerIn) {
        // Already controlled by this player: nothing to do. Otherwise the player's previous entity
        // is released first, so the player controls one entity at a time.
        if (playerIn.mCurrentlyControllingEntity == this) { return; }

        //remove
        if (playerIn.mCurrentlyControllingEntity != null)
        {
            playerIn.mCurrentlyControllingEntity.player_RemoveControllingPlayer(playerIn);
        }

        //add
        mControlledByPlayer = playerIn;
        playerIn.setCurrentlyControllingEntity(this);
    }

    /// <summary>
    /// Order matters: player data and inventory first, then a map position so the HP bar has one,
    /// then stats recalculated, then state reset with no placeholder and without activating.
    /// </summary>
    public void setAsPlayer() {
        if (mPlayerData == null) { mPlayerData = new cPlayerData(this); }
        mInventory = new cInventory(this, null);//only the player has an inventory for now

        //set a map position so health bar doesnt immediately die
        mMapPosition = new cMapPosition(0f, 0f, 0);

        //recalc stats from stats and equipment
        recalc();

        //init stats
        initFromNewData(null, false);
    }
    public void recalc() {
        //recalc from what player has
        if (mPlayerData != null){
            mPlayerData.recalcAsPlayer();
        }
    }

    //-------------------------------- sprite -----------------------------
    public void sprite_SetInitial() {
        if (mPlayerData != null)
        {
            // Picks a random variation from the entity data, the same way for players and
            // non-players.
            mSpriteRenderer.sprite = mEntityData.resolveSprite(cUtil.randomFloat(0, 1));
        }
        else
        {
            mSpriteRenderer.sprite = mEntityData.resolveSprite(cUtil.randomFloat(0, 1));
        }
    }

    /// <summary>
    /// Loops forever. It waits the variation cooldown times a random 1.0 to 1.1, so entities don't
    /// change sprites in lockstep, and it skips the change while dead or inactive.
    /// </summary>
    IEnumerator sprite_RandomAnimation()
    {
        //sprite
        while (true)
        {
            //wait            
            yield return new WaitForSeconds(cGameSettings.ENTITY_SPRITE_VARIATIONCOOLDOWN * cUtil.randomFloat(1f, 1.1f));

            //exit conditions
            if (mIsDead || !mIsActive) { continue; }

            //set
            mSpriteRenderer.sprite = mEntityData.resolveSprite(cUtil.randomFloat(0, 1));
        }
    }

    //-------------------------------- scene handling -----------------------------
    //CALLED WHEN ITS CONFIRMED THAT THIS IS A SAFE SCENE CHANGE EVENT
    public void sceneChange_PrepareForSceneChange() {
        // DontDestroyOnLoad applies only to root objects, so the entity is unparented first.
        transform.parent = null; //only a root is kept, so leave the entity node first
        DontDestroyOnLoad(this);//cool dont destroy on load
        
        //PLAYER : handle anything that might cause issues
        if (mPlayerData != null)
        {
            mPlayerData.mInteractionManager.sceneChange_PrepareForSceneChange();
        }
    }

    //CALLED AFTER SCENE HAS CHANGED
    public void sceneChange_ResyncFromSceneChange() {
        // Reattaches to the new scene's entity parent node.
        transform.parent = cMapPresenter.mParentNode_Entity; //im in a new scene, link this guy to the new canvas

        //PLAYER
        if (mPlayerData != null)
        {
            mPlayerData.mInteractionManager.sceneChange_ResyncFromSceneChange();
        }
    }

    //-------------------------------- static array -----------------------------
    //STATIC_HIDDENFORCONTAINER
    public static cEntity container_SpawnNew_AsPlayer(cPlayer playerIn) {
        //resize if needed
        if (mStaticArrayTotal >= mStaticArray.Length) { System.Array.Resize(ref mStaticArray, mStaticArray.Length + 10); }

        //spawn
        GameObject tempNewObj = cSpawnManager.spawnEntityPlayer();
        // Players are appended like any other entity but marked DontDestroyOnLoad at spawn; the
        // parent is set only if the entity node exists.
        var toRet = tempNewObj.GetComponent<cEntity>();        
        if (cMapPresenter.mParentNode_Entity) { toRet.transform.parent = cMapPresenter.mParentNode_Entity; }//parent
        DontDestroyOnLoad(toRet);//cool dont destroy on load
        toRet.initFromJustSpawned();

        //add
        mStaticArray[mStaticArrayTotal] = toRet;
        mStaticArrayTotal += 1;
        // A new slot sits at the end, so the in-use bound becomes the full total.
        mStaticArrayTotalInUse = mStaticArrayTotal;

        //init as player
        toRet.setAsPlayer();
        // setAsPlayer runs after initFromJustSpawned, so the player object starts inactive until
        // something activates it.
        if (playerIn != null) { toRet.player_SetAsCurrentlyControlling(playerIn); }

        //exit
        return toRet;
    }

    public static cEntity container_SpawnNew() {
        var toRet = container_FindFree();
        return toRet;
    }

    /// <summary>
    /// Returns the first inactive, non-player slot, raising the in-use bound to cover it: with
    /// total 5, in-use 2 and a free slot at 3, in-use becomes 4. With no free slot, the array grows
    /// by 10 if full and a new entity is spawned and appended.
    /// </summary>
    public static cEntity container_FindFree() {
        //find if one exists
        for (int i = 0; i < mStaticArrayTotal; i++)
        {
            if (
                (mStaticArray[i].mIsActive == false) //note i had this check added, because its possible for a cEntity to be marked as deactive, but not be at position 0,0 a.k.a placeholder reset (how to par
                &&
                (mStaticArray[i].mPlayerData == null) //prevent finding the player object by accident
                )
            {
                if (i >= mStaticArrayTotalInUse) { mStaticArrayTotalInUse = i + 1; }//move backup if its being used below
                return mStaticArray[i];
            }
        }        

        //resize if needed
        if (mStaticArrayTotal >= mStaticArray.Length)
        {
            //resize
            System.Array.Resize(ref mStaticArray, mStaticArray.Length + 10);
        }

        //spawn
        GameObject tempNewObj = cSpawnManager.spawnEntity();
        cEntity toRet = tempNewObj.GetComponent<cEntity>();
        toRet.transform.parent = cMapPresenter.mParentNode_Entity;
        toRet.initFromJustSpawned();

        //add
        mStaticArray[mStaticArrayTotal] = toRet;
        mStaticArrayTotal += 1;        
        mStaticArrayTotalInUse = mStaticArrayTotal;

        //exit
        return toRet;
    }

    /// <summary>
    /// Deactivates every slot below the in-use bound, then resets the bound; the objects stay in
    /// the array for reuse.
    /// </summary>
    public static void container_ClearAll() {
        //reset
        for (int i = 0; i < mStaticArrayTotalInUse; i++)
        {
            mStaticArray[i].setActive(false);
        }
        mStaticArrayTotalInUse = 0;//reset
    }

    /// <summary>
    /// Run every 100 ms tick while not falling or dead. Flying entities skip it, and the tile is
    /// looked up at the truncated map coordinates. A pit requests a fall, lava removes a percentage
    /// of HP, and any other tile records the position as safe.
    /// </summary>
    public void terrain_UpdateCurrent() {

        //updatecheck
        if (mEntityData.mBaseType == DBEntity.BASETYPE_FLYING) { return; }//projectiles dont get along in the world
        cTile tileDataCurrent = cMapManager.getTileSafe((int)mMapPosition.mX, (int)mMapPosition.mY);
        if (tileDataCurrent == null) { return; }//null check

        //falldata (pit)
        if ((tileDataCurrent.mTerrainData.mBaseType == DBTerrain.BASETYPE_PIT))
        {
            cGameChanger.fall_RequestFall(this);
        }
        //poison tile
        else if (tileDataCurrent.mTerrainData.mSubType == DBTerrain.SUBTYPE_LAVA) {
            cGameChanger.modifyHP_Percent(this, -cGameSettings.ENTITY_LAVA_DEPLETEHPAMOUNT, null, true);
        }
        //other tiles
        else
        {
            setLastKnownSafePositionAsCurrent();
        }
    }

    //-------------------------------- update -----------------------------

    void FixedUpdate() {
        //manually call update
        update_ManualLoop();
    }

    //cEntity
    void update_ManualLoop() {
        update_ManualLoop_2DRPG();
    }
    /// <summary>
    /// Skips inactive entities and non-game states. Players always run their data update, then stop
    /// if dead; otherwise automove takes priority over input. A false return from the AI ends the
    /// tick before the cooldown, flip and terrain steps.
    /// </summary>
    void update_ManualLoop_2DRPG() {

        //limitations
        if (!mIsActive) { return; }
        if (!cCore.isInGame()) { return; }

        //movement options
        if (mPlayerData != null)
        {
            mPlayerData.update(Time.deltaTime);

            //special (remove death case)
            if (mIsDead) { return; }
            if (mPlayerData.mSpecialPower_IsActive)
            {
                cGameChanger.specialPower_Deplete(this);
            }

            //update
            if (mExtension_Automove != null)
            {
                // A false return from movement_Update means the move is done or timed out, so the
                // extension is removed.
                if (!mExtension_Automove.movement_Update(transform.position)) { automove_Delete(); }//if completed remove
            }
            else if (mControlledByPlayer != null)
            {
                if (isOK(true))
                {
                    // The player's movement result drives walk versus idle; when the entity isn't
                    // OK, it is forced to idle.
                    animation_SetMoving(mControlledByPlayer.movement_Update(transform.position));
                }
                else
                {
                    animation_SetMoving(false);
                }

                //is player getting their combat on?
                if (mControlledByPlayer.mInputManager_Mem.mCombatPressed) {
                    // Faces the direction of the combat vector, with a negative x facing left,
                    // before requesting a shot.
                    flip_Set(mControlledByPlayer.mInputManager_Mem.mCombatVector.x < 0);
                    cCombatManager.player_RequestShoot(this, mControlledByPlayer.mInputManager_Mem.mCombatVector);
                }
            }
            else
            {
                //do nothing
            }

            //periodically update stuff
            if (cUtil.isUniversalTimeActiveThisFrame_5000ms())
            {
                //regen items
                cGameChanger.regen_Process(this);
            }
        }
        else
        {
            if (!cAIManager.processAI(this, mEntityData.mAIType)) { return; }
            // Set only after processAI returns true, so the just-in-scope flag survives ticks
            // where the AI bails out.
            mAI_HasJUSTComeIntoScope = false;//handle an edge case where i place a trigger to activate entities
        }

        //combat tick down
        if (mCombat_CooldownMS > 0)
        {
            // Counts down in Time.deltaTime steps and can end slightly below zero.
            mCombat_CooldownMS -= Time.deltaTime;
        }

        //flip
        flip_Update();

        //terrain updates
        if (cUtil.isUniversalTimeActiveThisFrame_100ms() && !mIsFalling && !mIsDead) { terrain_UpdateCurrent(); }
    }
}
