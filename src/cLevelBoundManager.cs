using UnityEngine;

/// <summary>
/// Static camera limits for the current level. Until a boundary is set, every check does nothing.
/// </summary>
public class cLevelBoundManager
{
	//boundaries in cameras position. e.g if window is 800 wide and camera is 200, you cant see past 400
	public static bool mHasBeenSet = false;
	public static Vector3 mLevelBoundary_TOPLEFT = new Vector3(0,0,0);
	public static Vector3 mLevelBoundary_BOTTOMRIGHT = new Vector3(0,0,0);

	public static void set_TopLet(Vector3 vIn)
    {
		mLevelBoundary_TOPLEFT = vIn;
		mHasBeenSet = true;
    }
	public static void set_BottomRight(Vector3 vIn)
	{
		mLevelBoundary_BOTTOMRIGHT = vIn;
		mHasBeenSet = true;
	}

	//==============
	public static void levelBounds_EnsureWithin(ref Vector3 vIn, float wHalfIn, float hHalfIn)
	{
		if (!mHasBeenSet)
		{
			return;
		}

		// The left edge is checked first; if the view is wider than the level, the left edge wins
		// and the right edge is skipped.
		if (vIn.x - wHalfIn < mLevelBoundary_TOPLEFT.x) //off left border
		{
			vIn.x = mLevelBoundary_TOPLEFT.x + wHalfIn; //set on border inside
		}
		else if (vIn.x + wHalfIn > mLevelBoundary_BOTTOMRIGHT.x) //off right border
		{
			vIn.x = mLevelBoundary_BOTTOMRIGHT.x - wHalfIn; //set on border inside
		}

		//--since these two are technically flipped
		if (vIn.y + hHalfIn > mLevelBoundary_TOPLEFT.y) //off top border
		{
			vIn.y = mLevelBoundary_TOPLEFT.y - hHalfIn; //set on border inside
		}
		else if (vIn.y - hHalfIn < mLevelBoundary_BOTTOMRIGHT.y) //off bottom border
		{
			vIn.y = mLevelBoundary_BOTTOMRIGHT.y + hHalfIn; //set on border inside
		}
	}

    /// <summary>
    /// True only when the span lies wholly past an edge. For example, at x=-5 with a half width of
    /// 2, when the left edge is 0, -3 &lt; 0 gives true.
    /// </summary>
    public static bool levelBounds_IsOutOfBoundsX(float xIn, float wHalfIn)
    {
		if (!mHasBeenSet)
		{
			return false;
		}

		if(xIn + wHalfIn < mLevelBoundary_TOPLEFT.x)
        {
			return true;
        }
		if(xIn - wHalfIn > mLevelBoundary_BOTTOMRIGHT.x)
        {
			return true;
        }

		return false;
    }
}
