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
            GameObject slots = window("Window_MainMenu_GameSaveSlots", windows, typeof(cWindow_MainMenu_GameSaveSlots), 0.5f, 0.5f);
            for (int i = 0; i < 4; i++) at(slots.transform, "buttonSlot" + i, i % 2 == 0 ? -100 : 100, i < 2 ? 50 : -50);
            at(slots.transform, "enterGame", 0, -150);
            at(slots.transform, "exitGame", -200, -200);
            message(windows);
        };
        Engine.SceneTable[GAME] = () =>
        {
            Transform windows = common();
            audio();
            Make("AppState_Game", null, typeof(cAppState_GameTQ));
            Make("MapPresenter", null, typeof(cMapPresenter));
            Make("LightingManager2D", null, typeof(LightingManager2D));
            GameObject inventory = window("Window_Inventory", windows, typeof(cWindow_Inventory), 0.75f, 0.5f);
            inventory.GetComponent<cWindow_Inventory>().mGameObject_TemplateInventoryButton = slot(inventory.transform, "buttonInventorySlot");
            at(inventory.transform, "buttonClose", 150, 150);
            at(inventory.transform, "buttonPagePrev", -100, -150);
            at(inventory.transform, "buttonPageNext", 100, -150);
            GameObject stats = window("Window_PlayerStats", windows, typeof(cWindow_PlayerStats), 0.1f, 0.1f);
            foreach (string bar in new[] { "hp", "mp", "sp", "exp" }) Make(bar, stats.transform, typeof(cGUIProgressBar), typeof(Image));
            at(stats.transform, "buttonInteract", 0, -60);
            at(stats.transform, "buttonInventory", 60, -60);
            at(stats.transform, "buttonSettings", 120, -60);
            GameObject equipment = window("Window_Equipment", windows, typeof(cWindow_Equipment), 0.25f, 0.5f);
            Make("progressBar", Make("Stat_WeaponSkill", equipment.transform).transform, typeof(cGUIProgressBar), typeof(Image));
            for (int i = 0; i < cGameSettings.EQUIP_MAXSLOTS; i++) slot(equipment.transform, "equipSlot" + i).transform.localPosition = new Vector3(0, -20 * i, 0);
            at(equipment.transform, "buttonClose", 150, 150);
            GameObject hotbar = window("Window_Hotbar", windows, typeof(cWindow_Hotbar), 0.5f, 0.9f);
            hotbar.GetComponent<cWindow_Hotbar>().mTotalSlots = cGameSettings.GUI_HOTBAR_TOTALSLOTS_MAIN;
            for (int i = 0; i < cGameSettings.GUI_HOTBAR_TOTALSLOTS_MAIN; i++) slot(hotbar.transform, "slot" + i).transform.localPosition = new Vector3(-135 + 30 * i, 0, 0);
            GameObject shop = window("Window_Shop", windows, typeof(cWindow_Shop), 0.25f, 0.5f);
            at(shop.transform, "buttonClose", 150, 150);
            for (int i = 0; i < 5; i++)
            {
                GameObject shopSlot = at(shop.transform, "shopSlot" + i, 0, -30 * i);
                slot(shopSlot.transform, "buttonItemSlot");
                at(shopSlot.transform, "buttonBuy", 40, 0);
            }
            GameObject confirm = window("Window_ShopConfirm", windows, typeof(cWindow_ShopConfirm), 0.5f, 0.5f);
            at(confirm.transform, "buttonClose", 150, 150);
            at(confirm.transform, "buttonSubmit", 100, -100);
            slot(confirm.transform, "buttonItemSlot").transform.localPosition = new Vector3(0, 50, 0);
            int step = 0;
            foreach (int amount in new[] { 1, 10, 100 })
            {
                step++;
                at(confirm.transform, "modMinus" + amount, -30 * step, 0);
                at(confirm.transform, "modPlus" + amount, 30 * step, 0);
            }
            message(windows);
            window("Window_SmartBox", windows, typeof(cWindow_SmartBox), 0.5f, 0.2f);
            window("Window_Thumbpads", windows, typeof(cWindow_Thumbpads), 0.5f, 0.5f);
            window("Window_Minimap", windows, typeof(cWindow_Minimap), 0.9f, 0.1f);
            window("Window_Fullmap", windows, typeof(cWindow_Fullmap), 0.5f, 0.5f);
            GameObject options = window("Window_Options", windows, typeof(cWindow_Options), 0.5f, 0.5f);
            at(options.transform, "buttonSave", 0, 150);
            at(options.transform, "buttonDeathSpawn", -150, 150);
            at(options.transform, "buttonSubmit", 150, -150);
            at(options.transform, "buttonExitGame", -150, -150);
            // Each toggle and slider with its switch at the left end; the right end mirrors it.
            int row = 0;
            foreach (string toggle in new[] { "ScreenShake", "InvertCombat", "MoveSpeed", "FloatingThumbsticks", "BatterySaver", "Slider_Music", "Slider_SFX" }) at(at(options.transform, "button" + (toggle.StartsWith("Slider") ? "" : "Toggle_") + toggle, 0, 100 - 30 * row++).transform, "switch", -40, 0);
            window("Window_Corners_Blood", windows, typeof(cWindow_Corners_Blood), 0.5f, 0.5f);
            window("Window_SaveAnimation", windows, typeof(cWindow_SaveAnimation), 0.9f, 0.9f);
            window("Window_Dialogue", windows, typeof(cWindow_Dialogue), 0.5f, 0.8f);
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

    /// <summary>The yes/no message, with Yes, No and OK laid out apart.</summary>
    private static void message(Transform windows)
    {
        GameObject message = window("Window_Message", windows, typeof(cWindow_Message), 0.5f, 0.5f);
        at(message.transform, "buttonSubmit", -60, -60);
        at(message.transform, "buttonClose", 60, -60);
        at(message.transform, "buttonOK", 0, -100);
    }

    /// <summary>A blank child where the scene lays it out, in canvas units from its parent.</summary>
    private static GameObject at(Transform parent, string name, float x, float y)
    {
        GameObject go = Make(name, parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>An inventory slot: its image, quantity text and cooldown display.</summary>
    private static GameObject slot(Transform parent, string name)
    {
        GameObject s = Make(name, parent, typeof(Image));
        Make("imageCooldown", s.transform, typeof(Image), typeof(cGUIItemCooldown));
        return s;
    }

    /// <summary>A window where the scene lays it out: its anchor on the screen (0 left/top, 1 right/bottom).</summary>
    private static GameObject window(string name, Transform windows, Type type, float anchorX, float anchorY)
    {
        GameObject go = Make(name, windows, type);
        cWindow w = (cWindow)go.GetComponent(type);
        w.mPositionAnchorX = anchorX;
        w.mPositionAnchorY = anchorY;
        return go;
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
