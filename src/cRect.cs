/*
 * Holds one Unity Rect and exposes it through integer and float setters and getters, a text form
 * and point and rectangle hit tests. Every setter rewrites all four fields through Rect.Set,
 * filling the ones it leaves alone from the current values, and every integer getter truncates the
 * stored float. The int and float text pairs each write and read x, y, width, height in the same
 * order with the same separator.
 */
using UnityEngine;

public class cRect {
    /// <summary>
    /// Rect is a struct held as a field, so Set calls change the stored value in place, and copy
    /// takes values, leaving two cRect objects independent.
    /// </summary>
    public Rect mRect;

    /// <summary>
    /// The defaults give a 10 by 10 rectangle at the origin; the int arguments are widened to
    /// float.
    /// </summary>
    public cRect( int xIn = 0, int yIn = 0, int wIn = 10, int hIn = 10) {
        mRect.Set( xIn, yIn, wIn, hIn );
    }

    //  Setter Functions

    public void set( int xIn, int yIn ) {
        mRect.Set( xIn, yIn, mRect.width, mRect.height );
    }

    public void set( int xIn, int yIn, int wIn, int hIn ) {
        mRect.Set( xIn, yIn, wIn, hIn );
    }

    public void setFloats( float xIn, float yIn, float wIn, float hIn ) {
        mRect.Set( xIn, yIn, wIn, hIn );
    }

    public void setX( int valIn ) {
        mRect.Set( valIn, mRect.y, mRect.width, mRect.height );
    }

    public void setY( int valIn ) {
        mRect.Set( mRect.x, valIn, mRect.width, mRect.height );
    }

    public void setW( int valIn ) {
        mRect.Set( mRect.x, mRect.y, valIn, mRect.height );
    }

    public void setH( int valIn ) {
        mRect.Set( mRect.x, mRect.y, mRect.width, valIn );
    }

    //  Getter Functions

    public int getXInt() {
        // The cast truncates toward zero, so x 2.7 gives 2 and x -2.7 gives -2.
        return (int) mRect.x;
    }

    public int getYInt() {
        return (int) mRect.y;
    }

    public int getWInt() {
        return (int) mRect.width;
    }

    public int getHInt() {
        return (int) mRect.height;
    }

    public float getXFloat() {
        return mRect.x;
    }

    public float getYFloat() {
        return mRect.y;
    }

    public float getWFloat() {
        return mRect.width;
    }

    public float getHFloat() {
        return mRect.height;
    }

    public int getHalfWInt() {
        // Halving happens before truncation: width 11 gives 5.5, returned as 5.
        return (int) ( mRect.width * 0.5f );
    }

    public int getHalfHInt() {
        return (int) ( mRect.height * 0.5f );
    }

    public float getHalfWFloat() {
        return mRect.width * 0.5f;
    }

    public float getHalfHFloat() {
        return mRect.height * 0.5f;
    }

    public int getXMaxInt() {
        // xMax is x plus width, so x 3.5 with width 2 gives 5.5, returned as 5.
        return (int) mRect.xMax;
    }

    public int getYMaxInt() {
        return (int) mRect.yMax;
    }

    public float getXMaxFloat() {
        return mRect.xMax;
    }

    public float getYMaxFloat() {
        return mRect.yMax;
    }

    //  Misc functions

    public void moveBy( int xIn, int yIn ) {
        set( ( (int) mRect.x + xIn ), ( (int) mRect.y + yIn ) );
    }

    public void copy( cRect rectIn ) {
        mRect.Set( rectIn.mRect.x, rectIn.mRect.y , rectIn.mRect.width, rectIn.mRect.height );
    }

    public string toString() {
        string str = string.Empty;

        cUtil.subData( ref str, getXInt(), 'ï' );
        cUtil.subData( ref str, getYInt(), 'ï' );
        cUtil.subData( ref str, getWInt(), 'ï' );
        cUtil.subData( ref str, getHInt(), 'ï' );

        return str;
    }

    public string toStringAsFloats() {
        string str = string.Empty;

        cUtil.subDataFloat( ref str, getXFloat(), 'ï' );
        cUtil.subDataFloat( ref str, getYFloat(), 'ï' );
        cUtil.subDataFloat( ref str, getWFloat(), 'ï' );
        cUtil.subDataFloat( ref str, getHFloat(), 'ï' );

        return str;
    }

    public void parseFromString( ref string stringIn ) {
        // Values are read in the same x, y, width, height order that toString writes them, each
        // call given the same ref string.
        int xTemp = cUtil.parseSubInt( ref stringIn, "ï" );
        int yTemp = cUtil.parseSubInt( ref stringIn, "ï" );
        int wTemp = cUtil.parseSubInt( ref stringIn, "ï" );
        int hTemp = cUtil.parseSubInt( ref stringIn, "ï" );

        set( xTemp, yTemp, wTemp, hTemp );
    }

    public void parseFromStringAsFloats( ref string stringIn ) {
        float xTemp = cUtil.parseSubFloat( ref stringIn, "ï" );
        float yTemp = cUtil.parseSubFloat( ref stringIn, "ï" );
        float wTemp = cUtil.parseSubFloat( ref stringIn, "ï" );
        float hTemp = cUtil.parseSubFloat( ref stringIn, "ï" );

        setFloats( xTemp, yTemp, wTemp, hTemp );
    }

    public bool collision_Point( float xIn, float yIn ) {
        // Rect.Contains counts the left and top edges as inside but not the right and bottom ones,
        // so with x 0 and width 10 a point at x 10 misses.
        return mRect.Contains( new Vector2( xIn, yIn ));
    }

    public bool collision_Point( Vector2 v2In ) {
        return mRect.Contains( v2In );
    }

    public bool collision_Rect( cRect rectIn ) {
        // Overlaps compares edges strictly, so two rectangles that only share an edge do not
        // collide.
        return mRect.Overlaps( rectIn.mRect );
    }
}
