/*
 * Holds a detached copy of a SpriteRenderer's sprite, sorting, flip, colour and material settings,
 * or plain defaults when built empty.
 */
using UnityEngine;

public class VirtualSpriteRenderer
{
    public Sprite sprite;

    public int sortingLayerID;

    public string sortingLayerName = string.Empty;

    public int sortingOrder;

    public Material material;

    public bool flipX;

    public bool flipY;

    public Color color = Color.white;

    public VirtualSpriteRenderer(SpriteRenderer spriteRenderer)
    {
        this.sprite = spriteRenderer.sprite;
        this.sortingLayerID = spriteRenderer.sortingLayerID;
        this.sortingLayerName = spriteRenderer.sortingLayerName;
        this.sortingOrder = spriteRenderer.sortingOrder;
        this.flipX = spriteRenderer.flipX;
        this.flipY = spriteRenderer.flipY;
        // new Material copies the shared material, so edits made through this holder do not reach
        // the renderer's asset.
        this.material = new Material(spriteRenderer.sharedMaterial);
        this.color = spriteRenderer.color;
    }

    public VirtualSpriteRenderer()
    {
    }
}
