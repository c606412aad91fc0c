using UnityEngine;

/// <summary>
/// Holds a car's position, rotation, velocity and input values.
/// </summary>
public struct JCarPoint
{
    public Vector3 pos;			// position
    public Quaternion rot;		// rotation
    public Vector3 vel;			// velocity

    public float accel;			// user acceleration
    public float steer;			// wheel steer
    public int gear;			// gear
}

public enum eSlideState { Closed, Closing, Opening, Open }
public enum eSlideDirection { Up, Down, Right, Left }

/// <summary>
/// All equals Front | Back (1 | 2 = 3), so the values work as bit flags.
/// </summary>
public enum JWheelType
{
    Front = 1,
    Back = 2,
    All = 3
};

/// <summary>
/// The car: a body on a rigidbody, held up by a suspension ray, pushed along its forward axis
/// through a gearbox and turned by a yaw rate in proportion to its speed. JControlledCar drives it
/// with HandleMotor every physics step.
/// </summary>
public class JCar : MonoBehaviour
{
	public float torque = 1000;					// engine power; the car's tuning script sets it
	public float maxSteerAngle = 24;			// degrees at full steer
	public float dampers = 200;					// suspension damping: force per unit of vertical speed
	public float velocitamax = 1;				// top speed factor
	public float moltiplicatoreaccel = 1;		// throttle factor
	public JWheelType wheelDrive = JWheelType.All;
	public float[] gears = { -3f, 3f, 2.1f, 1.5f, 1.1f, 0.8f };	// ratios; gear 0 is reverse
	public float maxRPM = 5400;					// the motor gives no more drive past this
	public float suspension = 1;				// reach of the suspension below the body's centre
	public float stiffness = 64;				// spring: upward acceleration per unit of compression
	public float tyreDamping = 6;				// the tyres' own damping, per unit of mass
	public float wheelBase = 2.5f;
	public float grip = 1;						// share of the sideways slip the tyres cancel each step
	public float skidGrip = 0.3f;				// the same while skidding
	public bool grounded;

	const float rpmPerSpeed = 90;				// motor rpm per unit/s at ratio 1
	const float drive = 400;					// torque × ratio / drive = acceleration

	public int CurrentGear { get; private set; }
	public float MotorRPM { get; private set; }
	public float TotalDistance { get; private set; }

	/// <summary>km/h, from the rigidbody's speed in units/s.</summary>
	public float CurrentSpeed { get { return rigidbody.velocity.magnitude * 3.6f; } }

	public JCar()
	{
		CurrentGear = 1;
	}

	public void ShiftUp()
	{
		if (CurrentGear < gears.Length - 1)
			CurrentGear++;
	}

	public void ShiftDown()
	{
		if (CurrentGear > 0)
			CurrentGear--;
	}

	/// <summary>
	/// steer and accel from -1 to 1; test scales the steering angle (1 at standstill, less at
	/// speed); temposterz at 0.85 or more means the tyres are skidding.
	/// </summary>
	public void HandleMotor(float steer, float accel, float test, float temposterz, JFinish finish)
	{
		float dt = Time.fixedDeltaTime;
		Rigidbody body = rigidbody;
		Vector3 forward = transform.forward;
		float speed = Vector3.Dot(body.velocity, forward);

		if (!finish.finito)
			TotalDistance += new Vector3(body.velocity.x, 0, body.velocity.z).magnitude * dt;
		MotorRPM = Mathf.Abs(speed * gears[CurrentGear]) * rpmPerSpeed;

		RaycastHit hit;
		grounded = Physics.Raycast(transform.position, -Vector3.up, out hit, suspension);
		if (!grounded)
			return;

		// the spring holds the weight, the dampers and the tyres stop the bounce
		float vy = body.velocity.y;
		body.AddForce(Vector3.up * (stiffness * (suspension - hit.distance) - tyreDamping * vy), ForceMode.Acceleration);
		body.AddForce(Vector3.up * (-dampers * vy));

		// throttle drives through the gear (backward in gear 0); a negative accel brakes to a stop
		if (accel > 0 && MotorRPM < maxRPM)
			body.AddForce(forward * (accel * torque * gears[CurrentGear] / drive), ForceMode.Acceleration);
		else if (accel < 0)
			body.velocity -= forward * (Mathf.Sign(speed) * Mathf.Min(Mathf.Abs(speed), -accel * torque / drive * dt));

		// tyre grip cancels the sideways slip, less of it while skidding
		Vector3 side = transform.right;
		float slip = Vector3.Dot(body.velocity, side);
		body.velocity -= side * (slip * (temposterz >= 0.85f ? skidGrip : grip));

		// the yaw rate of a car steering at this speed
		float angle = steer * maxSteerAngle * test * Mathf.Deg2Rad;
		Vector3 spin = body.angularVelocity;
		body.angularVelocity = new Vector3(spin.x, speed * Mathf.Tan(angle) / wheelBase, spin.z);
	}
}
