/*
 * Turns a needle to 0, 1 or 2 steps of factor degrees for front, all or back wheel drive.
 */
using UnityEngine;

public class JDisplayDrive : MonoBehaviour {

	public JCar car;
	private float reading;
	public float factor = 51;

	void Start() {
	}
	
	// Update is called once per frame
	void Update() {
		int x = 0;
		switch  (car.wheelDrive) {
		case JWheelType.Front:
			x = 0;
			break;
		case JWheelType.Back:
			x = 2;
			break;
		case JWheelType.All:
			x = 1;
			break;
		}
		// Each frame moves the reading 20% toward its target; for all-wheel drive with factor 51,
		// the first frame gives 10.2.
		reading = 0.8f * reading + 0.2f * x * factor;
		transform.localRotation = Quaternion.Euler (reading, 0, 0);
	}
}
