// The prefab table: for each prefab the game loads, only what the code relies on and never sets
// itself: its own MonoBehaviour, its layer, its collider and whether that is a trigger, and the
// named children the code reaches. Map objects say whether their art is a Spine skeleton or a
// sprite, since the game tells them apart by that.
using System;
using UnityEngine;
using UnityEngine.Rendering;
using Spine.Unity;

public static class Prefabs
{
    public static void Register()
    {
        add("Prefab/TQ/mapTile", () => blank("mapTile", typeof(cMapPresenterTile), typeof(SpriteRenderer), typeof(BoxCollider2D)));
        add("Prefab/TQ/mapWallShadow", () => blank("mapWallShadow", typeof(cMapPresenterWallShadow), typeof(SpriteRenderer)));
        add("Prefab/TQ/mapLOSShadow", () => blank("mapLOSShadow", typeof(SpriteRenderer)));
        add("Prefab/TQ/entity", () => entity("entity", false));
        add("Prefab/TQ/entityPlayer", () => entity("entityPlayer", true));
        add("Prefab/TQ/projectile", () => withCollider(blank("projectile", typeof(cProjectile), typeof(SpriteRenderer)), "projectile", true));
        add("Prefab/TQ/mapItem", () =>
        {
            GameObject item = withCollider(blank("mapItem", typeof(cMapItem), typeof(Animator)), "mapItem", true);
            Scenes.Make("child", item.transform, typeof(SpriteRenderer));
            return item;
        });
        add("Prefab/TQ/mapText", () => blank("mapText", typeof(cMapText), typeof(TMPro.TextMeshPro)));
        add("Prefab/TQ/GUI/mapHPBar", () => blank("mapHPBar", typeof(cMapHPBar)));
        add("Prefab/TQ/GUI/mapInteraction", () => blank("mapInteraction"));
        add("Prefab/TQ/GUI/dragAndDrop", () => blank("dragAndDrop", typeof(UnityEngine.UI.Image)));
        add("Prefab/TQ/GUI/joypadCursor", () => blank("joypadCursor"));
        add("Prefab/TQ/audioSourceSFX", () => blank("audioSourceSFX", typeof(AudioSource)));

        // Map objects: skeleton-animated ones, with a trigger collider where things walk into them.
        spine("mapObject_Chest", false);
        spine("mapObject_Switch", false);
        spine("mapObject_Gate", false);
        spine("mapObject_Door", true);
        spine("mapObject_FloorSpikes", true);
        spine("mapObject_WallSpikes", true);
        spine("mapObject_TrapArrowShoot", false);
        add("Prefab/TQ/MapObjects/mapObject_RotatingSpinners", () =>
        {
            // The blades: a child whose trigger hands its contacts to the spinners' map object.
            GameObject spinners = mapObject("mapObject_RotatingSpinners", true, typeof(SkeletonAnimation));
            withCollider(Scenes.Make("blades", spinners.transform, typeof(cMapObject_Sub_Trap_BladeCollider)), "mapObject", true);
            return spinners;
        });
        spine("mapObject_RotatingSwitch", false);
        spine("mapObject_RotatingShoot", false);
        spine("mapObject_BreakableWall", false);
        foreach (string breakable in new[] { "Barrel", "FruitBasket", "Crate", "Vase", "Urn", "Coffin", "PotL" }) spine("mapObject_" + breakable, false);
        // Sprite ones: floor objects and ladders are walked onto, the rest stand in the way.
        sprite("mapObject_Ladder", true);
        spine("mapObject_Spawn", true);
        sprite("mapObject_NoCollision", true);
        foreach (string solid in new[] { "mapObject", "mapObject_FloorTorch", "mapObject_CampFire", "mapObject_Shop", "mapObject_WideCollision", "mapObject_Pillar", "mapObject_Bed", "mapObject_DragonCoin", "mapObject_TreeDead", "mapObject_TreeM", "mapObject_TreeL" }) sprite(solid, false);
    }

    private static void add(string path, Func<GameObject> builder) { Engine.PrefabTable[path] = builder; }

    private static GameObject blank(string name, params Type[] components) { return Scenes.Make(name, null, components); }

    private static GameObject withCollider(GameObject go, string layer, bool trigger)
    {
        go.layer = LayerMask.NameToLayer(layer);
        go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return go;
    }

    /// <summary>An entity: its body collider on the ground-entity layer, its sprite (child 0) and shadow (child 1); a player's also has the Interaction trigger.</summary>
    private static GameObject entity(string name, bool player)
    {
        GameObject e = withCollider(blank(name, typeof(cEntity), typeof(SortingGroup), typeof(Animator), typeof(Rigidbody2D)), "entityGround", false);
        Scenes.Make("sprite", e.transform, typeof(SpriteRenderer));
        Scenes.Make("shadow", e.transform, typeof(SpriteRenderer));
        if (player)
        {
            GameObject interaction = withCollider(Scenes.Make("Interaction", e.transform, typeof(cInteractionManager)), "interaction", true);
            interaction.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        }
        return e;
    }

    private static void spine(string name, bool trigger)
    {
        add("Prefab/TQ/MapObjects/" + name, () => mapObject(name, trigger, typeof(SkeletonAnimation)));
    }

    private static void sprite(string name, bool trigger)
    {
        add("Prefab/TQ/MapObjects/" + name, () => mapObject(name, trigger, typeof(SpriteRenderer)));
    }

    private static GameObject mapObject(string name, bool trigger, Type art)
    {
        var go = new GameObject(name);
        go.AddComponent<cMapObject>();
        go.AddComponent(art);
        go.AddComponent<SortingGroup>();
        return withCollider(go, "mapObject", trigger);
    }
}
