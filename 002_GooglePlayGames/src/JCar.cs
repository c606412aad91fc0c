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
