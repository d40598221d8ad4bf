using System.Collections.Generic;
using UnityEngine;
//the Game Manager creates a pooled list of Projectile objects on avitive field. This is the behavior of said objects.
//NOTE: Faster to use array reference than List<>.
public class cProjectile : MonoBehaviour
{
    /// <summary>
    /// A projectile pool shared by all spawners. It starts with 180 slots and grows by 40 when
    /// full.
    /// </summary>
    public static cProjectile[] mStaticArray = new cProjectile[180];
    public static int mStaticArrayTotal = 0;
    /// <summary>
    /// A high-water mark of slots that have been handed out. container_ClearAll resets only up to
    /// this index.
    /// </summary>
    public static int mStaticArrayTotalInUse = 0;
    
    public bool mIsActive;
    public bool mDestoryOnEnemyHit = true;
    public bool mSourcedFromMapObject;

    public cItemData mSourceItemData;
    public cEntity mSourceEntity_PlayerOnly;
    public cMapPosition mMapPosition = new cMapPosition(0.0f, 0.0f, 0);
    public float mSpeedMult = 1.0f;
    public float mLifespan = 5.0f;
    public float mAngle_Radians;
    public float mPrecalculatedAttack = 1.0f;

    private Vector3 mDirection = new Vector3(0.0f, 0.0f, 0.0f);
    private SpriteRenderer mSpriteRenderer;
    private Collider2D mCollider;

    private cEntity mWorkingEntity;
    private cMapObject mWorkingMapObject;

    public cProjectile() { }

    //Used for MonoBehaviour init (no args), as this program instantiates these projectile objects and adds them to a pooled list.
    public bool initFromJustSpawned()
    {
        mSpriteRenderer = this.transform.GetComponent<SpriteRenderer>();
        mCollider = this.GetComponent<Collider2D>();

        return true;
    }

    //Known as the "Use" function or action. Reinitializes the default starting values for an object from the common pooled list
    //Note: This function does not actually fire the projectile, just primes it for action. Movement controlled in MonoBehaviour movement function.
    public bool initFromNewData(cItemData itemDataIn, cMapPosition mapPositionIn, Vector2 directionIn, cEntity sourceEntity = null, cMapObject sourceMapObject = null, bool destoryOnEntityHitIn = true,
                                  float speedMultIn = 1.0f, float lifespanIn = cGameSettings.COMBAT_PROJECTILELIFESPAN, float attackMultIn = 1.0f, float scaleIn = 1.0f, float projectForwardsBy = 0.0f)
    {
        mSpriteRenderer.sprite = (itemDataIn != null ? itemDataIn.mSprite : null);
        
        mSourceItemData = itemDataIn;
        mDirection = directionIn;
        mDirection.z = 0.0f;//Lock out z if weapon not level. This is a useful value for reference with some attacks.
        // Only a player source is kept, so it is the only entity the projectile ignores on
        // contact. Enemy projectiles can hit their own shooter.
        mSourceEntity_PlayerOnly = (sourceEntity != null && sourceEntity.mPlayerData != null) ? sourceEntity : null;
        mSourcedFromMapObject = (sourceMapObject != null);
        mAngle_Radians = Mathf.Atan2(directionIn.y, directionIn.x);//Rotation math validated.

        this.transform.rotation = Quaternion.AngleAxis(cGameSettings.COMBAT_PROJECTILERENDERANGLEOFFSET_DEGREES + (mAngle_Radians * Mathf.Rad2Deg), Vector3.forward);

        mMapPosition.set(mapPositionIn);
        this.transform.position = mapPositionIn.getUnityPosition();
        mLifespan = lifespanIn;
        mSpeedMult = speedMultIn;
        if (sourceEntity != null && sourceEntity.mPlayerData != null)
        {
            mPrecalculatedAttack = cFormulaManager.mInstance.calcAttack_Projectile_Player(sourceEntity, sourceEntity.mPlayerData, attackMultIn);
        }
        else if (sourceEntity != null)
        {
            if (itemDataIn != null)
            {
                mPrecalculatedAttack = cFormulaManager.mInstance.calcAttack_Projectile_Enemy(sourceEntity) * attackMultIn;
            }
            else
            {
                mPrecalculatedAttack = cFormulaManager.mInstance.calcAttack_Melee_Enemy(sourceEntity) * attackMultIn;
            }
        }
        else
        {
            mPrecalculatedAttack = 10.0f;
        }

        mDestoryOnEnemyHit = destoryOnEntityHitIn;
        this.setActive(true);

        this.transform.localScale = new Vector2(scaleIn, scaleIn);

        if (projectForwardsBy != 0.0f) 
        {
            // Offsets along the direction so the projectile starts ahead of the shooter, not
            // inside it.
            this.transform.position = this.transform.position + (mDirection * projectForwardsBy); 
        }

        return true;
    }

    public void setActive(bool valIn)
    {
        if (valIn == true)
        {
            mIsActive = true;
            this.gameObject.SetActive(true);
        }
        else
        {
            mIsActive = false;
            this.gameObject.SetActive(false);
            // Parks deactivated projectiles at the origin.
            this.transform.position = new Vector2(0.0f, 0.0f);
        }
    }

    public void setSortingOrder()
    {
        //Use YValue plus offset value so players see themselves as ontop of a tile, but below tile objects.
        mSpriteRenderer.sortingOrder = cUtil.calcSortingOrderFromMapPosition(mMapPosition.mY + 0.04f);
    }

    //--------------------------------------------
    //Static container to preinit and recycle data from.
    //--------------------------------------------
    public static cProjectile container_SpawnNew()
    {
        cProjectile newProjectile = container_FindFree();

        return newProjectile;
    }

    private static cProjectile container_FindFree()
    {
        //Look for inactive object in pooled container
        for (int i = 0; i < mStaticArrayTotal; i++)
        {
            // Reuse takes the lowest free slot. If it lies past the in-use mark, the mark is
            // raised so clearing still reaches it.
            if (mStaticArray[i].mIsActive == false)
            {
                if (i >= cProjectile.mStaticArrayTotalInUse)
                {
                    cProjectile.mStaticArrayTotalInUse = i + 1;
                }

                return mStaticArray[i];
            }
        }

        //Create new object in pooled container
        if (mStaticArrayTotal >= mStaticArray.Length)
        {
            System.Array.Resize(ref mStaticArray, mStaticArray.Length + 40);
        }

        cProjectile newProjectile = cSpawnManager.spawnProjectile().GetComponent<cProjectile>();
        newProjectile.transform.parent = cMapPresenter.mParentNode_Projectile;
        newProjectile.initFromJustSpawned();

        mStaticArray[mStaticArrayTotal] = newProjectile;
        mStaticArrayTotal += 1;
        // A new projectile is returned still inactive. The caller must call initFromNewData, which
        // also activates it.
        mStaticArrayTotalInUse = mStaticArrayTotal;

        return newProjectile;
    }

    public static void container_ClearAll()
    {
        for (int i = 0; i < mStaticArrayTotalInUse; i++)
        {
            mStaticArray[i].setActive(false);
        }
        mStaticArrayTotalInUse = 0;
    }


    //-------------------------------
    //MonoBehaviour events
    //-------------------------------
    void OnTriggerEnter2D(Collider2D c)
    {
        // Deactivated projectiles can still get queued trigger events in the same step, so those
        // are ignored.
        if (this.mIsActive == false) { return; }

        mWorkingEntity = c.gameObject.GetComponent<cEntity>();
        if (mWorkingEntity != null)
        {
            if (mWorkingEntity != mSourceEntity_PlayerOnly)
            {
                if (cCombatManager.processHitEntity(this, mWorkingEntity) == true)
                {
                    this.setActive(false);
                }
            }

            // An entity contact never falls through to the switch check. The projectile stays
            // alive unless processHitEntity returns true.
            return;
        }
        else
        {
            mWorkingMapObject = c.gameObject.GetComponent<cMapObject>();
            if (mWorkingMapObject != null)
            {
                if (mWorkingMapObject.processHit(this) == true)
                {
                    this.setActive(false);
                }
                else
                {
                    // A map object that declines the hit lets the projectile fly on.
                    return;
                }
            }
        }

        //Only can hit hitswitches once; once any player hits it, all clients recognize the change.
        //This prevents players from spamming the same action from a projectile delay (Multiple arrows hitting a switch spams message).
        if (c.gameObject.GetComponent<cMapObject_Sub_HitSwitch>())
        {
            cMapObject linkedMyO = c.gameObject.GetComponent<cMapObject_Sub_HitSwitch>().mLinkedMapObject;
            if (linkedMyO != null)
            {
                if (linkedMyO.mLinkedPlaceholder != null)
                {
                    cGameChanger.switch_Process_AsToggle(linkedMyO.mLinkedPlaceholder.mFlagInt);
                }
            }

            
        }

        this.setActive(false);
    }

    public void FixedUpdate()
    {
        if (this.mIsActive == false) { return; }

        // Lifespan counts down by deltaTime, which inside FixedUpdate is the fixed step.
        mLifespan -= Time.deltaTime;
        if (mLifespan <= 0.0f) { setActive(false); return; }

        if (mSourceItemData != null)
        {
            // The rotating fly types spin by a fixed step each physics tick. This changes only
            // rotation, not direction.
            if (mSourceItemData.mProjectile_FlyType == DBItem.PROJECTILE_FLYTYPE_ROTATE || mSourceItemData.mProjectile_FlyType == DBItem.PROJECTILE_FLYTYPE_ROTATE_SLOW)
            {
                mAngle_Radians += mSourceItemData.mProjectile_FlyType == DBItem.PROJECTILE_FLYTYPE_ROTATE ? cGameSettings.ITEM_PROJECTILE_ROTATION : cGameSettings.ITEM_PROJECTILE_ROTATION_SLOW;
                this.transform.rotation = Quaternion.AngleAxis(cGameSettings.COMBAT_PROJECTILERENDERANGLEOFFSET_DEGREES + (mAngle_Radians * Mathf.Rad2Deg), Vector3.forward);
            }
        }

        this.transform.position = this.transform.position + mDirection * Time.deltaTime * mSpeedMult;
        mMapPosition.setFromUnityPosition(this.transform.position);//use this after every update so it saves the map position after motion. (Set also calculates y sorting value).
        setSortingOrder();

        // Projectiles leaving the camera return to the pool at once.
        if (mMapPosition.isInCameraScope() == false) { setActive(false); }
    }
}
