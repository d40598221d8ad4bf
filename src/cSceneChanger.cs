using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.SceneManagement;

public class cSceneChanger
{
    //--------------------------------
    //General Purpose Functions
    //--------------------------------
    public cSceneChanger(){}

    //Makes sure external coded controllers can't call exceptions.
    //Things like interfering with the Local player pointer, or causing null references.
    public static void unload_PrepareForUnloading()
    {
        cPlayer.staticContainer_SceneChange_PrepareAllPlayers();
    }

    //Restores these controllers.
    public static void load_ProcessJustLoaded()
    {
        cPlayer.staticContainer_SceneChange_ResyncAllPlayers();
    }
}
