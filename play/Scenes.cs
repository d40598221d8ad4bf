// The scene table: for each scene, the game's own MonoBehaviours that it holds, on objects named as
// the code looks them up, with the engine components the code takes from those objects. Windows
// sit under the GUI's "SubScale_REQUIRED" and start active, so their Awake runs when the camera
// turns that node on.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const string SPLASH = "Scenes/sceneAppState_Splash";
    public const string MAINMENU = "Scenes/sceneAppState_MainMenu";
    public const string GAME = "Scenes/sceneAppState_Game";

    public static void Register()
    {
        Engine.SceneTable[SPLASH] = () =>
        {
            common();
            Make("AppState_Splash", null, typeof(cAppState_SplashTQ));
        };
        Engine.SceneTable[MAINMENU] = () =>
        {
            Transform windows = common();
            audio();
            Make("AppState_MainMenu", null, typeof(cAppState_MainMenuTQ));
            Make("Window_MainMenu_GameSaveSlots", windows, typeof(cWindow_MainMenu_GameSaveSlots));
            Make("Window_Message", windows, typeof(cWindow_Message));
        };
        Engine.SceneTable[GAME] = () =>
        {
            Transform windows = common();
            audio();
            Make("AppState_Game", null, typeof(cAppState_GameTQ));
            Make("MapPresenter", null, typeof(cMapPresenter));
            Make("LightingManager2D", null, typeof(LightingManager2D));
            GameObject inventory = Make("Window_Inventory", windows, typeof(cWindow_Inventory));
            inventory.GetComponent<cWindow_Inventory>().mGameObject_TemplateInventoryButton = slot(inventory.transform, "buttonInventorySlot");
            GameObject stats = Make("Window_PlayerStats", windows, typeof(cWindow_PlayerStats));
            foreach (string bar in new[] { "hp", "mp", "sp", "exp" }) Make(bar, stats.transform, typeof(cGUIProgressBar), typeof(Image));
            GameObject equipment = Make("Window_Equipment", windows, typeof(cWindow_Equipment));
            Make("progressBar", Make("skill", equipment.transform).transform, typeof(cGUIProgressBar), typeof(Image));
            for (int i = 0; i < cGameSettings.EQUIP_MAXSLOTS; i++) slot(equipment.transform, "equipSlot" + i);
            Make("Window_Hotbar", windows, typeof(cWindow_Hotbar));
            Make("Window_Shop", windows, typeof(cWindow_Shop));
            Make("Window_ShopConfirm", windows, typeof(cWindow_ShopConfirm));
            Make("Window_Message", windows, typeof(cWindow_Message));
            Make("Window_SmartBox", windows, typeof(cWindow_SmartBox));
            Make("Window_Thumbpads", windows, typeof(cWindow_Thumbpads));
            Make("Window_Minimap", windows, typeof(cWindow_Minimap));
            Make("Window_Fullmap", windows, typeof(cWindow_Fullmap));
            Make("Window_Options", windows, typeof(cWindow_Options));
            Make("Window_Corners_Blood", windows, typeof(cWindow_Corners_Blood));
            Make("Window_SaveAnimation", windows, typeof(cWindow_SaveAnimation));
            Make("Window_Dialogue", windows, typeof(cWindow_Dialogue));
        };
    }

    /// <summary>What every scene holds: the core, the camera, the GUI with its fade image; returns the node the windows go under.</summary>
    private static Transform common()
    {
        Make("Core", null, typeof(cCore));
        Make("Main Camera", null, typeof(Camera), typeof(cCamera)).transform.position = new Vector3(0, 0, -10);
        // The canvas: its centre at the screen's centre, scaled from the GUI's design height of 1000 to screen pixels.
        GameObject gui = Make("GUI", null, typeof(cGUIManager));
        gui.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        gui.transform.localScale = Vector3.one * (Screen.height / 1000f);
        Make("Fade", gui.transform, typeof(Image), typeof(cFadeManager));
        GameObject subScale = Make("SubScale_REQUIRED", gui.transform);
        Make("DragAndDrop", subScale.transform);
        return subScale.transform;
    }

    private static void audio()
    {
        Make("AudioMusic", null, typeof(AudioSource), typeof(cAudioMusicTQ));
        Make("AudioSFX", null, typeof(cAudioSFXTQ));
        Make("AudioAmbience", null, typeof(cAudioAmbienceManagerTQ));
    }

    /// <summary>An inventory slot: its image, quantity text and cooldown display.</summary>
    private static GameObject slot(Transform parent, string name)
    {
        GameObject s = Make(name, parent, typeof(Image));
        Make("imageCooldown", s.transform, typeof(Image), typeof(cGUIItemCooldown));
        return s;
    }

    /// <summary>An object with these components, in this order; anything else it is asked for comes blank.</summary>
    public static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        go.mIsPlaceholder = true;
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }
}
