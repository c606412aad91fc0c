/*
 * Eases a needle toward 0 degrees in automatic or factor degrees in manual, moving 20% per frame.
 */
using UnityEngine;

public class JDisplayGearMode : MonoBehaviour {
	
	public JControlledCar car;
	
	private float reading;
	public float factor = 35;
	
	void Start() {
	}
	
	// Update is called once per frame
	void Update() {
		reading = 0.8f * reading + 0.2f * (car.automatic ? 0 : 1) * factor;
		transform.localRotation = Quaternion.Euler (reading, 0, 0);
	}
}
