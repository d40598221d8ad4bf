// Stand-in for the 2D lighting asset's manager component: the scene holds one; the game darkens
// the world through its darknessColor. Nothing is lit or drawn here: the darkness is written to
// standard output when it changes, so a run can be read.
using UnityEngine;

public class LightingManager2D : MonoBehaviour
{
    public static LightingManager2D instance;
    public Color darknessColor = new Color(0f, 0f, 0f, 1f);
    private float mShownAlpha;

    private void Awake()
    {
        instance = this;
        mShownAlpha = darknessColor.a;
    }

    public static LightingManager2D Get()
    {
        return instance;
    }

    private void LateUpdate()
    {
        if (darknessColor.a == mShownAlpha) return;
        mShownAlpha = darknessColor.a;
        Debug.Log("[light] darkness " + mShownAlpha.ToString("F2"));
    }
}
