/*
 * Has an empty OnGUI handler, so the component draws nothing.
 */
using UnityEngine;

public class JFlipBack : MonoBehaviour {

	void OnGUI () {
	
	}
}
