using UnityEngine;

public class JDisplayGear : MonoBehaviour {
	GameObject target;

	JCar car;

	private float reading;
	public float factor = -36;

	// Use this for initialization
	void Start() {
		target = GameObject.FindGameObjectWithTag("macchina");
		car = target.GetComponent<JCar>();
	}
	
	// Update is called once per frame
	void Update() {
		
		// Eases 20% per frame toward gear × -36°. Gear 2 settles at -72°.
		reading = 0.8f * reading + 0.2f * car.CurrentGear * factor;
		transform.localRotation = Quaternion.Euler (reading, 0, 0);
	}
}
