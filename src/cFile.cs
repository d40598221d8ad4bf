/*
 * Wraps file access behind one shared set of static fields, so only one file is open at a time and
 * opening a stream closes the previous one. Text from a Resources asset is split into lines kept
 * in memory and walked with an index. Disk reads and writes go through a StreamReader or
 * StreamWriter. A line lands in mWorkingString, and the parse helpers then take pieces from it
 * through cUtil. The xml helpers pull quoted attribute values or tag text out of a single line by
 * plain substring search.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;

/// <summary>
/// IMPORTANT: 
/// SOME methods are NOT safe because they do not null check.
/// Never chain file io calls in a series
/// Try not to let the parse separator character happen within file data because parsing splits on it
/// </summary>
public class cFile
{
    private static StreamReader mStreamReader;
    private static StreamWriter mStreamWriter;
    /// <summary>
    /// Lines of the last opened resource asset; the read_GetLine methods walk this array, never the
    /// disk stream.
    /// </summary>
    private static string[] mReadStrings;
    /// <summary>
    /// Index of the next line to hand out.
    /// </summary>
    private static int mReadStringsCurrentLineIndex;
    /// <summary>
    /// Line the parse helpers read from; it is passed by ref so cUtil can advance through it.
    /// </summary>
    public static string mWorkingString = string.Empty;

    #region PARENTING
    public static string parseSub() { return cUtil.parseSub(ref mWorkingString); }
    public static int parseInt() { return cUtil.parseSubInt(ref mWorkingString); }
    public static long parseLong() { return cUtil.parseSubLong(ref mWorkingString); }
    public static float parseFloat() { return cUtil.parseSubFloat(ref mWorkingString); }
    public static bool parseBool() { return cUtil.parseSubBool(ref mWorkingString); }
    /// <summary>
    /// True only when the first character is the digit 1.
    /// </summary>
    public static bool parseFirstCharAsBool() { return cUtil.parseFirstChar(ref mWorkingString) == '1'; }
    public static char parseFirstChar() { return cUtil.parseFirstChar(ref mWorkingString); }
    #endregion

    #region PATH
    public static void path_EnsureExists(string pathIn)
    {
        //Ensure the desired directory exists
        if (Directory.Exists(pathIn) == false) { Directory.CreateDirectory(pathIn); }
    }

    public static bool path_DoesPathExist(string pathIn)
    {
        return File.Exists(pathIn);
    }

    /// <summary>
    /// Returns false when the source is missing; otherwise File.Move runs and any exception it
    /// throws passes to the caller.
    /// </summary>
    public static bool path_Raname(string pathIn, string newPathIn)
    {
        if (File.Exists(pathIn) == false) { return false; } //File is NOT there
        File.Move(pathIn, newPathIn);
        return true;
    }
    #endregion

    #region GENERAL
    /// <summary>
    /// One call ends whichever stream mode was open; the resource line array is left as it is.
    /// </summary>
    public static void closeFile()
    {
        if (mStreamReader != null)
        {
            mStreamReader.Close();
            mStreamReader = null;
        }
        if (mStreamWriter != null)
        {
            mStreamWriter.Close();
            mStreamWriter = null;
        }
    }
    #endregion

    #region READ
    public static byte[] readAllFileByteData(string pathIn)
    {
        //Handle non existent
        if (path_DoesPathExist(pathIn) == false) { return null; }
        return File.ReadAllBytes(pathIn);
    }

    #region READ > FROM RESOURCE FOLDER
    /// <summary>
    /// Open streams are closed only after the asset has loaded, so a missing asset leaves the
    /// current state untouched.
    /// </summary>
    public static bool openFile_Read_FromResourceFolder(string pathIn)
    {
        //First resolve the wanted resource file
        TextAsset resourceFile = (TextAsset)Resources.Load(pathIn);
        if (resourceFile == null) { cUtil.log("Resource file not loaded! path=" + pathIn); return false; }
        //Close all currently open files
        closeFile();
        // Splits on the newline character only.
        mReadStrings = resourceFile.text.Split("\n"[0]);
        mReadStringsCurrentLineIndex = 0;
        return true;
    }
    #endregion
    #region READ > FROM DISK
    /// <summary>
    /// Lines from this reader come through the FromDisk read methods, not through read_GetLine.
    /// </summary>
    public static bool openFile_Read_FromDisk(string pathIn)
    {
        closeFile();
        if (path_DoesPathExist(pathIn) == false) { return false; }
        mStreamReader = new StreamReader(pathIn, Encoding.UTF8);
        if (mStreamReader == null) { cUtil.log("ERROR: Could NOT open file! Path=" + pathIn); return false; }
        return mStreamReader != null;
    }
    #endregion

    #region READ > FROM EITHER - METHODS
    /// <summary>
    /// Advances the index before reading, so index minus one is the line just returned; past the
    /// last line it returns false and leaves mWorkingString unchanged.
    /// </summary>
    public static bool read_GetLineAsCurrent()
    {
        //IsFromResourceFolder is true
        if (mReadStringsCurrentLineIndex >= mReadStrings.Length) { return false; }
        mReadStringsCurrentLineIndex++;
        mWorkingString = mReadStrings[mReadStringsCurrentLineIndex - 1];
        return mWorkingString != null;
    }

    /// <summary>
    /// Same walk as read_GetLineAsCurrent, returning the line, or null at the end.
    /// </summary>
    public static string read_GetLine()
    {
        if (mReadStringsCurrentLineIndex >= mReadStrings.Length) { return null; }
        mReadStringsCurrentLineIndex++;
        return mReadStrings[mReadStringsCurrentLineIndex - 1];
    }

    public static bool read_GetLine(ref string stringIn)
    {
        if (mReadStringsCurrentLineIndex >= mReadStrings.Length) { return false; }
        mReadStringsCurrentLineIndex++;
        stringIn = mReadStrings[mReadStringsCurrentLineIndex - 1];
        return stringIn != null;
    }
    #endregion

    #region READ > UNSAFE FROM DISK
    /// <summary>
    /// Reads from the stream opened by openFile_Read_FromDisk; at end of stream ReadLine yields
    /// null.
    /// </summary>
    public static void read_GetLineFromDisk(ref string stringIn)
    {
        //NOT VALIDATED, THIS IS CENTRAL READ/WRITE FOR CONFIG serialization
        stringIn = mStreamReader.ReadLine();
    }

    public static void read_GetLineFromDisk_AsCurrent()
    {
        //NOT VALIDATED, THIS IS CENTRAL READ/WRITE FOR CONFIG serialization
        mWorkingString = mStreamReader.ReadLine();
    }
    #endregion


    #endregion

    #region WRITE
    /// <summary>
    /// appendIn false overwrites any existing file; the writer stays open until closeFile or the
    /// next open call, and closing it flushes buffered lines.
    /// </summary>
    public static bool openFile_Write(string pathIn, bool appendIn = false)
    {
        closeFile();
        mStreamWriter = new StreamWriter(pathIn, appendIn, Encoding.UTF8);
        if (mStreamWriter == null) { cUtil.log("ERROR: Could NOT open file! Path=" + pathIn); return false; }
        return mStreamWriter != null;
    }

    public static void write_WriteLine(string stringIn)
    {
        //NOT VALIDATED, THIS IS CENTRAL READ/WRITE FOR CONFIG serialization
        mStreamWriter.WriteLine(stringIn);
    }

    public static void write_WriteLine(ref string stringIn)
    {
        //NOT VALIDATED, THIS IS CENTRAL READ/WRITE FOR CONFIG serialization
        mStreamWriter.WriteLine(stringIn);
    }
    #endregion

    #region FILE XML UTILITY
    /// <summary>
    /// Matches the name anywhere in the line, including inside other names or values.
    /// </summary>
    public static bool xml_DoesElementExist(ref string lineIn, string elementNameIn)
    {
        return lineIn.IndexOf(elementNameIn) >= 0;
    }

    public static string xml_GetValue(ref string lineIn, string valNameIn)
    {
        valNameIn += "=";
        int start = 0;
        int end = 0;
        // For line <a hp="12"/> and name hp, "hp=" is found at 3. Adding 1 plus its length skips
        // the opening quote to reach 7, the closing quote is at 9, and "12" is returned. A missing
        // name gives an empty string.
        start = lineIn.IndexOf(valNameIn, 0); if (start < 0) { return string.Empty; }
        start += 1 + valNameIn.Length;
        end = lineIn.IndexOf("\"", start);
        return lineIn.Substring(start, end - start);
    }

    public static int xml_GetValueInt(ref string lineIn, string valNameIn)
    {
        valNameIn += "=";
        int start = 0;
        int end = 0;
        // Same search as xml_GetValue; a missing name gives 0, while non-numeric text makes
        // int.Parse throw.
        start = lineIn.IndexOf(valNameIn, 0); if (start < 0) { return 0; }
        start += 1 + valNameIn.Length;
        end = lineIn.IndexOf("\"", start);
        return int.Parse(lineIn.Substring(start, end - start));
    }

    public static string xml_GetTagContent(ref string lineIn, string tagIn)
    {
        int start = 0;
        int end = 0;
        // For line <lvl>5</lvl> and tag "<lvl", start becomes 0 plus 1 plus 4, just past the '>'.
        // The text runs to the next "</", giving "5".
        start = lineIn.IndexOf(tagIn, 0); if (start < 0) { return string.Empty; }
        start += 1 + tagIn.Length;
        end = lineIn.IndexOf("</", start);
        return lineIn.Substring(start, end - start);
    }

    public static int xml_GetTagContentInt(ref string lineIn, string tagIn)
    {
        int start = 0;
        int end = 0;
        // Returns 0 when the tag is missing; int.Parse throws on non-numeric content.
        start = lineIn.IndexOf(tagIn, 0); if (start < 0) { return 0; }
        start += 1 + tagIn.Length;
        end = lineIn.IndexOf("</", start);
        return int.Parse(lineIn.Substring(start, end - start));
    }
    #endregion
}
