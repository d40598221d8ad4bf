/*
 * Plain holder for a position, rotation and lossy scale, starting at the origin with no rotation
 * and unit scale.
 */
using UnityEngine;

public class VirtualTransform
{
    public Vector3 lossyScale = Vector3.one;

    public Quaternion rotation = Quaternion.identity;

    public Vector3 position = Vector3.zero;

    public VirtualTransform()
    {
        this.position = new Vector3(0, 0, 0);
        this.lossyScale = new Vector3(1, 1, 1);
        this.rotation = Quaternion.Euler(0, 0, 0);
    }
}
