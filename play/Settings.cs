// The project settings that the folder lacks, in the plainest form the jobs need: which layers
// touch in 2D physics. Terrain only stops what the game's own probes test, except that walls stop
// projectiles; projectiles meet walls, map objects and entities; the player's Interaction trigger
// meets map objects and map items.
using UnityEngine;

public static class Settings
{
    public static void Apply()
    {
        string[] layers = { "Default", "terrainGround", "terrainWater", "terrainWall", "entityGround", "entityWater", "entityFlying", "mapObject", "mapItem", "projectile", "interaction" };
        int[] index = new int[layers.Length];
        for (int i = 0; i < layers.Length; i++) index[i] = LayerMask.NameToLayer(layers[i]);
        foreach (int a in index) foreach (int b in index) Physics2D.IgnoreLayerCollision(a, b, true);

        touch("projectile", "terrainWall", "entityGround", "entityWater", "entityFlying", "mapObject");
        touch("interaction", "mapObject", "mapItem");
        touch("mapObject", "entityGround", "entityWater", "entityFlying");
    }

    private static void touch(string layer, params string[] others)
    {
        foreach (string other in others) Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer(layer), LayerMask.NameToLayer(other), false);
    }
}
