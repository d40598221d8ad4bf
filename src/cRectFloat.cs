/*
 * Wraps a Unity Rect like the int version but with float setters, so positions and sizes keep
 * their fractions. Only the float text form is offered, and values are written and read in x, y,
 * width, height order.
 */
using UnityEngine;

public class cRectFloat : cData {
    /// <summary>
    /// Rect is a struct held as a field, so each Set call updates this object's stored rectangle
    /// directly.
    /// </summary>
    public Rect mRect;

    /// <summary>
    /// Unlike the int version, the default size is zero by zero.
    /// </summary>
    public cRectFloat( float xIn = 0, float yIn = 0, float wIn = 0, float hIn = 0 ) {
        mRect.Set( xIn, yIn, wIn, hIn );
    }

    //  Setter Functions

    public void set( float xIn, float yIn ) {
        mRect.Set( xIn, yIn, mRect.width, mRect.height );
    }

    public void set( float xIn, float yIn, float wIn, float hIn ) {
        mRect.Set( xIn, yIn, wIn, hIn );
    }

    public void setX( float valIn ) {
        mRect.Set( valIn, mRect.y, mRect.width, mRect.height );
    }

    public void setY( float valIn ) {
        mRect.Set( mRect.x, valIn, mRect.width, mRect.height );
    }

    public void setW( float valIn ) {
        mRect.Set( mRect.x, mRect.y, valIn, mRect.height );
    }

    public void setH( float valIn ) {
        mRect.Set( mRect.x, mRect.y, mRect.width, valIn );
    }

    //  Getter Functions

    public int getXInt() {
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
        // Width 7 gives 3 here, while getHalfWFloat gives 3.5.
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
        set( mRect.x + xIn, mRect.y + yIn );
    }

    /// <summary>
    /// Takes the int-oriented cRect, not another cRectFloat, and copies its four float values as
    /// they are.
    /// </summary>
    public void copy( cRect rectIn ) {
        mRect.Set( rectIn.mRect.x, rectIn.mRect.y , rectIn.mRect.width, rectIn.mRect.height );
    }

    public string toStringAsFloats() {
        string str = string.Empty;

        cUtil.subDataFloat( ref str, getXFloat(), 'ï' );
        cUtil.subDataFloat( ref str, getYFloat(), 'ï' );
        cUtil.subDataFloat( ref str, getWFloat(), 'ï' );
        cUtil.subDataFloat( ref str, getHFloat(), 'ï' );

        return str;
    }

    public void parseFromStringAsFloats( ref string stringIn ) {
        // Reads the four floats in the order toStringAsFloats writes them and applies them in one
        // set call.
        float xTemp = cUtil.parseSubFloat( ref stringIn, "ï" );
        float yTemp = cUtil.parseSubFloat( ref stringIn, "ï" );
        float wTemp = cUtil.parseSubFloat( ref stringIn, "ï" );
        float hTemp = cUtil.parseSubFloat( ref stringIn, "ï" );

        set( xTemp, yTemp, wTemp, hTemp );
    }

    public bool collision_Point( float xIn, float yIn ) {
        // A point on the right or bottom edge is outside, since Rect.Contains treats xMax and yMax
        // as exclusive.
        return mRect.Contains( new Vector2( xIn, yIn ));
    }

    public bool collision_Point( Vector2 v2In ) {
        return mRect.Contains( v2In );
    }

    public bool collision_Rect( cRectFloat rectIn ) {
        // Accepts only another cRectFloat; rectangles that merely touch along an edge are not
        // reported as overlapping.
        return mRect.Overlaps( rectIn.mRect );
    }
}
