/*
 * Holds one player's input manager, drag-and-drop manager, window references and controlled
 * entity, and keeps every player in a static array that the static functions walk to forward
 * scene-change prepare and resync, input updates and resets. Movement each call smooth-damps a
 * velocity toward the input vector, probes a short ray along each moving axis against the ground
 * collision layer, zeroes any blocked axis, then moves the entity's rigidbody. initFromEnterGame
 * must run before movement, since the probe distances stay zero until then and no ray would reach
 * a wall.
 */
using UnityEngine;

public class cPlayer
{
    //Array for Static Container
    public static cPlayer[] mStaticContainer_Array = new cPlayer[cGameSettings.PLAYER_MAXPLAYERS];
    /// <summary>
    /// Number of filled slots; every static loop below runs from zero up to this count.
    /// </summary>
    public static int mStaticContainer_TotalPlayers = 0;

    //Main Classes
    public cEntity mCurrentlyControllingEntity;
    public static cPlayer mFirstPlayerDetected;

    //Controller values
    public bool mIsActive_;
    public int mPlayerIndexInContainer;
    /// <summary>
    /// Built by the game-specific factory in the constructor; movement reads mMovementVector from
    /// it each call.
    /// </summary>
    public cInputManager mInputManager_Mem = null;

    //Drag & Drop
    public cDragAndDropManager mDragAndDropManager;

    /// <summary>
    /// Note: This is the maximum windows this player can have open at one time.
    /// It does not equal the maximum array of reference windows for windows the player has locked onto.
    /// Example: Portable windows would not be included here, but they do still need a reference for input.
    /// </summary>
    public cWindow[] mWindow_Container = new cWindow[10];//Array size an estimate.
    public int mWindow_TotalInArray;

    //Player Windows
    public cWindow_Inventory mWindow_Inventory;
    public cWindow_Equipment mWindow_Equipment;
    public cWindow_PlayerStats mWindow_PlayerStats;
    public cWindow_Shop mWindow_Shop;
    public cWindow_ShopConfirm mWindow_ShopConfirm;
    public cWindow_Message mWindow_Message;
    public cWindow_Hotbar mWindow_Hotbar;
    public cWindow_SmartBox mWindow_SmartBox;


    //Physics
    private int mPhysics_BitShiftedLayerMaskForCollision;
    public Vector3 mPhysics_MovementVelocity = new Vector3(0.0f, 0.0f, 0.0f);
    public Vector3 mPhysics_ResolvedInputMovementVector = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>
    /// SmoothDamp's internal rate of change, carried between calls by ref;
    /// movement_ResetMovementPhysics zeroes it so the next move starts from rest.
    /// </summary>
    private Vector3 mPhysics_MovementVelocitySmoothing = new Vector3(0.0f, 0.0f, 0.0f);
    private float mPhysics_MovementVelocitySmoothing_X;
    /// <summary>
    /// SmoothDamp smooth time in seconds: the velocity catches up with the input in roughly 0.03 s.
    /// </summary>
    private float mPhysics_MovementVelocitySmoothDampSpeed = 0.03f;
    /// <summary>
    /// Zero until initFromEnterGame sets them.
    /// </summary>
    private float mPhysics_RaycastDistanceX;
    private float mPhysics_RaycastDistanceY;

    private Vector2 mPhysics_RaycastDirection_L = new Vector2(-1.0f, 0.0f);
    private Vector2 mPhysics_RaycastDirection_R = new Vector2(1.0f, 0.0f);
    private Vector2 mPhysics_RaycastDirection_U = new Vector2(0.0f, 1.0f);
    private Vector2 mPhysics_RaycastDirection_D = new Vector2(0.0f, -1.0f);

    /// <summary>
    /// The constructor does not add the player to the static array; staticContainer_CreateNewPlayer
    /// does that.
    /// </summary>
    public cPlayer(int playerIndexIn)
    {
        mInputManager_Mem = cGameSpecificFunctions.mInstance.input_CreateInputManager(this);
        mPlayerIndexInContainer = playerIndexIn;

        mPhysics_BitShiftedLayerMaskForCollision = cGameSettings.LAYERMASK_ENTITYCOLLISION_GROUND;

        mDragAndDropManager = new cDragAndDropManager(this);
    }

    public void initFromEnterGame()
    {
        // Probe reach is just over half a tile (0.51). Example: with a tile width of 1.0 the ray
        // reaches 0.51, so a wall in the next tile is found before the body enters it. The tile
        // size is known once cMapPresenter.init has run, which is before the game enters.
        mPhysics_RaycastDistanceX = cGameSettings.UNITY_TILEW * 0.51f;
        mPhysics_RaycastDistanceY = cGameSettings.UNITY_TILEH * 0.51f;

        // Each window's shared instance is bound to this player and returned, then cast to its
        // concrete type; a mismatched type would throw InvalidCastException.
        mWindow_Inventory   = (cWindow_Inventory) cWindow_Inventory.mSpecificClassInstance.setPlayer_AndAddToPlayerWindowContrainer(this);
        mWindow_Equipment   = (cWindow_Equipment) cWindow_Equipment.mSpecificClassInstance.setPlayer_AndAddToPlayerWindowContrainer(this);
        mWindow_PlayerStats = (cWindow_PlayerStats) cWindow_PlayerStats.mSpecificClassInstance.setPlayer_AndAddToPlayerWindowContrainer(this);

        mWindow_Shop = (cWindow_Shop)cWindow_Shop.mSpecificClassInstance.setPlayer_AndAddToPlayerWindowContrainer(this);
        mWindow_ShopConfirm = (cWindow_ShopConfirm)cWindow_ShopConfirm.mSpecificClassInstance.setPlayer_AndAddToPlayerWindowContrainer(this);
        mWindow_Message = (cWindow_Message)cWindow_Message.mSpecificClassInstance.setPlayer_AndAddToPlayerWindowContrainer(this);

        mWindow_Hotbar = (cWindow_Hotbar)cWindow_Hotbar.mSpecificClassInstance.setPlayer_AndAddToPlayerWindowContrainer(this);
        mWindow_SmartBox = (cWindow_SmartBox)cWindow_SmartBox.mSpecificClassInstance.setPlayer_AndAddToPlayerWindowContrainer(this);
    }
    public static void setFirstPlayerDetected(cPlayer p)
    {
        mFirstPlayerDetected = p;
    }

    public void setPlayerActive(bool valIn)
    {
        mIsActive_ = valIn;

        // Only deactivation does work here; activating does not reattach any entity.
        if (!valIn)
        {
            resetAll_FromCompleteUnloadOfPlayer();
        }
    }

    public void resetAll_FromCompleteUnloadOfPlayer()
    {
        // The entity is told to drop this player, but mCurrentlyControllingEntity itself is left
        // as it was.
        if (mCurrentlyControllingEntity != null)
        {
            mCurrentlyControllingEntity.player_RemoveControllingPlayer(this);
        }
    }

    public cInteractionManager getInteractionManager()
    {
        if (mCurrentlyControllingEntity != null)
        {
            return mCurrentlyControllingEntity.mPlayerData.mInteractionManager;
        }
        return null;
    }

    /// <summary>
    /// eIn is dereferenced at once, so it must not be null. Outside the game only the two links are
    /// set; inventory, hotbar and camera are synced only in game.
    /// </summary>
    public void setCurrentlyControllingEntity(cEntity eIn)
    {
        mCurrentlyControllingEntity = eIn;
        eIn.mControlledByPlayer = this;

        if (cCore.isInGame())
        {
            if (mWindow_Inventory != null) { mWindow_Inventory.mCurrentSyncedInventory = eIn.mInventory; }
            if (mWindow_Hotbar      != null) { mWindow_Hotbar.setHotbar( eIn.mPlayerData.mHotbarMain ); }

            cCamera.followTarget_Set(eIn);
        }
        
    }

    /// <summary>
    /// Resync below visits the same three parts in the same order: entity, drag-and-drop, input.
    /// </summary>
    public void sceneChange_PrepareForSceneChange()
    {
        if (mCurrentlyControllingEntity != null)
        {
            mCurrentlyControllingEntity.sceneChange_PrepareForSceneChange();
        }

        if (mDragAndDropManager != null)
        {
            mDragAndDropManager.sceneChange_PrepareForSceneChange();
        }

        if (mInputManager_Mem != null)
        {
            mInputManager_Mem.sceneChange_PrepareForSceneChange();
        }
        
    }
    public void sceneChange_ResyncFromSceneChange()
    {
        if (mCurrentlyControllingEntity != null)
        {
            mCurrentlyControllingEntity.sceneChange_ResyncFromSceneChange();
        }

        if (mDragAndDropManager != null)
        {
            mDragAndDropManager.sceneChange_ResyncFromSceneChange();
        }

        if (mInputManager_Mem != null)
        {
            mInputManager_Mem.sceneChange_ResyncFromSceneChange();
        }
        
    }

    /// <summary>
    /// The new index is the current total, so the first player gets 0 and the second 1.
    /// </summary>
    public static cPlayer staticContainer_CreateNewPlayer()
    {
        cPlayer newPlayer = new cPlayer(mStaticContainer_TotalPlayers);
        mStaticContainer_Array[mStaticContainer_TotalPlayers] = newPlayer;
        mStaticContainer_TotalPlayers += 1;

        return newPlayer;
    }


    //---------------------------------------
    //Static Functions
    //---------------------------------------
    public static void staticContainer_SceneChange_PrepareAllPlayers()
    {
        // Only this loop checks for null slots; the others rely on every slot below the total
        // being filled, which creation guarantees.
        for (int i = 0; i < mStaticContainer_TotalPlayers; i++)
        {
            if (mStaticContainer_Array[i] != null)
            {
                mStaticContainer_Array[i].sceneChange_PrepareForSceneChange();
            }            
        }
    }

    public static void staticContainer_SceneChange_ResyncAllPlayers()
    {
        for (int i = 0; i < mStaticContainer_TotalPlayers; i++)
        {
            mStaticContainer_Array[i].sceneChange_ResyncFromSceneChange();
        }
    }

    public static void staticContainer_UpdateInputManagers()
    {
        for (int i = 0; i < mStaticContainer_TotalPlayers; i++)
        {
            // Inactive players are skipped here but are still reset by
            // staticContainer_ResetInputManagers.
            if (mStaticContainer_Array[i].mIsActive_)
            {
                mStaticContainer_Array[i].mInputManager_Mem.update();
            }            
        }
    }
    public static void staticContainer_ResetInputManagers()
    {
        for (int i = 0; i < mStaticContainer_TotalPlayers; i++)
        {
            mStaticContainer_Array[i].mInputManager_Mem.resetAll();
        }
    }

    /// <summary>
    /// Unlike staticContainer_ResetInputManagers, this also resets drag-and-drop and tolerates a
    /// missing input manager.
    /// </summary>
    public static void allPlayers_ResetClassManagersFromMapChange()
    {
        for (int i = 0; i < mStaticContainer_TotalPlayers; i++)
        {
            if (mStaticContainer_Array[i].mInputManager_Mem != null)
            {
                mStaticContainer_Array[i].mInputManager_Mem.resetAll();
            }

            if (mStaticContainer_Array[i].mDragAndDropManager != null)
            {
                mStaticContainer_Array[i].mDragAndDropManager.reset();
            }
        }
    }


    //---------------------------------------
    //Player Movement
    //Physics
    //---------------------------------------
    public void movement_ResetMovementPhysics()
    {
        // Velocity, resolved input and smoothing state are all cleared so no leftover glide
        // carries into the next move.
        mPhysics_MovementVelocity.x = 0.0f;
        mPhysics_MovementVelocity.y = 0.0f;

        mPhysics_ResolvedInputMovementVector.x = 0.0f;
        mPhysics_ResolvedInputMovementVector.y = 0.0f;

        mPhysics_MovementVelocitySmoothing.x = 0.0f;
        mPhysics_MovementVelocitySmoothing.y = 0.0f;
    }


    /// <summary>
    /// Always takes the top-down path; returns true when some input axis is still non-zero after
    /// wall blocking.
    /// </summary>
    public bool movement_Update(Vector3 currentPositionIn)
    {
        return movement_Update_As2DRPG(currentPositionIn);
    }

    private bool movement_Update_As2DRPG(Vector3 currentPositionIn)
    {
        // Eases the velocity toward the raw input over the smooth time, so starts and stops ramp
        // instead of snapping.
        mPhysics_MovementVelocity = Vector3.SmoothDamp(mPhysics_MovementVelocity, mInputManager_Mem.mMovementVector, ref mPhysics_MovementVelocitySmoothing, mPhysics_MovementVelocitySmoothDampSpeed);
        Vector3 movementDestination = mPhysics_MovementVelocity;//Note: Create a new vector in-case we need to zero it out. Since velocity is rough.
        // Starts as the raw input; each blocked axis is zeroed on it, so the return value reflects
        // input that was not stopped by a wall.
        mPhysics_ResolvedInputMovementVector = mInputManager_Mem.mMovementVector;

        // The probe side is chosen by the sign of the smoothed velocity, not the input; at exactly
        // zero x there is no flip and no probe.
        if (movementDestination.x < 0.0f)
        {
            mCurrentlyControllingEntity.flip_Set(true);
            RaycastHit2D hit = Physics2D.Raycast(currentPositionIn, mPhysics_RaycastDirection_L, mPhysics_RaycastDistanceX, mPhysics_BitShiftedLayerMaskForCollision);
            // Trigger colliders never block movement.
            if (hit.collider && hit.collider.isTrigger == false)
            {
                movementDestination.x = 0.0f;
                mPhysics_ResolvedInputMovementVector.x = 0.0f;                
            }                        
        }
        else if (movementDestination.x > 0.0f)
        {
            mCurrentlyControllingEntity.flip_Set(false);
            RaycastHit2D hit = Physics2D.Raycast(currentPositionIn, mPhysics_RaycastDirection_R, mPhysics_RaycastDistanceX, mPhysics_BitShiftedLayerMaskForCollision);
            if (hit.collider && hit.collider.isTrigger == false)
            {
                movementDestination.x = 0.0f;
                mPhysics_ResolvedInputMovementVector.x = 0.0f;                
            }            
        }

        // The vertical probe is independent of the horizontal one. Example: moving up-right into a
        // wall on the right zeroes x only, so the body slides upward along the wall.
        if (movementDestination.y < 0.0f)
        {
            RaycastHit2D hit = Physics2D.Raycast(currentPositionIn, mPhysics_RaycastDirection_D, mPhysics_RaycastDistanceY, mPhysics_BitShiftedLayerMaskForCollision);
            if (hit.collider && hit.collider.isTrigger == false)
            {
                movementDestination.y = 0.0f;
                mPhysics_ResolvedInputMovementVector.y = 0.0f;
            }            
        }
        else if (movementDestination.y > 0.0f)
        {
            RaycastHit2D hit = Physics2D.Raycast(currentPositionIn, mPhysics_RaycastDirection_U, mPhysics_RaycastDistanceY, mPhysics_BitShiftedLayerMaskForCollision);
            if (hit.collider && hit.collider.isTrigger == false)
            {
                movementDestination.y = 0.0f;
                mPhysics_ResolvedInputMovementVector.y = 0.0f;
            }                       
        }

        // Step is velocity times frame time times speed. Example: velocity (1,0), deltaTime 0.02
        // and a speed of 5 move 0.1 units right.
        mCurrentlyControllingEntity.mRigidbody2D.MovePosition(currentPositionIn + (movementDestination * Time.deltaTime * mCurrentlyControllingEntity.getMovementSpeed_Player(1.0f)));
        // MovePosition applies at the next physics step, so the transform read here still holds
        // the position before this move.
        mCurrentlyControllingEntity.mMapPosition.setFromUnityPosition(mCurrentlyControllingEntity.transform.position);//running setMapPos so that we cacluate the YValueForSorting
        mCurrentlyControllingEntity.setSortingOrder();

        // Any non-zero remaining axis gives a positive magnitude.
        return mPhysics_ResolvedInputMovementVector.magnitude > 0.0f;
    }

    /// <summary>
    /// Here x comes straight from input while y builds up gravity across calls; mIsOnGround is
    /// cleared each call and set again only when the downward cast hits.
    /// </summary>
    private bool movement_Update_As2DSideScroller(Vector3 currentPositionIn)
    {
        mCurrentlyControllingEntity.mPhysics_2DSideScroller.x = mInputManager_Mem.mMovementVector.x;
        // Gravity is added every call scaled by frame time, so y keeps growing until a ceiling or
        // ground hit zeroes it.
        mCurrentlyControllingEntity.mPhysics_2DSideScroller.y += cGameSettings.PHYSICS_GRAVITY * Time.deltaTime;
        mCurrentlyControllingEntity.mIsOnGround = false;

        mPhysics_MovementVelocity = Vector3.SmoothDamp(mPhysics_MovementVelocity, mCurrentlyControllingEntity.mPhysics_2DSideScroller, ref mPhysics_MovementVelocitySmoothing, mPhysics_MovementVelocitySmoothDampSpeed);
        Vector3 movementDestination = mPhysics_MovementVelocity;//Note: Create a new vector in-case we need to zero it out. Since velocity is rough.
        mPhysics_ResolvedInputMovementVector = mInputManager_Mem.mMovementVector;

        // This mode has no horizontal probes, so walls do not stop x here.
        if (movementDestination.y > 0.0f)
        {
            RaycastHit2D hit = Physics2D.Raycast(currentPositionIn, mPhysics_RaycastDirection_U, mPhysics_RaycastDistanceY, mPhysics_BitShiftedLayerMaskForCollision);
            if (hit.collider && hit.collider.isTrigger == false)
            {
                movementDestination.y = 0.0f;
                mPhysics_ResolvedInputMovementVector.y = 0.0f;
                mCurrentlyControllingEntity.mPhysics_2DSideScroller.y = 0.0f;
            }
        }
        else if (movementDestination.y < 0.0f)
        {
            // A flat box as wide as the collider's half-width extent, 0.01 tall, swept down to
            // find ground under the body; a hit zeroes stored y speed and marks grounded, but this
            // call's destination y is left unchanged.
            RaycastHit2D hit = Physics2D.BoxCast(currentPositionIn, new Vector2(mCurrentlyControllingEntity.mCollider.bounds.extents.x, 0.01f), 0.0f, mPhysics_RaycastDirection_D, mPhysics_RaycastDistanceY, mPhysics_BitShiftedLayerMaskForCollision);
            if (hit.collider && hit.collider.isTrigger == false)
            {
                mCurrentlyControllingEntity.mPhysics_2DSideScroller.y = 0.0f;
                mCurrentlyControllingEntity.mIsOnGround = true;
            }
        }

        // Unlike the top-down path, map position and sorting order are not refreshed here.
        mCurrentlyControllingEntity.mRigidbody2D.MovePosition(currentPositionIn + (movementDestination * Time.deltaTime * mCurrentlyControllingEntity.getMovementSpeed_Player(1.0f)));

        return mPhysics_ResolvedInputMovementVector.magnitude > 0.0f;
    }
}
