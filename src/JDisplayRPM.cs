using UnityEngine;

public class JDisplayRPM : MonoBehaviour {
	GameObject target;
	JCar car;
	public float factor = .0372f;
	
	// Use this for initialization
	void Start() {
		target = GameObject.FindGameObjectWithTag("macchina");
		car = target.GetComponent<JCar>();
	}
	
	// Update is called once per frame
	void Update() {
		// 2700 RPM gives 27 × 0.0372, about 1.0 degree.
		transform.localRotation = Quaternion.Euler (0, car.MotorRPM / 100 * factor, 0);
	}
}
