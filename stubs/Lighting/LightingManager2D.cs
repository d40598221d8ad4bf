// Stand-in for the 2D lighting asset's manager component: the scene holds one; the game darkens
// the world through its darknessColor. Nothing is lit or drawn here.
using UnityEngine;

public class LightingManager2D : MonoBehaviour
{
    public static LightingManager2D instance;
    public Color darknessColor = new Color(0f, 0f, 0f, 1f);

    private void Awake()
    {
        instance = this;
    }

    public static LightingManager2D Get()
    {
        return instance;
    }
}
