using System;

#pragma warning disable 0649

//used to compute everything pixel-witdth accurate without obvious borders or weird empty gaps that then alphablend without ending perfectly etc.
public class cDynamicRect
{
    /// <summary>
    /// Screen rectangle stored as fractions of the screen, so it can be rebuilt at any resolution.
    /// </summary>
    public float mSizeComparedToScreen; //of the screen width or height, whichever is the biggest
    public float mSizeAspectRatio;
    public int mOriginalWindowSize; //used for determining how much easing is needed etc.
    public bool mIsSizeCalculatedFromWidth; //or height

    public float mPositionAnchorX; // 0 left, 1 right middle is ignored
    public float mPositionAnchorY; // 0 top, 1 bottom, middle is ignored

    public float mPositionOnScreenX;
    public float mPositionOnScreenY;

    /// <summary>
    /// Field order here must match parseFromString exactly.
    /// </summary>
    public String toString()
    {
        String ret = String.Empty;

        cUtil.subDataFloat(ref ret, mSizeComparedToScreen, 'ï');
        cUtil.subDataFloat(ref ret, mSizeAspectRatio, 'ï');
        cUtil.subData(ref ret, mIsSizeCalculatedFromWidth, 'ï');
        cUtil.subDataFloat(ref ret, mPositionAnchorX, 'ï');
        cUtil.subDataFloat(ref ret, mPositionAnchorY, 'ï');
        cUtil.subDataFloat(ref ret, mPositionOnScreenX, 'ï');
        cUtil.subDataFloat(ref ret, mPositionOnScreenY, 'ï');
        cUtil.subData(ref ret, mOriginalWindowSize, 'ï');

        return ret;
    }
    public void parseFromString(ref String stringIn)
    {
        mSizeComparedToScreen =     cUtil.parseSubFloat(ref stringIn, "ï");
        mSizeAspectRatio =          cUtil.parseSubFloat(ref stringIn, "ï");
        mIsSizeCalculatedFromWidth = cUtil.parseSubBool(ref stringIn, "ï");
        mPositionAnchorX =          cUtil.parseSubFloat(ref stringIn, "ï");
        mPositionAnchorY =          cUtil.parseSubFloat(ref stringIn, "ï");
        mPositionOnScreenX =        cUtil.parseSubFloat(ref stringIn, "ï");
        mPositionOnScreenY =        cUtil.parseSubFloat(ref stringIn, "ï");
        mOriginalWindowSize =       cUtil.parseSubInt(ref stringIn, "ï");
    }
    /// <summary>
    /// Builds a pixel rect from screen size. sizeComparedToOriginalIn gets the scale relative to
    /// mOriginalWindowSize, which must be non-zero.
    /// </summary>
    public void setToRect(cRect rectIn, float screenWFloatIn, float screenHFloatIn, ref float sizeComparedToOriginalIn, int xOffsetIn = 0, int yOffsetIn = 0, bool addExtraPixelIfEdgeOfScreen = false)
    {
        //GET SIZE        
        float w = 0;
        float h = 0;

        // Example: width 1920, size 0.25 and aspect 0.5 give w=480, h=240; with original size 480
        // the scale is 1.
        if (mIsSizeCalculatedFromWidth == true)
        {
            w = screenWFloatIn * mSizeComparedToScreen;
            h = w * mSizeAspectRatio;
            sizeComparedToOriginalIn = w / mOriginalWindowSize;
        }
        else
        {
            h = screenHFloatIn * mSizeComparedToScreen;
            w = h * mSizeAspectRatio;
            sizeComparedToOriginalIn = h / mOriginalWindowSize;
        }

        //GET X Y and set
        float x = mPositionOnScreenX * screenWFloatIn - (mPositionAnchorX * w);
        float y = mPositionOnScreenY * screenHFloatIn - (mPositionAnchorY * h);
        // The int truncation below can leave a one-pixel gap at the far screen edge; adding one
        // pixel closes it.
        if (addExtraPixelIfEdgeOfScreen == true)
        {
            if (mPositionAnchorX == 1 && mPositionOnScreenX == 1)
                x += 1;
            if (mPositionAnchorY == 1 && mPositionOnScreenY == 1)
                y += 1;
        }

        rectIn.set((int)(x) + xOffsetIn, (int)(y) + yOffsetIn, (int)(w), (int)(h)); //THIS rect's Y is INVERTED ON SET, remembed size doesnt need the offset
    }

}
