/*
 * Drives the player's car through the test harness and checks its physics: tuning from fitted
 * upgrade levels, the hold during the countdown, gear changes, braking into reverse, steering, the
 * speed cap, obstacle penalties, the move back to the start and the rear axle's placement for each
 * screen shape. Each test starts a fresh race through Play, feeds input commands, and reads the
 * car's rigidbody, transform and public fields. Forward projects velocity onto the heading, so it
 * reads negative while reversing.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : Play
{
	/// <summary>The car's speed along its heading, units/s (negative backing up).</summary>
	static float Forward(JCar car) { return Vector3.Dot(car.rigidbody.velocity, car.transform.forward); }

	[Fact]
	public void FittedLevelsTuneTheCar()
	{
		Race(1, ("start_sterzo", 2), ("start_susp", 3), ("start_motore", 4));
		Assert.Equal(27f, Car.maxSteerAngle);
		Assert.Equal(800f, Car.dampers);
		Assert.Equal(1140f, Car.torque);
		Assert.Equal(1140f, Car.potenzamotore);
	}

	[Fact]
	public void CarIsHeldThroughTheCountdownThenThrottleDrivesIt()
	{
		Start();
		Engine.Load(2);
		// 4.4 s is less than the 4.6 s that Race waits, so the car must still sit unturned at its
		// start despite the tilt and the held throttle.
		Do("axis Vertical 1", "tilt 0.3", "seconds 4.4");
		Assert.Equal(0f, Car.transform.position.x);
		Assert.Equal(-20f, Car.transform.position.z);
		Assert.Equal(0f, Yaw(Car));
		Do("tilt 0", "seconds 1");
		Assert.True(Car.transform.position.z > -18);
		Assert.True(Forward(Car) > 3);
	}

	[Fact]
	public void GearsGoUpWithRpmUnderThrottleAndDownCoasting()
	{
		Race();
		var car = Car;
		int gear = 1;
		float rpm = 0;
		Do("axis Vertical 1");
		// rpm holds the previous frame's value, so at a change it is the rpm just before the
		// shift. The loop stops at third gear or after 500 frames.
		for (int i = 0; i < 500 && gear < 3; i++)
		{
			Do("frames 1");
			if (car.CurrentGear != gear)
			{
				Assert.Equal(gear + 1, car.CurrentGear);
				// An upshift comes between 2700 and 2850 rpm, and rpm then falls by more than 500.
				Assert.InRange(rpm, 2700, 2850);
				Assert.True(car.MotorRPM < rpm - 500);
				gear = car.CurrentGear;
			}
			rpm = car.MotorRPM;
		}
		Assert.Equal(3, gear);
		Do("axis Vertical 0");
		for (int i = 0; i < 1000 && gear > 1; i++)
		{
			Do("frames 1");
			if (car.CurrentGear != gear)
			{
				Assert.Equal(gear - 1, car.CurrentGear);
				// Coasting, a downshift comes between 1400 and 1500 rpm, and rpm then rises by
				// more than 300.
				Assert.InRange(rpm, 1400, 1500);
				Assert.True(car.MotorRPM > rpm + 300);
				gear = car.CurrentGear;
			}
			rpm = car.MotorRPM;
		}
		Assert.Equal(1, gear);
	}

	[Fact]
	public void BrakeSlowsWithBrakeLightsThenReversesBelow10Kmh()
	{
		Race();
		var car = Car;
		Do("axis Vertical 1", "seconds 3");
		Assert.False(car.luci.activeSelf);
		Do("axis Vertical -1");
		float speed = Forward(car);
		// Times 3.6 turns units per second into km/h, so gear 0 may only engage once the last
		// speed was at most 10 km/h, about 2.8 units/s.
		for (int i = 0; i < 500 && car.CurrentGear > 0; i++)
		{
			Do("frames 1");
			if (car.CurrentGear == 0)
				Assert.True(speed * 3.6f <= 10);
			else
			{
				Assert.InRange(Forward(car), 0, speed);
				Assert.True(car.luci.activeSelf);
				Assert.False(car.retro.activeSelf);
			}
			speed = Forward(car);
		}
		Assert.Equal(0, car.CurrentGear);
		Do("seconds 1");
		Assert.True(Forward(car) < -1);
		Assert.True(car.retro.activeSelf);
		Assert.False(car.luci.activeSelf);
	}

	[Fact]
	public void BrakeSlowsTheCarFromLowSpeed()
	{
		Race();
		var car = Car;
		Do("axis Vertical 1", "seconds 1", "axis Vertical -1");
		float speed = Forward(car);
		for (int i = 0; i < 50; i++)
		{
			Do("frames 1");
			Assert.True(Forward(car) <= speed);
			speed = Forward(car);
		}
	}

	[Fact]
	public void TiltSteersBySignAndHardSteeringLeavesSkidMarks()
	{
		Race();
		var car = Car;
		Do("axis Vertical 1", "seconds 1.5");
		Assert.False(car.tracce.activeSelf);
		Do("tilt 0.3", "seconds 0.3");
		Assert.InRange(Yaw(car), 3, 90);
		Assert.True(car.transform.position.x > 0);
		Do("seconds 1.5");
		Assert.True(car.tracce.activeSelf);
		float yaw = Yaw(car);
		Do("tilt -0.3", "seconds 0.3");
		// Adding 540 and taking 180 after the modulo wraps the change into -180..180. From 170 to
		// 160 gives (160 - 170 + 540) % 360 - 180 = -10, so a left turn reads negative even across
		// the wrap.
		Assert.InRange((Yaw(car) - yaw + 540) % 360 - 180, -90, -3);
	}

	/// <summary>A race with the given prefs: speed after 1.5 s of throttle, then the heading after 0.5 s of a light right tilt.</summary>
	(float speed, float yaw) SpeedAndTurn(params (string, object)[] prefs)
	{
		Race(1, prefs);
		Do("axis Vertical 1", "seconds 1.5");
		float speed = Forward(Car);
		Do("tilt 0.1", "seconds 0.5");
		return (speed, Yaw(Car));
	}

	[Fact]
	public void MoreTorqueAcceleratesFasterAndMoreSteeringTurnsTighter()
	{
		// Each call starts its own race, so the three runs differ only in prefs. The steering
		// level must leave speed equal to two decimals.
		var stock = SpeedAndTurn();
		var engine = SpeedAndTurn(("start_motore", 4));
		var steering = SpeedAndTurn(("start_sterzo", 4));
		Assert.True(engine.speed > stock.speed * 1.1f);
		Assert.Equal(stock.speed, steering.speed, 2);
		Assert.True(stock.yaw > 2);
		Assert.True(steering.yaw > stock.yaw * 1.1f);
	}

	/// <summary>The stock first car, and the last car with its engine at level 4: each reaches its own cap.</summary>
	[Theory]
	[InlineData(0, 960)]
	[InlineData(4, 1200)]
	public void SpeedStaysUnderTheCap(int macchina, int torque)
	{
		Race(1, ("macchina", macchina), ("speed_motore", 4));
		var car = Car;
		// For the stock car the cap is 60 * 960 / 1000 = 57.6, and for the last car it is 72. top
		// is the highest speed over 1500 frames and must lie between 1 below and 0.3 above the
		// cap.
		float cap = 60 * torque / 1000f, top = 0;
		Do("axis Vertical 1");
		for (int i = 0; i < 1500; i++)
		{
			Do("frames 1");
			top = Mathf.Max(top, car.rigidbody.velocity.magnitude);
		}
		Assert.InRange(top, cap - 1, cap + 0.3f);
	}

	/// <summary>Puts the car in line with the obstacle, this far along the road, and drives on until it is past it.</summary>
	static void DriveThroughObstacle(JCar car, float z)
	{
		// x = 8 lines the car up with the obstacle. The loop ends once z reaches 155 or after 500
		// frames.
		car.transform.position = new Vector3(8, car.transform.position.y, z);
		for (int i = 0; i < 500 && car.transform.position.z < 155; i++)
			Do("frames 1");
	}

	[Fact]
	public void ObstacleHitCostsTwoSecondsOncePerSound()
	{
		Race();
		var car = Car;
		var clock = Find<JShowDirection>("DirectionDisplay");
		Do("axis Vertical 1");
		DriveThroughObstacle(car, 120);
		// The clock starts at 50, so one hit leaves 48. A second pass straight after costs
		// nothing, and only after another second does a hit take it to 46.
		Assert.Equal(48, clock.valoretempo);
		DriveThroughObstacle(car, 147);
		Assert.Equal(48, clock.valoretempo);
		Do("seconds 1");
		DriveThroughObstacle(car, 147);
		Assert.Equal(46, clock.valoretempo);
	}

	[Fact]
	public void TeleportMovesTheCarBackBeforeTheLine()
	{
		Race();
		var car = Car;
		Do("axis Vertical 1");
		Vector3 last = car.transform.position;
		// The loop runs while z does not decrease, so it stops on the first frame the car is moved
		// back, with last as the position just before.
		for (int i = 0; i < 1500 && car.transform.position.z >= last.z; i++)
		{
			last = car.transform.position;
			Do("frames 1");
		}
		Vector3 now = car.transform.position;
		Assert.True(last.z > 390);
		Assert.InRange(now.z, -20, -18);
		Assert.Equal(last.x, now.x, 2);
		// The move keeps x, lifts y by 0.1 and keeps the car's forward speed.
		Assert.Equal(last.y + 0.1f, now.y, 2);
		Assert.True(Forward(car) > 20);
	}

	[Fact]
	public void RearAxleSitsByScreenShape()
	{
		try
		{
			// Each case restarts the game at that screen size and checks the rear axle's local x
			// to four decimals.
			foreach (var (w, h, x) in new[] { (1280, 720, 1.243498f), (1440, 1000, 1.383183f), (1024, 768, 1.000505f) })
			{
				Screen.width = w;
				Screen.height = h;
				Start();
				Engine.Load(2);
				Do("frames 1");
				Assert.Equal(x, Object("rear axle").transform.localPosition.x, 4);
			}
		}
		finally
		{
			// Restored because other tests' touch and label positions assume a 1280 by 720 screen.
			Screen.width = 1280;
			Screen.height = 720;
		}
	}
}
