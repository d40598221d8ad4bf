//
// cMapObjectData
// ID parallels DBMapObject index.
//

using UnityEngine;

/// <summary>
/// Shared definition of one map object type, used by every placeholder of that type; mBaseType
/// selects the behaviour branches in cMapObject.
/// </summary>
public class cMapObjectData
{
	public cUniquePrefabData mUniquePrefabData;
	public int mIndexInContainer;

	public string mName;

	public int mBaseType;
	public int mVisibleBlockType;
	public bool mIsInteractive;
	public bool mContainsFlagInfo;

	public bool mIsFloorItem;


	//
	// Render: sprite
	//
	public Sprite[] mSpriteData;


	//
	// Render: spine
	//
	public string mSpineSkinName = string.Empty;


	//
	// Misc.
	//
	public float mMiscDirection;
	public cAudioCollection_MapObject mAudioCollection;

	//
	// Stats
	//
	public float mStatTHP = 1;

	//
	// Combat
	//
	public float mCombat_AttackMult = 1;
	public cItemData mCombat_ProjectileItemData;

	//
	// Rewards
	//
	public cItemDrop[] mDropData;

	public int mSpriteVarations = 1;
	/// <summary>
	/// Scales a variation in [0, 1) to an index, e.g. 0.6 with 3 variations gives sprite 1; the
	/// default 0 gives sprite 0.
	/// </summary>
	public Sprite resolveSprite(float variationIn = 0)
	{
		return mSpriteData[(int)(variationIn * mSpriteVarations)];
	}

	public bool potentiallyHasPOIDiscoveryInfo()
	{
		if (mBaseType == DBMapObject.BASETYPE_ADVENTUREBOARD)
		{
			return true;
		}
		return false;
	}
}
