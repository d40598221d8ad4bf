/*
 * Holds a buff as a type code and an amount. It also keeps a static table of buff icons, indexed
 * by type and loaded from the GUI atlas by init.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;


public class cBuff
{
    public const int MAXBUFFS = 6;
    public const int TYPE_NULL = 0;
    public const int TYPE_ATTACK = 1;
    public const int TYPE_DEFENCE = 2;
	public const int TYPE_MOVEMENT = 3;
	public const int TYPE_HPMULT = 4;
    public const int TYPE_COMBATSPEED_DISPLAYPURPOSESONLY = 5;

    public int mType = TYPE_NULL;
	public float mAmount = 1f;

    /// <summary>
    /// Six slots, one per type code from 0 to 5. init fills slot i with the atlas sprite named
    /// buffIcon followed by i.
    /// </summary>
    public static Sprite[] mSpriteBuff = new Sprite[MAXBUFFS];

    public static void init()
    {
        for (int i = 0; i < mSpriteBuff.Length; i++)
        {
            mSpriteBuff[i] = cGameSettings.mSpriteAtlas_GUI.GetSprite("buffIcon" + i);
        }
    }

    /// <summary>
    /// Stores the product of value and multiplier. For example 2 and 1.5 give an amount of 3.
    /// </summary>
    public void set(int typeIn, float valIn, float multIn = 1f)
	{
        mType = typeIn;
		mAmount = valIn * multIn;
	}

    public static Sprite getItemBuffSpriteSafe(int buffTypeIn)
    {
        // Out-of-range types give null instead of throwing.
        if (buffTypeIn < 0 || buffTypeIn >= mSpriteBuff.Length)
        {
            return null;
        }
        return mSpriteBuff[buffTypeIn];
    }


}
