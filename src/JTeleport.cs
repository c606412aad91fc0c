using UnityEngine;

public class JTeleport : MonoBehaviour
{
	public Transform dest;
	void OnTriggerEnter(Collider colInfo)
	{
		// Moves the entering rigidbody to dest's horizontal position, 0.1 above its current
		// height.
		Vector3 p = dest.position;
		p.y = colInfo.attachedRigidbody.transform.position.y + .1f;
		colInfo.attachedRigidbody.transform.position = p;
	}

}
