/*
 * Looks up the nearest ancestor that has a cMapObject at Start and stores it; the trigger handler
 * does nothing.
 */
using UnityEngine;

public class cMapObject_Sub_HitSwitch : MonoBehaviour
{
	public cMapObject mLinkedMapObject;

	public void Start()
	{
		Transform tNode = transform.parent;
		while (tNode != null && mLinkedMapObject == null)
		{
            mLinkedMapObject = tNode.GetComponent<cMapObject>();
			tNode = tNode.parent;
		}
	}
	//
	// COLLISION EVENTS
	//
	private void OnTriggerEnter2D(Collider2D c)
	{
	}
}
