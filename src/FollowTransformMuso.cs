using UnityEngine;

/// <summary>
/// Keeps this object on the scene object named "bersagliocameraMuso", looked up once in Start.
/// Without that object, Start throws and the camera never follows.
/// </summary>
[System.Serializable]
public class FollowTransformMuso : MonoBehaviour
{
	// make the transform we are going to copy public so it shows up in the inspector
	public Transform targetTransform;

	// make the forward vector face the original forward, instead of aligning with the planet's normal.  This will cause a "wobble" effect that happens because the the forward direction will be matching to the global local forward only directly between the sun, and the furthest side of our orbit
	public bool faceForward;

	// store the transform for the object that this script component is attached to.  Saves having to call this.transform each frame since it gets cached in c++ the first time it's called.
	private Transform thisTransform;

	// Use this for initialization
	public void Start()
	{
		// cache this transform
		thisTransform = transform;
		
		// the location we want to set our current location to
		targetTransform = GameObject.Find("bersagliocameraMuso").GetComponent(typeof(Transform)) as Transform;
	}

	// Update is called once per frame
	public void Update()
	{
		// copy the target locations position.  This is what creates the "orbital lock", causing this object to follow the "target transform" as it moves about the world
		thisTransform.position = targetTransform.position;

		// copy the parent transform's rotation, match directions
		thisTransform.rotation = (targetTransform.GetComponentInParent(typeof(Transform)) as Transform).rotation;

		if( faceForward )
		{
			// Assigning forward rebuilds the rotation from that direction alone, so the roll
			// copied just above is dropped.
			thisTransform.forward = (targetTransform.GetComponentInParent(typeof(Transform)) as Transform).forward;
		}
	}
}
