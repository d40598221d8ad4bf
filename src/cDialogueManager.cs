using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;




/// <summary>
/// Static driver for dialogue chapters. chapter_SetCurrent picks a chapter by index and marks it as
/// just set. The next flow_PlayNext loads that chapter's script, switches to reading, and parses
/// lines until one asks to wait.
/// </summary>
public class cDialogueManager
{
    public const int STATE_CHAPTERJUSTBEENSET = 1;
    public const int STATE_CURRENTLY_READING = 2;

    public static bool mIsActive = false;
    public static int mCurrentState = -1;
    public static cDialogueChapterData mCurrentChapter = null;
    

    public static void setActive(bool valIn)
	{
        mIsActive = valIn;
    }

    public static void setState(int stateIn)
    {
        mCurrentState = stateIn;
    }

    public static cWindow_Dialogue getWindow()
    {
        return cWindow_Dialogue.mSpecificClassInstance;
    }

	public static void chapter_SetCurrent(int chapterIndexIn)
    {
        //Suggest to start chapter
        mCurrentChapter = DBDialogueChapter.getSafe(chapterIndexIn);
        setState(STATE_CHAPTERJUSTBEENSET);
    }
    
    public static void chapter_ForceResetChapter()
    {
        if(mCurrentChapter != null)
        {
            // Re-selecting the same index makes the next flow_PlayNext reload the script from its
            // first line.
            chapter_SetCurrent(mCurrentChapter.mIndexInDatabase);
        }
    }

    public static void flow_PlayNext(bool onlyReadFirstLine = false)
	{
        if(mCurrentState == STATE_CHAPTERJUSTBEENSET)
		{
            cDiaScriptManager.loadFile(mCurrentChapter);
            setState(STATE_CURRENTLY_READING);
        }

        // Lines that do not ask to stop, such as unknown commands, are read straight through. With
        // onlyReadFirstLine set, the loop ends after one parse either way.
        while(cDiaScriptManager.parseNext_ReturnTrueToStop() == false)
        {
            if(onlyReadFirstLine == true)
            {
                break;
            }
        }
    }



    public static void updateManual()
    {

    }

}
