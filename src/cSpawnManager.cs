using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;

#pragma warning disable 0649

/// <summary>
/// Loads the map, entity, projectile, GUI and audio prefabs through cUtil and hands out new
/// instances of them. init must run before any spawn call, because each spawn method instantiates
/// from the static prefab field that init fills, and those fields are null until then. init returns
/// true after attempting every load.
/// </summary>
public class cSpawnManager
{
    /// <summary>
    /// Each field receives one prefab; running init again replaces the prefabs but leaves instances
    /// already created untouched.
    /// </summary>
    static public bool init()
    {
        mPrefab_MapText = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/mapText");
        mPrefab_MapTile = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/mapTile");
        mPrefab_MapWallShadow = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/mapWallShadow");
        mPrefab_MapLOSShadow = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/mapLOSShadow");
        mPrefab_Entity = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/entity");
        mPrefab_EntityPlayer = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/entityPlayer");
        mPrefab_Projectile = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/projectile");
        mPrefab_MapItem = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/mapItem");
        mPrefab_GUI_MapInteraction = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/GUI/mapInteraction");
        mPrefab_GUI_MapHPBar = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/GUI/mapHPBar");
        mPrefab_GUI_DragAndDropImage = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/GUI/dragAndDrop");
        mPrefab_GUI_JoypadCursor = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/GUI/joypadCursor");
        mPrefab_Audio_AudioSourceSFX = cUtil.gameObject_LoadPrefabFromPrefabFolder("Prefab/TQ/audioSourceSFX");

        return true;
    }
    /// <summary>
    /// Every spawn method returns a fresh instance and keeps no reference to it, so pooling,
    /// parenting and destroying are the caller's job.
    /// </summary>
    static public GameObject spawnMapTile()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_MapTile);
    }
    static public GameObject spawnMapWallTile()
    {
        // Called by the wall-shadow pool, which then parents the instance and sets its sort order
        // itself.
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_MapWallShadow);
    }
    static public GameObject spawnMapLOSTile()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_MapLOSShadow);
    }
    static public GameObject spawnEntity()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_Entity);
    }
    static public GameObject spawnEntityPlayer()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_EntityPlayer);
    }
    static public GameObject spawnProjectile()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_Projectile);
    }
    static public GameObject spawnMapItem()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_MapItem);
    }
    static public GameObject spawnMapText()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_MapText);
    }

    /// <summary>
    /// The GUI spawns come from the GUI prefab subfolder but are created the same way as the map
    /// objects.
    /// </summary>
    static public GameObject spawnGUIMapInteraction()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_GUI_MapInteraction);
    }
    static public GameObject spawnGUIMapHPBar()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_GUI_MapHPBar);
    }
    static public GameObject spawnGUIDragAndDrop()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_GUI_DragAndDropImage);
    }
    static public GameObject spawnGUIJoypadCursor()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_GUI_JoypadCursor);
    }
    static public GameObject spawnAudioSourceSFX()
    {
        return cUtil.gameObject_InstantiateFromPrefab(mPrefab_Audio_AudioSourceSFX);
    }

    /// <summary>
    /// Only this field has an initializer, but static GameObject fields all start as null until
    /// init assigns them.
    /// </summary>
    static public GameObject mPrefab_MapTile = null;
    static public GameObject mPrefab_MapWallShadow;
    static public GameObject mPrefab_MapLOSShadow;
    static public GameObject mPrefab_Entity;
    static public GameObject mPrefab_EntityPlayer;
    static public GameObject mPrefab_MapObject;
    static public GameObject mPrefab_MapItem;
    static public GameObject mPrefab_MapText;
    static public GameObject mPrefab_Projectile;
    static public GameObject mPrefab_GUI_MapInteraction;
    static public GameObject mPrefab_GUI_MapHPBar;
    static public GameObject mPrefab_GUI_DragAndDropImage;
    static public GameObject mPrefab_GUI_JoypadCursor;
    static public GameObject mPrefab_Audio_AudioSourceSFX;
}
