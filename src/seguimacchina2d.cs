/*
 * Each frame, after other updates have run, moves this object to a fixed offset from the target;
 * it never rotates it.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class seguimacchina2d : MonoBehaviour
{
    public Transform target;
    public float damping = 6f;
    public bool smooth = true;
    
    public virtual void Start()
    {
        // Stops physics from turning a Rigidbody-equipped object.
        if (GetComponent<Rigidbody>()) GetComponent<Rigidbody>().freezeRotation = true;
    }
    
    public virtual void LateUpdate()
    {
        if (target)
        {
            // A target at (0,0,0) gives a position of (4,6,-7).
            transform.position = new Vector3(target.position.x + 4f, target.position.y + 6f, target.position.z - 7f);
        }
    }
}
