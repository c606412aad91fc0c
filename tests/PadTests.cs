/*
 * Checks the on-screen touch controls on CONTROLLI. The button pads and slide pads set the
 * accellera and direzione prefs that drive and steer the car, and both a win and running out of
 * time turn the pads off. AssertNoFinger checks that none of the seven pads reports a finger down.
 */
using UnityEngine;
using Xunit;

public class PadTests : Play
{
	static FirstPersonControl Pads { get { return Find<FirstPersonControl>("CONTROLLI"); } }

	static void AssertNoFinger()
	{
		var p = Pads;
		foreach (var pad in new[] { p.sx, p.dx, p.accelleratore, p.freno, p.frenotilt, p.slidepad, p.slidejoy })
			Assert.False(pad.IsFingerDown(), pad.name);
	}

	[Fact]
	public void ButtonPadsSteerAndDrive()
	{
		Race(1, ("controlli", 1));
		// Under controls 1, a touch at 1150 holds throttle (accellera 1) and one at 100 steers
		// left at -0.3. A touch at 300 steers right at 0.35, and 950 alone brakes with accellera
		// -1 and no steering.
		Do("touch 1150 500", "touch 100 500", "seconds 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("accellera"));
		Assert.Equal(-0.3f, PlayerPrefs.GetFloat("direzione"), 2);
		Do("seconds 0.8");
		Assert.True(Car.transform.position.z > -18);
		Assert.True(Yaw(Car) < -3);
		float yaw = Yaw(Car);
		Do("release", "touch 1150 500", "touch 300 500", "seconds 0.2");
		Assert.Equal(0.35f, PlayerPrefs.GetFloat("direzione"), 2);
		Do("seconds 0.3");
		Assert.True(Yaw(Car) > yaw + 3);
		Do("release", "touch 950 500", "frames 1");
		Assert.Equal(-1, PlayerPrefs.GetInt("accellera"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("direzione"));
		Do("release", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("accellera"));
	}

	[Fact]
	public void SlidePadsSteerByFingerPosition()
	{
		foreach (int controls in new[] { 2, 3 })
		{
			// Both slide schemes map a touch at 315 to direzione 0.75 and one at 105 to -0.75. At
			// that setting the car's steer reads 0.5.
			Race(1, ("controlli", controls), ("sensitivity", 1f));
			Do("touch 1150 500", "touch 315 500", "seconds 0.5");
			Assert.Equal(0.75f, PlayerPrefs.GetFloat("direzione"), 3);
			Assert.Equal(0.5f, Car.steer, 3);
			Assert.True(Yaw(Car) > 3);
			Do("release", "touch 105 500", "frames 1");
			Assert.Equal(-0.75f, PlayerPrefs.GetFloat("direzione"), 3);
		}
	}

	[Fact]
	public void WinningStopsTheOdometerAndThePads()
	{
		Race(1, ("controlli", 1));
		var car = Car;
		var finish = Find<JFinish>("finish");
		finish.maxround = 1;
		Do("touch 1150 500");
		float driven = 0;
		Vector3 last = car.transform.position;
		for (int i = 0; i < 2000 && !finish.finito; i++)
		{
			Do("frames 1");
			Vector3 step = car.transform.position - last;
			step.y = 0;
			// Only horizontal movement is summed. Steps of 5 or more are skipped, so a jump such
			// as the move back to the start is not counted as driving.
			if (step.magnitude < 5)
				driven += step.magnitude;
			last = car.transform.position;
		}
		Assert.True(finish.finito);
		Assert.False(finish.perso);
		Assert.InRange(car.TotalDistance, driven - 1, driven + 1);
		float total = car.TotalDistance;
		Do("seconds 0.5");
		// The car rolls on more than 2 units after the win, but the odometer holds, the pads are
		// disabled and new touches change neither pref. accellera keeps its last value, 1.
		Assert.True(car.transform.position.z - last.z > 2);
		Assert.Equal(total, car.TotalDistance);
		Assert.False(Pads.enabled);
		AssertNoFinger();
		Do("release", "touch 950 500", "touch 100 500", "seconds 0.5");
		AssertNoFinger();
		Assert.Equal(1, PlayerPrefs.GetInt("accellera"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("direzione"));
	}

	[Fact]
	public void RunningOutOfTimeStopsThePads()
	{
		Race(1, ("controlli", 1));
		var finish = Find<JFinish>("finish");
		Do("touch 300 500");
		for (int i = 0; i < 3000 && !finish.finito; i++)
			Do("frames 1");
		Assert.True(finish.perso);
		Do("frames 2");
		AssertNoFinger();
		// After time is up, direzione stays at 1 and accellera at 0 whatever is touched. The car
		// never left z = -20 because no throttle was held.
		Assert.Equal(1f, PlayerPrefs.GetFloat("direzione"));
		Do("release", "touch 100 500", "touch 1150 500", "seconds 0.5");
		AssertNoFinger();
		Assert.Equal(1f, PlayerPrefs.GetFloat("direzione"));
		Assert.Equal(0, PlayerPrefs.GetInt("accellera"));
		Assert.Equal(-20f, Car.transform.position.z, 1);
	}
}
