/*
 * Turns a speed needle to speed * factor + 35 degrees and rolls odometer dials from TotalDistance,
 * with dials[0] showing the lowest digit.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour {
	GameObject target;
	JCar car;
	public Transform[] dials;
	public float factor = 1.2f;
	
	// Use this for initialization
	void Start() {
		target = GameObject.FindGameObjectWithTag("macchina");
		car = target.GetComponent<JCar>();
	}
	
	// Update is called once per frame
	void Update() {
		transform.localRotation = Quaternion.Euler (0, car.CurrentSpeed * factor + 35, 0);
		int displayDistance = (int) car.TotalDistance;
		// A negative distance wraps around by adding 100000000.
		if (displayDistance < 0)
			displayDistance = 100000000 + displayDistance;
		// The two lowest digits are not shown as a dial; they turn the next dial part of a step.
		int current = displayDistance % 100;
		displayDistance /= 100;
		for (int i = 0; i < dials.Length; i++) {
			int digit = displayDistance % 10;
			float dialsAngle = (digit + current * 0.01f) * 36;
			// Only a dial showing 9 passes the fraction on; for 1957, dial 0 sits at 344.52
			// degrees and dial 1 sits at 56.52.
			if (digit < 9)
				current = 0;
			displayDistance /= 10;
			dials[i].localRotation = Quaternion.Euler (-dialsAngle, 0, 0);
		}
	}
}
