/*
 * Plain record for one background entry, filled by DBBackground.cr and read by cBackgroundManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;


public class cBackgroundData
{
    public int mIndexInDatabase;
    public string mFileName;
    public string mName;
    public string mDescription;
    public Color mColorLighting;

}
