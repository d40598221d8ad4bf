using System;
using UnityEngine;

#pragma warning disable 0649

/// <summary>
/// Wraps a mutable UnityEngine.Color so that shared instances can be changed in place through
/// setters, averaging and multiplying. toString writes r, g, b, a through cUtil and parseFromString
/// reads them back in the same order. The static flicker colors animate only their alpha.
/// static_UpdateManual has to be called once per frame, and each flicker color's alpha then ramps
/// between 0 and 1 at its own rate, independently of the others.
/// </summary>
public class cColor
{
    public cColor(float rIn = 1, float gIn = 1, float bIn = 1, float aIn = 1)
    {
        mColor = new UnityEngine.Color(rIn, gIn, bIn, aIn);
    }
    /// <summary>
    /// Components are given in 0..255 and divided by 255, so (true, 255, 128, 0) gives about (1,
    /// 0.502, 0, 1).
    /// </summary>
    public cColor(bool isOutOf255, int rIn = 255, int gIn = 255, int bIn = 255, int aIn = 255)
    {
        mColor = new UnityEngine.Color(rIn / 255.0f, gIn / 255.0f, bIn / 255.0f, aIn / 255.0f);
    }

    public UnityEngine.Color mColor;

    //ONLY USE THIS METHODS OUTSIDE THIS CLASS, TRUST THAT I HAVE USED THE MOST EFFECIENT WAYS

    public void set(UnityEngine.Color colorIn)
    {
        mColor.r = colorIn.r;
        mColor.g = colorIn.g;
        mColor.b = colorIn.b;
        mColor.a = colorIn.a;
    }
    public void set(float rIn, float gIn, float bIn, float aIn)
    {
        mColor.r = rIn;
        mColor.g = gIn;
        mColor.b = bIn;
        mColor.a = aIn;
    }
    /// <summary>
    /// Leaves alpha as it was.
    /// </summary>
    public void set(float rIn, float gIn, float bIn)
    {
        mColor.r = rIn;
        mColor.g = gIn;
        mColor.b = bIn;
    }
    //R
    public void setR(float valIn)
    {
        mColor.r = valIn;
    }
    //G
    public void setG(float valIn)
    {
        mColor.g = valIn;
    }
    //B
    public void setB(float valIn)
    {
        mColor.b = valIn;
    }
    //A
    public void setA(float valIn)
    {
        mColor.a = valIn;
    }

    public void copy(cColor colorCopyIn)
    {
        mColor.r = colorCopyIn.mColor.r;
        mColor.g = colorCopyIn.mColor.g;
        mColor.b = colorCopyIn.mColor.b;
        mColor.a = colorCopyIn.mColor.a;
    }
    /// <summary>
    /// Each component becomes the midpoint of the two: r 0.2 and 0.6 give 0.4. Only this color
    /// changes; the argument stays as it was.
    /// </summary>
    public void average(cColor colorCopyIn)
    {
        mColor.r += colorCopyIn.mColor.r;
        mColor.r *= 0.5f;
        mColor.g += colorCopyIn.mColor.g;
        mColor.g *= 0.5f;
        mColor.b += colorCopyIn.mColor.b;
        mColor.b *= 0.5f;
        mColor.a += colorCopyIn.mColor.a;
        mColor.a *= 0.5f;
    }
    /// <summary>
    /// Component-wise product; with values in 0..1 it can only darken or fade, e.g. white times (1,
    /// 0.5, 0.5, 1) gives (1, 0.5, 0.5, 1).
    /// </summary>
    public void multiply(cColor colorCopyIn)
    {
        mColor.r *= colorCopyIn.mColor.r;
        mColor.g *= colorCopyIn.mColor.g;
        mColor.b *= colorCopyIn.mColor.b;
        mColor.a *= colorCopyIn.mColor.a;
    }


    /// <summary>
    /// Four fields with one separator, in r, g, b, a order; parseFromString depends on that same
    /// order.
    /// </summary>
    public String toString()
    {
        String ret = String.Empty;

        //notice here and on parsing we just want the components, Given the serializer (cUtil) shoudln't know anything about cColors
        cUtil.subDataFloat(ref ret, mColor.r, 'ï');
        cUtil.subDataFloat(ref ret, mColor.g, 'ï');
        cUtil.subDataFloat(ref ret, mColor.b, 'ï');
        cUtil.subDataFloat(ref ret, mColor.a, 'ï');

        return ret;
    }
    public void parseFromString(ref String stringIn)
    {
        mColor.r = cUtil.parseSubFloat(ref stringIn, "ï");
        mColor.g = cUtil.parseSubFloat(ref stringIn, "ï");
        mColor.b = cUtil.parseSubFloat(ref stringIn, "ï");
        mColor.a = cUtil.parseSubFloat(ref stringIn, "ï");
    }

    //MANUAL-UPDATABLE HELPER COLORS
    static public cColor mFlickerColor_Fast = new cColor();
    /// <summary>
    /// The second argument is the rate per second, so Fast moves 4 times as quickly as Slow.
    /// </summary>
    static cPercChanger mFlickerColor_Fast_PercChanger = new cPercChanger(1, 4.0f); //s.
    static public cColor mFlickerColor_Med = new cColor();
    static cPercChanger mFlickerColor_Med_PercChanger = new cPercChanger(1, 2.0f); //s.
    static public cColor mFlickerColor_Slow = new cColor();
    static cPercChanger mFlickerColor_Slow_PercChanger = new cPercChanger(1, 1.0f); //s.

    /// <summary>
    /// Steps every changer by Time.deltaTime, so calling this more than once a frame speeds up the
    /// flicker.
    /// </summary>
    static public void static_UpdateManual()
    {
        static_UpdateFlicker(mFlickerColor_Fast, mFlickerColor_Fast_PercChanger);
        static_UpdateFlicker(mFlickerColor_Med, mFlickerColor_Med_PercChanger);
        static_UpdateFlicker(mFlickerColor_Slow, mFlickerColor_Slow_PercChanger);
    }

    static void static_UpdateFlicker(cColor c, cPercChanger p)
    {
        // When updateLinear returns false the target flips between 0 and 1, making the alpha ramp
        // up and down repeatedly.
        if (p.updateLinear(Time.deltaTime) == false)
        {
            if (p.mTarget == 0)
                p.setTarget(1);
            else
                p.setTarget(0);
        }

        // Only alpha is driven; r, g and b keep their constructed white.
        c.mColor.a = p.mCurrent;
    }





    /// <summary>
    /// These are shared mutable instances: calling set or multiply on one changes it for every
    /// holder.
    /// </summary>
    static public cColor mColor_Invisible = new cColor(0, 0, 0, 0);
    static public cColor mColor_Black = new cColor(0, 0, 0);
    static public cColor mColor_White = new cColor(1, 1, 1);
    static public cColor mColor_Text_Red = new cColor(1, 0.35f, 0.35f);
    static public cColor mColor_Text_Green = new cColor(0.5f, 1, 0.5f);
    static public cColor mColor_Text_Blue = new cColor(0.5f, 0.5f, 1, 0.5f);

    static public UnityEngine.Color mUnityColor_EntityName_Regular = new UnityEngine.Color(1, 1, 1);
    static public UnityEngine.Color mUnityColor_EntityName_Merchant = new UnityEngine.Color(1, 1, 1);
    static public UnityEngine.Color mUnityColor_EntityName_Quest = new UnityEngine.Color(1, 1, 1);
    static public UnityEngine.Color mUnityColor_EntityName_Boss = new UnityEngine.Color(1, 1, 1);
    static public UnityEngine.Color mUnityColor_Text_Gold = new UnityEngine.Color(1, 0.96f, 0.36f);
    static public UnityEngine.Color mUnityColor_Text_Grey = new UnityEngine.Color(0.7f, 0.7f, 0.7f);
    static public UnityEngine.Color mUnityColor_GUI_White = new UnityEngine.Color(1, 1, 1, 1);
    static public UnityEngine.Color mUnityColor_GUI_GreyedOut = new UnityEngine.Color(0.6f, 0.6f, 0.6f, 0.6f);
}
