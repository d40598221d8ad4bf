using System;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;


/// <summary>
/// Loads a dialogue script text file into a growable line buffer, keeping only non-blank lines. It
/// then hands the lines out one at a time. Lines starting with # are commands; all other lines go
/// to the dialogue window. The parse methods return true when the caller should wait for the player
/// before reading on, and false when the next line can be read straight away.
/// </summary>
public class cDiaScriptManager
{
	/// <summary>
	/// Starts at 50 slots and grows by 50 whenever it fills.
	/// </summary>
	public static string [] mCurrentLines = new string[50];
    /// <summary>
    /// Count of kept lines. Slots beyond it may hold leftover text.
    /// </summary>
    public static int mTotalLines = 0;

    public static int mCurrentLineIndex = 0;

    public static void reset()
    {
        mTotalLines = 0;
        mCurrentLineIndex = 0;
    }

    public static bool loadFile(cDialogueChapterData chapterIn)
    {
        return loadFile_FromDisk("Chapters/" + chapterIn.mChapterFolderName + "/" + chapterIn.mDiaScriptName);
    }

    public static bool loadFile(string pathIn)
    {
        return loadFile_FromDisk(pathIn);
    }

    private static bool loadFile_FromDisk(string pathIn)
    {
        reset();

        // Scripts are read from a folder under the application data path, with .txt appended.
        if (cFile.openFile_Read_FromDisk(Application.dataPath + "/_DiaScriptEditor/" + pathIn + ".txt") == false)
        {
            return false;
        }

        while (true)
        {
            // Grows before reading, so the slot about to be written always exists.
            if (mTotalLines >= mCurrentLines.Length)
            {
                Array.Resize(ref mCurrentLines, mCurrentLines.Length + 50);
            }

            // Reads straight into the next slot. A null read marks end of file.
            cFile.read_GetLineFromDisk(ref mCurrentLines[mTotalLines]);
            if (mCurrentLines[mTotalLines] == null)
            {
                break;
            }

            // An empty or single-space line is not counted, so the next read overwrites that slot.
            if(mCurrentLines[mTotalLines] != string.Empty && mCurrentLines[mTotalLines] != " ")
            {
                mTotalLines++;
            }
        }
        cFile.closeFile();
        return true;
    }
    
    //returns true when a "wait" must be called before reading more, else false under normal circumstance
    public static bool parseNext_ReturnTrueToStop()
    {
        string line = string.Empty;
        while (true)
        {
            // Past the last line, it returns true so callers looping until a stop do not spin
            // forever.
            if (mCurrentLineIndex >= mTotalLines)
            {
                cUtil.log("End of file reached!");
                return true;
            }
            
            line = mCurrentLines[mCurrentLineIndex];

            mCurrentLineIndex++;
            // Blank lines are skipped here too; each one still advances the index.
            if (line == null || line.Length <= 0 || line == string.Empty || line == " ")
            {
                continue;
            }
            break;
        }

        cUtil.log("Parsing line=" + line);
        if(line[0] == '#')
        {
            return parseCommand_ReturnTrueToStop(ref line);
        }
        else
        {
            cDialogueManager.getWindow().request_Dialogue(line);
        }
        // Each dialogue line stops the flow until the player continues.
        return true;
    }

    //If returns True, the event does "Wait" for player before continuing
    private static bool parseCommand_ReturnTrueToStop(ref string line)
    {
        if(line.StartsWith("#SetBackground"))
        {
            //#SetBackground(fileName)
            cUtil.parseSub(ref line, "(");
            string fileName = cUtil.parseSub(ref line, ")");
            // An immediate change gives true and stops the flow. A requested transition gives
            // false, so reading goes on to the next line.
            return cBackgroundManager.requestBackground_ReturnTrueIfImmediate(fileName);
        }

        cUtil.log("Warning: Invalid command=" + line);
        // Unknown commands are logged and skipped, and reading carries on.
        return false;
    }


    

}
