using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;


/// <summary>
/// Plain record describing one dialogue chapter and the location of its script file.
/// </summary>
public class cDialogueChapterData {

    public int mIndexInDatabase;
    public string mChapterFolderName;
    public string mChapterVisualName;
    public string mDiaScriptName;
    public bool mHasBeenCompleted = false;


}
