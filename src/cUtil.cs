/*
 * Static helpers shared by the app states: platform checks, clamping, angle stepping, randomness,
 * number formatting, a delimiter-based text format with matching writers and parsers, screen and
 * world conversion, resource loading and scene loading. It also keeps frame-driven global clocks.
 * updateUniversalTimeLeft raises one-frame flags and flips toggles for seven fixed intervals,
 * universalAnimation_Update cycles shared 0–1 values, and fps_Update counts frames per second.
 * init records the screen rect, platform and release mode. The camera size fields keep their
 * default of 1 until setUnityCameraWH is called, and the isUniversalTimeActiveThisFrame flags are
 * only current after updateUniversalTimeLeft has run in that frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cUtil {


    public const float PI =  Mathf.PI;
		public const float PI2 = 2 * PI;

    //movement
    
    #region DirectionVectors
    public static Vector2 VECTOR2_N = Vector2.up;
    public static Vector2 VECTOR2_E = Vector2.right;
    public static Vector2 VECTOR2_S = Vector2.down;
    public static Vector2 VECTOR2_W = Vector2.left;
    /// <summary>
    /// Diagonals are normalized so each has length 1, like the cardinal vectors; (1, 1) becomes
    /// about (0.7071, 0.7071).
    /// </summary>
    public static Vector2 VECTOR2_NE = new Vector2(1f, 1f).normalized;
    public static Vector2 VECTOR2_NW = new Vector2(-1f, 1f).normalized;
    public static Vector2 VECTOR2_SE = new Vector2(1f, -1f).normalized;
    public static Vector2 VECTOR2_SW = new Vector2(-1f, -1f).normalized;
    #endregion
    
    public static RuntimePlatform mPlatformType;
    /// <summary>
    /// Defaults to true until init runs, so isEditor returns false before then.
    /// </summary>
    private static bool mIsReleaseMode = true;

    private static int mFPSCounter = 0;
    private static float mFPSTimeLeft = 1f;
    private static int mFPSCurrent = 0;

    /// <summary>
    /// Seven timers, indexed 0 to 6, with periods of 0.1, 0.25, 0.5, 0.75, 1, 1.5 and 5 seconds.
    /// </summary>
    private const int mUniversalTimeLeft_TotalTimers = 7;
    private const int mUniversalTimeLeft_100ms = 0;
    private const int mUniversalTimeLeft_250ms = 1;
    private const int mUniversalTimeLeft_500ms = 2;
    private const int mUniversalTimeLeft_750ms = 3;
    private const int mUniversalTimeLeft_1000ms = 4;
    private const int mUniversalTimeLeft_1500ms = 5;
    private const int mUniversalTimeLeft_5000ms = 6;
    
    /// <summary>
    /// ActiveThisFrame is true only on frames where a timer elapsed, TOGGLE flips on every elapsed
    /// period, and mUniversalTimeLeft holds the seconds remaining. Because the remaining times
    /// start at 0, every timer fires on the first update.
    /// </summary>
    private static bool[] mUniversalTimeLeft_ActiveThisFrame = new bool[mUniversalTimeLeft_TotalTimers] { false, false, false, false, false, false, false };
    private static bool[] mUniversalTimeLeft_TOGGLE = new bool[mUniversalTimeLeft_TotalTimers] { false, false, false, false, false, false, false };
    private static float[] mUniversalTimeLeft = new float[mUniversalTimeLeft_TotalTimers] { 0f, 0f, 0f, 0f, 0f, 0f, 0f };
    //quicktest
    public static float mUniversalTimeLeft_Counter_250ms = 0f;

    public static cRect mScreenRect = null;
    /// <summary>
    /// Camera size in world units; the half values are kept alongside for callers.
    /// </summary>
    public static float mUnityW = 1f;
    public static float mUnityH = 1f;
    public static float mUnityWHalf = 1f;
    public static float mUnityHHalf = 1f;

    public static bool init() {
        mScreenRect = new cRect(0, 0, Screen.width, Screen.height);
        mPlatformType = Application.platform;

        mIsReleaseMode = !Application.isEditor;
        universalAnimation_Init();
        return true;
    }

    #region UnityHelp
    public static void setUnityCameraWH(float wIn, float hIn) {
        log("cUtil.setUnityCameraWH(" + wIn + ", " + hIn + ")");
        mUnityW = wIn;
        mUnityWHalf = wIn * 0.5f;
        mUnityH = hIn;
        mUnityHHalf = (hIn * 0.5f);
    }
    #endregion

    public static bool isReleaseMode() {
        return mIsReleaseMode;
    }

    public static bool isEditor() {
        return !mIsReleaseMode;
    }
    public static bool useTouchInsteadOfMouse_SLOW() {
        // Switch counts as touch here but is not counted by isMobile.
        return (mPlatformType == RuntimePlatform.Switch || mPlatformType == RuntimePlatform.Android || mPlatformType == RuntimePlatform.IPhonePlayer);
    }
    public static bool isPC() {
        // WindowsEditor is the only editor platform included.
        return (mPlatformType == RuntimePlatform.WindowsPlayer || mPlatformType == RuntimePlatform.WindowsEditor || mPlatformType == RuntimePlatform.OSXPlayer || mPlatformType == RuntimePlatform.LinuxPlayer);
    }
    public static bool isMobile() {
        return (mPlatformType == RuntimePlatform.Android || mPlatformType == RuntimePlatform.IPhonePlayer);
    }
    public static bool isIOS() {
        return (mPlatformType == RuntimePlatform.IPhonePlayer);
    }
    public static bool isAndroid() {
        return (mPlatformType == RuntimePlatform.Android);
    }

    //xbox
    public static bool isXboxOne() {
        return (mPlatformType == RuntimePlatform.XboxOne);
    }
    public static bool isLocalMultiplayerEnabled() {//xbox isPC
        return isPC() ||  isXboxOne();
    }

    #region GAME-TIMING

    /// <summary>
    /// Adds one second only on frames where the 1000ms timer fired, carrying into minutes and
    /// hours; 0:59:59 becomes 1:00:00. Hours have no upper bound.
    /// </summary>
    public static void updateTimePlayedGame(ref int h, ref int m, ref int s) {
        if (!isUniversalTimeActiveThisFrame_1000ms()) {
            return;
        }

        s++;
        if (s >= 60) {
            s = 0;
            m++;
            if (m >= 60) {
                m = 0;
                h++;
            }
        }

    }

    public static string getTimeStamp_ForFileName() {
        // Order is year, day, then month without a leading zero, then 24-hour hours, minutes and
        // seconds, all separated by hyphens so the result is usable in a file name.
        return System.DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss");
    }


    #endregion
    #region CorrectValues
    public static void unity_RefreshResources() {

    }

    public static float correctFloat_LowerOnly(float valIn, float minVal) {
        if (valIn < minVal) {
            return minVal;
        }
        return valIn;
    }
    /// <summary>
    /// The lower bound is checked first, so if minVal exceeds maxVal the result is minVal;
    /// correctInt(5, 0, 3) returns 3.
    /// </summary>
    public static float correctFloat(float valIn, float minVal, float maxVal) {
        if (valIn < minVal) {
            return minVal;
        }
        else if (valIn > maxVal) {
            return maxVal;
        }
        return valIn;
    }
    public static int correctInt(int valIn, int minVal, int maxVal) {
        if (valIn < minVal) {
            return minVal;
        }
        else if (valIn > maxVal) {
            return maxVal;
        }
        return valIn;
    }
    public static long correctLong(long valIn, long minVal, long maxVal) {
        if (valIn < minVal) {
            return minVal;
        }
        else if (valIn > maxVal) {
            return maxVal;
        }
        return valIn;
    }

    /// <summary>
    /// Truncates toward zero, then subtracts the input: 2.75 gives 2 - 2.75 = -0.25, and -2.75
    /// gives -2 + 2.75 = 0.25.
    /// </summary>
    public static float getFloatDecimalPointValueOnly(float valIn) {
        return (int)valIn - valIn;
    }
    /// <summary>
    /// In an unchecked context, negating int.MinValue wraps, so that input comes back unchanged.
    /// </summary>
    public static int getPositiveInt(int valIn) {
        if (valIn < 0) {
            return -valIn;
        }
        return valIn;
    }
    //
    public static float getPositiveFloat(float valIn) {
        if (valIn < 0) {
            return -valIn;
        }
        return valIn;
    }
    #endregion
    #region Vectors
    /// <summary>
    /// Wraps both angles into [0, 2π), then moves current by updateAmount along the shorter way
    /// round. Example: current 0.1 and target 6.0 differ by 5.9 &gt; π, so current decreases past 0
    /// toward 6.0. The result can leave [0, 2π) and is wrapped on the next call. The step can pass
    /// the target, and when the two are equal current still decreases by updateAmount.
    /// </summary>
    public static void ensureTwoAnglesAreWithinCircle_UpdateCurrent_Radians(ref float current, ref float target, float updateAmount) {
        float PI2 = 2 * PI;
        while (current < 0f) {
            current += PI2;
        }
        while (current >= PI2) {
            current -= PI2;
        }
        //
        while (target < 0f) {
            target += PI2;
        }
        while (target >= PI2) {
            target -= PI2;
        }
        //
        if (current < target) {
            if (target - current > PI) {
                current -= updateAmount;
            } else {
                current += updateAmount;
            }
        } else {// target < current
            if (current - target > PI) {
                current += updateAmount;
            } else {
                current -= updateAmount;
            }
        }
    }
    #endregion
    #region Order
    //basic
    public static int calcSortingOrderFromMapPosition(float mapYIn) {
        // Map y is scaled by 100 and truncated toward zero, so y 3.456 gives order 345.
        return (int)(mapYIn * 100f);
    }
    #endregion
    #region Sprites
    /// <summary>
    /// Scales the sprite so its bounds match the camera's world size. With keepAspectRatioIn the
    /// larger factor is used on both axes, so the sprite covers the screen and overflows on one
    /// axis. Example: camera 16×9 and sprite 4×4 give factors 4 and 2.25, both become 4, and the
    /// sprite is 16×16. Only the renderer is null-checked; its sprite must be set.
    /// </summary>
    public static void sprite_SetScaleToFillScreen(SpriteRenderer sr, bool keepAspectRatioIn, float extraMultIn = 1f) {
        if (sr == null) {
            return;
        }
        Vector2 spriteScale = Vector2.one;
        float width = sr.sprite.bounds.size.x;
        float height = sr.sprite.bounds.size.y;
        spriteScale.x = cUtil.mUnityW / width;
        spriteScale.y = mUnityH / height;
        if (keepAspectRatioIn) {
            if (spriteScale.x < spriteScale.y) {
                spriteScale.x = spriteScale.y;
            } else {
                spriteScale.y = spriteScale.x;
            }
            sr.transform.localScale = spriteScale * extraMultIn;
        } else {
            sr.transform.localScale = spriteScale * extraMultIn;
        }
    }
    #endregion
    #region Numbers
    public static string longToFormattedString(long lIn) {
        //https://msdn.microsoft.com/en-us/library/dwhawy9k(v=vs.110).aspx#N
        return string.Format("{0:n0}", lIn);
    }
    public static string intToFormattedString(int lIn) {
        return string.Format("{0:n0}", lIn);
    }
    #endregion
    #region GenericTiming
    /*
    Time:
    0.1f
    0.25f
    0.5f
    0.75f
    1f
    1.5f
    5f
    */
    public static void updateUniversalTimeLeft() {
        // Every flag is cleared before its timer updates, so a flag stays true for one frame only.
        for (int i = 0; i < mUniversalTimeLeft_TotalTimers; i++) {
            //one frame
            mUniversalTimeLeft_ActiveThisFrame[i] = false;
            updateUniversalTimeLeft_Timer(i);
        }
    }
    /// <summary>
    /// Subtracts the frame time, then adds whole periods until the remainder is positive. A long
    /// frame therefore catches up, and because periods are added rather than reset, the timing does
    /// not drift. Example: the 100ms timer has 0.03 left and the frame takes 0.25; the remainder
    /// goes -0.22, -0.12, -0.02, 0.08. The loop runs 3 times and the toggle flips 3 times, but the
    /// flag is simply true.
    /// </summary>
    private static void updateUniversalTimeLeft_Timer(int i, float multIn = 1f) {
        mUniversalTimeLeft[i] -= Time.deltaTime * multIn;
        while (mUniversalTimeLeft[i] <= 0) {
            //quicktest
            mUniversalTimeLeft_TOGGLE[i] = !mUniversalTimeLeft_TOGGLE[i];

            mUniversalTimeLeft_ActiveThisFrame[i] = true;
            switch (i) {
                case mUniversalTimeLeft_100ms:
                    mUniversalTimeLeft[i] += 0.1f;
                break;
                case mUniversalTimeLeft_250ms:
                    mUniversalTimeLeft[i] += 0.25f;
                mUniversalTimeLeft_Counter_250ms += 0.25f;
                if (mUniversalTimeLeft_Counter_250ms >= 1f) {
                    mUniversalTimeLeft_Counter_250ms = 0f;
                }
                break;
                case mUniversalTimeLeft_500ms:
                    mUniversalTimeLeft[i] += 0.5f;
                break;
                case mUniversalTimeLeft_750ms:
                    mUniversalTimeLeft[i] += 0.75f;
                break;
                case mUniversalTimeLeft_1000ms:
                    mUniversalTimeLeft[i] += 1f;//1! +=
                break;
                case mUniversalTimeLeft_1500ms:
                    mUniversalTimeLeft[i] += 1.5f;
                break;
                case mUniversalTimeLeft_5000ms:
                    mUniversalTimeLeft[i] += 5f;
                break;
            }
        }
    }

    public static bool isUniversalTimeActiveThisFrame_100ms() {
        return mUniversalTimeLeft_ActiveThisFrame[mUniversalTimeLeft_100ms];
    }
    public static bool isUniversalTimeActiveThisFrame_250ms() {
        return mUniversalTimeLeft_ActiveThisFrame[mUniversalTimeLeft_250ms];
    }
    public static bool isUniversalTimeActiveThisFrame_500ms() {
        return mUniversalTimeLeft_ActiveThisFrame[mUniversalTimeLeft_500ms];
    }
    public static bool isUniversalTimeActiveThisFrame_750ms() {
        return mUniversalTimeLeft_ActiveThisFrame[mUniversalTimeLeft_750ms];
    }
    public static bool isUniversalTimeActiveThisFrame_1000ms() {
        return mUniversalTimeLeft_ActiveThisFrame[mUniversalTimeLeft_1000ms];
    }
    public static bool isUniversalTimeActiveThisFrame_1500ms() {
        return mUniversalTimeLeft_ActiveThisFrame[mUniversalTimeLeft_1500ms];
    }
    public static bool isUniversalTimeActiveThisFrame_5000ms() {
        return mUniversalTimeLeft_ActiveThisFrame[mUniversalTimeLeft_5000ms];
    }
    public static bool getUniversalTimeTOGGLE_100ms() {
        return mUniversalTimeLeft_TOGGLE[mUniversalTimeLeft_100ms];
    }
    public static bool getUniversalTimeTOGGLE_250ms() {
        return mUniversalTimeLeft_TOGGLE[mUniversalTimeLeft_250ms];
    }
    public static bool getUniversalTimeTOGGLE_500ms() {
        return mUniversalTimeLeft_TOGGLE[mUniversalTimeLeft_500ms];
    }
    public static bool getUniversalTimeTOGGLE_750ms() {
        return mUniversalTimeLeft_TOGGLE[mUniversalTimeLeft_750ms];
    }
    public static bool getUniversalTimeTOGGLE_1000ms() {
        return mUniversalTimeLeft_TOGGLE[mUniversalTimeLeft_1000ms];
    }
    public static bool getUniversalTimeTOGGLE_1500ms() {
        return mUniversalTimeLeft_TOGGLE[mUniversalTimeLeft_1500ms];
    }
    public static bool getUniversalTimeTOGGLE_5000ms() {
        return mUniversalTimeLeft_TOGGLE[mUniversalTimeLeft_5000ms];
    }
    #endregion
    #region Randomness

    /// <summary>
    /// Half-open: minIn is included and maxIn is not.
    /// </summary>
    public static bool isInRange(float valueIn, float minIn, float maxIn) {
        return valueIn >= minIn && valueIn < maxIn;
    }

    public static bool checkChance(float probabilityIn0to1) {
        // The float Range includes both ends, so a probability of 1 always passes and 0 passes
        // only on an exact 0 draw.
        return randomFloat(0f, 1f) <= probabilityIn0to1;
    }

    public static float randomFloat1orMinus1() {//added for precipitation movement animation direction so I could make it move different dir
        // A draw of 0.5 or more gives -1.
        if (UnityEngine.Random.value >= 0.5f) {
            return -1f;
        } else {
            return 1f;
        }
    }

    public static float randomFloat0or1() {
        // A draw of 0.5 or more gives 0, the opposite mapping to randomBool.
        if (UnityEngine.Random.value >= 0.5f) {
            return 0f;
        } else {
            return 1f;
        }
    }

    //zomg such a simple yet important function
    public static bool randomBool() {
        return UnityEngine.Random.value >= 0.5f;
    }

    public static float randomMult() {
        return UnityEngine.Random.value;
    }


    /// <summary>
    /// Float Range includes max; the int overloads below exclude it.
    /// </summary>
    public static float randomFloat(float min, float maxInclusive) {
        return UnityEngine.Random.Range(min, maxInclusive);
    }
    public static int randomInt(int min, int maxExclusive) {
        return UnityEngine.Random.Range(min, maxExclusive);
    }
    public static int randomInt(int maxExclusive) {//nice wrapper
        return UnityEngine.Random.Range(0, maxExclusive);
    }

    public static float randomAngle_Degrees() {
        return UnityEngine.Random.Range(0.0f, 360.0f);
    }
    public static float randomAngle_Radians() {
        return UnityEngine.Random.Range(0.0f, PI2);
    }

    /// <summary>
    /// Returns a random amount between 0 and percentRangeIn of the value's size, keeping its sign:
    /// -50 with 0.2 gives a result in [-10, 0].
    /// </summary>
    public static float getRandomPercentOfVal(float valIn, float percentRangeIn = 0.2f) {
        if (valIn < 0f) {//bad hack? negative infinity makes an error
            return -cUtil.randomFloat(0f, -valIn * percentRangeIn);
        } else {
            return cUtil.randomFloat(0f, valIn * percentRangeIn);
        }
    }

    public static float adjustRandomPlusMinusPercent(float valIn, float halfPercentRangeIn = 0.15f) {
        // Multiplies by a factor in [1 - h, 1 + h]; 100 with 0.15 lands in [85, 115].
        return valIn * cUtil.randomFloat(1f - halfPercentRangeIn, 1f + halfPercentRangeIn);
    }

    public static bool randomChance(float probabilityIn) {
        return UnityEngine.Random.Range(0f, 1f) <= probabilityIn;
    }
    #endregion
    #region Text
    public static string stringToLowerCase(string sIn) {
        return sIn.ToLower();
    }
    #region FORMAT-NUM-TO-STRING
    /// <summary>
    /// Left-pads with zeros to stringLenIn digits. Trace for 42 with length 4: at i=0, 42 is not
    /// below 10 and digitCount becomes 100; at i=1, 42 is below 100, so j runs 1..2, adds two zeros
    /// and returns "0042". A value that already has stringLenIn digits or more, or a length of 1 or
    /// less, comes back unpadded. Negative values are below every threshold, so the zeros go in
    /// front of the minus sign.
    /// </summary>
    public static string intToFormattedString_AddZerosInfront(int valIn, int stringLenIn) {
        int digitCount = 10;
        string appendZeros = string.Empty;
        for (int i = 0; i < stringLenIn - 1; i++) {
            if (valIn < digitCount) //123 < 1000, 1234 < 10000)
            { //add zeros to "valIn"
                for (int j = i; j < stringLenIn - 1; j++) {// 0 < 3 ...    1 < 3 ...    2 < 3
                    appendZeros += "0";
                }
                return appendZeros + valIn;
            }
            digitCount *= 10;
        }
        return string.Empty + valIn;// EASY 2 big
    }
    #endregion
    #endregion
    #region Debug
    public static void log(string msgIn) {
        Debug.Log(msgIn);
    }
    public static void log(string msgIn, bool addRandomNum) {
        if (addRandomNum) {
            // The random suffix, from 0 to 1999, keeps repeated identical messages apart in the
            // log.
            Debug.Log(msgIn + " : " + randomInt(0, 2000));
        } else {
            Debug.Log(msgIn);
        }
    }
    #endregion

    #region Splicing
    /// <summary>
    /// Returns the text before the first delimiter and removes that text plus one character from
    /// stringIn, so the delimiter must be one character long. "abcïdefï" returns "abc" and leaves
    /// "defï". With no delimiter it returns empty and consumes nothing.
    /// </summary>
    public static string parseSub(ref string stringIn, string spliceString = "ï") {
        int index = stringIn.IndexOf(spliceString);
        if (index < 0) {
            return string.Empty;
        }
        string retValue = stringIn.Substring(0, index);
        stringIn = stringIn.Remove(0, index + 1);// +1 for the splice char

        return retValue;
    }
    /// <summary>
    /// Same split as the string-returning overload, but the field is written into
    /// insertIntoStringIn.
    /// </summary>
    public static void parseSub(ref string insertIntoStringIn, ref string stringIn, string spliceString = "ï") {
        int index = stringIn.IndexOf(spliceString);
        if (index < 0) {
            insertIntoStringIn = string.Empty;
            return;
        }
        insertIntoStringIn = stringIn.Substring(0, index);
        stringIn = stringIn.Remove(0, index + 1);// +1 for the splice char
    }
    //
    public static int parseSubInt(ref string stringIn, string spliceString = "ï") {
        int index = stringIn.IndexOf(spliceString);
        if (index < 0) {
            return 0;
        }
        // A field that is not an integer makes int.Parse throw, and the input is then left
        // unconsumed.
        int retValue = int.Parse(stringIn.Substring(0, index));
        stringIn = stringIn.Remove(0, index + 1);// +1 for the splice char
        return retValue;
    }
    //
    public static long parseSubLong(ref string stringIn, string spliceString = "ï") {
        int index = stringIn.IndexOf(spliceString);
        if (index < 0) {
            return 0;
        }
        long retValue = long.Parse(stringIn.Substring(0, index));
        stringIn = stringIn.Remove(0, index + 1);// +1 for the splice char
        return retValue;
    }
    //
    public static float parseSubFloat(ref string stringIn, string spliceString = "ï") {
        int index = stringIn.IndexOf(spliceString);
        if (index < 0) {
            return 0f;
        }
        // float.Parse here and ToString in subDataFloat both follow the current culture, so fields
        // only round-trip under the same decimal separator.
        float retValue = float.Parse(stringIn.Substring(0, index));
        stringIn = stringIn.Remove(0, index + 1);// +1 for the splice char
        return retValue;
    }
    //
    public static bool parseSubBool(ref string stringIn, string spliceString = "ï") {
        int index = stringIn.IndexOf(spliceString);
        if (index < 0) {
            return false;
        }
        // Only the first character is tested: anything but '0' reads as true. An empty field,
        // where the delimiter is first, throws on the index.
        bool retValue = stringIn.Substring(0, index)[0] != '0';
        stringIn = stringIn.Remove(0, index + 1);// +1 for the splice char
        return retValue;
    }
    //
    public static bool parseSubBool_SLOWSPECIALCASE_MIGHTBESAVEDASWORD(ref string stringIn, string spliceString = "ï") {
        int index = stringIn.IndexOf(spliceString);
        if (index < 0) {
            return false;
        }
        string val = stringIn.Substring(0, index);
        stringIn = stringIn.Remove(0, index + 1);// +1 for the splice char
        // A field longer than one character is true only if it reads "true" in any case; a
        // single-character field is true only for "1".
        if (val.Length > 1) {
            return val.ToLower() == "true";
        } else {
            return val == "1";
        }
    }
    //
    public static char parseFirstChar(ref string stringIn) {
        // Consumes exactly one character and throws on an empty string.
        char retValue = stringIn[0];
        stringIn = stringIn.Remove(0, 1);//remove first ONE letter
        return retValue;
    }

    #endregion
    #region AppendSub
    /// <summary>
    /// The writers append the value and then the delimiter, which is the layout the parseSub family
    /// reads. Booleans are written as "1" or "0" to match parseSubBool, so appending 7 and then
    /// true gives "7ï1ï".
    /// </summary>
    public static string subData(string valueIn, char spliceString = 'ï') {
        return valueIn + spliceString;
    }
    public static string subData(bool valueIn, char spliceString = 'ï') {
        return (valueIn ? "1" : "0") + spliceString;
    }
    public static void subData(ref string appendStringIn, ref string valueIn, char spliceString = 'ï') {
        appendStringIn += valueIn + spliceString;
    }
    public static void subData(ref string appendStringIn, string valueIn, char spliceString = 'ï') {
        appendStringIn += valueIn + spliceString;
    }
    public static void subData(ref string appendStringIn, int valueIn, char spliceString = 'ï') {
        appendStringIn += valueIn.ToString() + spliceString;
    }
    public static void subData(ref string appendStringIn, bool valueIn, char spliceString = 'ï') {
        appendStringIn += (valueIn ? "1" : "0") + spliceString;
    }
    public static void subDataFloat(ref string appendStringIn, float valueIn, char spliceString = 'ï') {
        appendStringIn += valueIn.ToString() + spliceString;
    }
    //
    public static void subDataLong(ref string appendStringIn, long valueIn, char spliceString = 'ï') {
        appendStringIn += valueIn.ToString() + spliceString;
    }
    #endregion
    #region ScreenToWorld
    //
    public static int screen_GetW() {
        return Screen.width;
    }
    public static int screen_GetH() {
        return Screen.height;
    }
    public static int screen_GetHalfW() {
        // Half sizes truncate: a width of 1081 gives 540.
        return (int)(Screen.width * 0.5f);
    }
    public static int screen_GetHalfH() {
        return (int)(Screen.height * 0.5f);
    }
    //safe areas
    public static int screen_GetHalfW_SafeArea() {
        // Uses the safe-area rectangle rather than the full screen.
        return (int)(Screen.safeArea.width * 0.5f);
    }
    public static int screen_GetHalfH_SafeArea() {
        return (int)(Screen.safeArea.height * 0.5f);
    }

    /// <summary>
    /// Flips y so the origin is at the top left, since Unity screen y counts from the bottom: at
    /// height 1080, a screen y of 100 becomes 980. Needs cCamera.mCameraComponent to be set, and
    /// returns true in every case.
    /// </summary>
    public static bool worldToScreenPosition(ref Vector3 positionIn, ref int xIn, ref int yIn) {
        Vector3 screenPos = cCamera.mCameraComponent.WorldToScreenPoint(positionIn);
        xIn = (int)screenPos.x;
        yIn = screen_GetH() - (int)screenPos.y;
        return true;
    }
    public static bool worldToScreenPosition(Vector3 positionIn, ref int xIn, ref int yIn) {
        Vector3 screenPos = cCamera.mCameraComponent.WorldToScreenPoint(positionIn);
        xIn = (int)screenPos.x;
        yIn = screen_GetH() - (int)screenPos.y;
        return true;
    }
    #endregion
    #region AnimationTricks
    /// <summary>
    /// Three shared values that cycle between 0 and 1 at different rates; universalAnimation_Update
    /// flips each one's target between 1 and 0 whenever its updateLinear call returns false.
    /// </summary>
    public static cPercChanger mUniversalAnimationPercChanger_010_Slow = new cPercChanger(0f, 0.04f, 0f);
    public static cPercChanger mUniversalAnimationPercChanger_010_Med = new cPercChanger(0f, 1f, 0f);
    public static cPercChanger mUniversalAnimationPercChanger_010_Fast = new cPercChanger(0f, 2f, 0f);

    public static float mUniversalAnimationMult_250ms = 0f;
    public static float mUniversalAnimationMult_1000ms = 0f;

    /// <summary>
    /// Called from init, so every changer starts heading toward 1.
    /// </summary>
    public static void universalAnimation_Init() {
        mUniversalAnimationPercChanger_010_Slow.setTarget(1f);
        mUniversalAnimationPercChanger_010_Med.setTarget(1f);
        mUniversalAnimationPercChanger_010_Fast.setTarget(1f);
    }
    //call from game
    public static void universalAnimation_Update() {
        //100% -> 0%
        //0% -> 100%
        if (!mUniversalAnimationPercChanger_010_Slow.updateLinear(Time.deltaTime)) {
            if (mUniversalAnimationPercChanger_010_Slow.mTarget == 1f) {
                mUniversalAnimationPercChanger_010_Slow.setTarget(0f);
            } else {
                mUniversalAnimationPercChanger_010_Slow.setTarget(1f);
            }
        }
        if (!mUniversalAnimationPercChanger_010_Med.updateLinear(Time.deltaTime)) {
            if (mUniversalAnimationPercChanger_010_Med.mTarget == 1f) {
                mUniversalAnimationPercChanger_010_Med.setTarget(0f);
            } else {
                mUniversalAnimationPercChanger_010_Med.setTarget(1f);
            }
        }
        if (!mUniversalAnimationPercChanger_010_Fast.updateLinear(Time.deltaTime)) {
            if (mUniversalAnimationPercChanger_010_Fast.mTarget == 1f) {
                mUniversalAnimationPercChanger_010_Fast.setTarget(0f);
            } else {
                mUniversalAnimationPercChanger_010_Fast.setTarget(1f);
            }
        }
        //
        mUniversalAnimationMult_250ms += Time.deltaTime * 4f;
        while (mUniversalAnimationMult_250ms >= 1f) {
            mUniversalAnimationMult_250ms -= 1f;
        }
        mUniversalAnimationMult_1000ms += Time.deltaTime * 1f;
        while (mUniversalAnimationMult_1000ms >= 1f) {
            mUniversalAnimationMult_1000ms -= 1f;
        }
    }
    #endregion

    #region FPS
    /// <summary>
    /// Counts frames and publishes the count each time a second has elapsed. Adding 1 instead of
    /// resetting keeps the one-second windows from drifting. fps_GetCurrent returns 0 until the
    /// first second has passed.
    /// </summary>
    public static void fps_Update(float deltaTimeIn) {
        mFPSTimeLeft -= deltaTimeIn;
        mFPSCounter++;
        if (mFPSTimeLeft <= 0f) {
            mFPSTimeLeft += 1f;
            mFPSCurrent = mFPSCounter;
            mFPSCounter = 0;
        }
    }
    public static int fps_GetCurrent() {
        return mFPSCurrent;
    }
    #endregion

    #region Math
    public static float distanceBetweenTwoPoints(float p1x, float p1y, float p2x, float p2y) {
        return Mathf.Sqrt(((p1x - p2x) * (p1x - p2x)) + ((p1y - p2y) * (p1y - p2y)));
    }
    #endregion

    #region Unity
    #region GetFromResources
    public static GameObject gameObject_InstantiateFromPrefab(GameObject prefabIn) {
        return GameObject.Instantiate(prefabIn);
    }
    public static GameObject gameObject_InstantiateFromPrefab(string prefabTitleIn) {
        // The cast throws if the resource exists but is not a GameObject; a missing path gives
        // null, which Instantiate rejects.
        return GameObject.Instantiate((GameObject)Resources.Load(prefabTitleIn));
    }
    public static GameObject gameObject_LoadPrefabFromPrefabFolder(string prefabTitleIn) {
        return ((GameObject)Resources.Load(prefabTitleIn));
    }
    public static Sprite gameObject_LoadSpriteFromResourcesFolder(string pathIn) {
        return Resources.Load<Sprite>(pathIn);
    }
    public static GameObject gameObject_FindFromTag_SINGLE(string tagIn) {
        // Returns the first match in whatever order Unity reports the tagged objects, or null when
        // there are none.
        GameObject[] list = GameObject.FindGameObjectsWithTag(tagIn);
        if (list.Length > 0) {
            return list[0];
        }
        return null;
    }
    public static GameObject[] gameObject_FindFromTag_ARRAY(string tagIn) {
        return GameObject.FindGameObjectsWithTag(tagIn);
    }
    #endregion
    #region Resources
    public static Texture texture_LoadFromResources(string pathIn) {
        return (Texture)Resources.Load(pathIn);
    }
    #endregion
    #region Audio
    public static AudioClip audioClip_LoadFromResources(ref string pathIn) {
        return ((AudioClip)Resources.Load(pathIn));
    }
    #endregion
    #region Scene
    public static void scene_Load(string stringIn) {
        // Callers pass a bare scene name; "Scenes/" is prefixed here, and the scene must be in the
        // build.
        SceneManager.LoadScene("Scenes/" + stringIn);
    }
    #endregion
    #region Utility
    public static Color mColor_White = new Color(1f, 1f, 1f, 1f);// Color.white;
    #endregion
    #endregion


}
