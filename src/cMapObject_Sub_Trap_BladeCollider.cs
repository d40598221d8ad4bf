//
// Runs the parent mapObj function.
//
using UnityEngine;

public class cMapObject_Sub_Trap_BladeCollider : MonoBehaviour
{
	public cMapObject mLinkedMapObject;

	/// <summary>
	/// Walks up from the parent and stops at the nearest ancestor that has a cMapObject.
	/// </summary>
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
		// Stays inert if no ancestor had one; otherwise any touching entity is processed as a trap
		// hit by that parent.
		if (mLinkedMapObject == null)
		{
			return;
		}

		//
		// Blade barrier
		//
		if (c.gameObject.GetComponent<cEntity>())
		{
			cGameChanger.trap_ProcessTrap_MapObject(c.gameObject.GetComponent<cEntity>(), mLinkedMapObject);
		}
	}
}
