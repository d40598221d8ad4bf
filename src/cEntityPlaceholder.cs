using UnityEngine;

//Basically used to differentiate an entity placed in the world (which is static/resources) and an active game object
//When loading a map, if these are found spawn an entity from that place. When the entity dies, set the state
public class cEntityPlaceholder
{
    //constants
    public const int STATE_INACTIVE = 0;
    public const int STATE_ALIVE = 1;
    public const int STATE_DEAD = 2;

    //static
    public static cEntityPlaceholder[] mStaticArray = new cEntityPlaceholder[50];
    public static int mStaticArrayTotal = 0;

    //data
    public cEntityData mEntityData = null;
    public int mCurrentState = STATE_ALIVE;
    public cMapPosition mMapPosition = new cMapPosition(0, 0, 0);
    public cEntity mLinkedEntity;
    public int mCurrentHP;

    //STATIC_HIDDENFORCONTAINER
    public void reset() {
        mCurrentState = STATE_ALIVE;
    }

    //logic
    public void setState(int stateIn) {
        mCurrentState = stateIn;
    }

    public bool isDead() { return (mCurrentState == STATE_DEAD); }

    //STATIC_HIDDENFORCONTAINER
    public static cEntityPlaceholder container_SpawnNew() {
        var toRet = container_FindFree();
        toRet.reset();
        return toRet;
    }

    /// <summary>
    /// Slots past the total are reused after ClearAll, and reset() restores the alive state; new
    /// objects are only made beyond the old high-water mark.
    /// </summary>
    public static cEntityPlaceholder container_FindFree() {
        //resize if needed
        if (mStaticArrayTotal >= mStaticArray.Length)
        {
            //resize
            System.Array.Resize(ref mStaticArray, mStaticArray.Length + 50);
        } else if (mStaticArray[mStaticArrayTotal]!= null){
            //if its not a null found try and exit here
            mStaticArray[mStaticArrayTotal].reset();
            mStaticArrayTotal += 1;
            return mStaticArray[mStaticArrayTotal - 1];
        }

        //exit
        cEntityPlaceholder toRet = new cEntityPlaceholder();
        mStaticArray[mStaticArrayTotal] = toRet;
        mStaticArrayTotal += 1;
        return toRet;
    }

    /// <summary>
    /// Grows only when sizeIn reaches the current length, adding 50 spare slots.
    /// </summary>
    public static void container_EnsureSize(int sizeIn) {
        if (sizeIn >= mStaticArray.Length)
        {
            //resize
            System.Array.Resize(ref mStaticArray, sizeIn + 50);
        }
    }

    public static void container_ClearAll() {
        // Keeps the objects so they can be reused by later spawns.
        mStaticArrayTotal = 0;
    }
}
