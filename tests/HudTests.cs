/*
 * Checks what the race scene shows and how its display follows prefs: the splash before a track,
 * pause and resume, cycling cameras and control schemes, time of day and fog, camera following,
 * dashboard needles and quitting. Tests read the active state of named cameras and pads, label
 * text from the last GUI pass and needle rotations.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : Play
{
	static readonly string[] cameras = { "Main Camera", "CameraFar", "CameraMuso", "CameraDavanti" };
	static readonly string[] pads = { "sx", "dx", "freno", "frenotilt", "slidepad", "slidejoy" };

	[Fact]
	public void TheSplashShowsImage1OnFirstLaunchAndLoadsTheChosenTrackAfterTenSeconds()
	{
		Start(("mappa", 3));
		// mappa 3 loads track 4. The splash lasts between 9.9 and 11.4 seconds.
		Do("press race");
		Assert.Equal("splash", Application.loadedLevelName);
		Assert.True(Shows("Image1"));
		Do("seconds 9.9");
		Assert.Equal("splash", Application.loadedLevelName);
		Do("seconds 1.5");
		Assert.Equal("track 4", Application.loadedLevelName);
	}

	[Fact]
	public void PauseFreezesTimeAfterAFifthOfASecondAndPlayResumesIt()
	{
		Race();
		// The held touch drives the car for two seconds. After pause, time only stops 0.2 s later,
		// and neither the remaining-time clock nor the race-time label may move while paused.
		Do("touch 1150 500", "seconds 2", "release", "press pause");
		Assert.Equal(1, Time.timeScale);
		Do("seconds 0.2");
		Assert.Equal(0, Time.timeScale);
		var clock = Find<JShowDirection>("DirectionDisplay");
		int left = clock.temporimasto;
		string raceTime = RaceTime();
		Do("seconds 3");
		Assert.Equal(left, clock.temporimasto);
		Assert.Equal(raceTime, RaceTime());
		Do("press play", "seconds 1.5");
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(raceTime, RaceTime());
		// About 1.5 running seconds after play take one second off the clock.
		Assert.Equal(left - 1, clock.temporimasto);
	}

	[Fact]
	public void CyclingCamerasAndControlsLeavesWhatStartSetsForTheNewPrefs()
	{
		Race(1, ("camera", 1));
		for (int i = 1; i <= 4; i++)
		{
			// Each round cycles the camera and, through the pause-menu click at 640,118, the
			// control scheme. From camera 1 the pref goes 2, 3, 0, 1, and controls go 1, 2, 3, 0.
			Do("press camera", "press pause", "frames 10", "click 640 118", "press play");
			Assert.Equal((1 + i) % 4, PlayerPrefs.GetInt("camera"));
			Assert.Equal(i % 4, PlayerPrefs.GetInt("controlli"));
			string cycled = Active();
			// Reloading the track must rebuild the same set of active cameras and pads from the
			// saved prefs.
			Engine.Load(2);
			Do("frames 1");
			Assert.Equal(Active(), cycled);
		}
	}

	[Fact]
	public void TheFirstCameraPressWithNoSavedPrefSavesTheCameraItShows()
	{
		Race();
		Do("press camera");
		Assert.True(Object("CameraMuso").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("camera"));
	}

	[Theory]
	[InlineData(3, 2, "night", 0.013f)]
	[InlineData(0, 0, "morning", 0.004f)]
	public void TimeOfDayAndFogPrefsSetTheLightSkyNightLightsAndFog(int orario, int nebbia, string sky, float fog)
	{
		Race(1, ("orario", orario), ("nebbia", nebbia));
		Assert.Equal("sky " + sky, RenderSettings.skybox.name);
		// Night brings the night sky, the night flare and the night lights. Fog density is checked
		// for each row's pair of prefs.
		Assert.Equal(sky == "night" ? "night flare" : "day flare", Find<Light>("Sun").flare.name);
		Assert.Equal(sky == "night", Object("luci notte").activeSelf);
		Assert.Equal(fog, RenderSettings.fogDensity);
		PlayerPrefs.SetInt("orario", 0);
		// Reloading with orario 0 must leave ambient light at the zero Color.
		Engine.Load(2);
		Assert.Equal(new Color(), RenderSettings.ambientLight);
	}

	[Fact]
	public void EachCameraFollowsItsTarget()
	{
		Race(1, ("camera", 0));
		Do("touch 1150 500", "tilt 0.3");
		var car = Object("car").transform;
		for (int i = 0; i < 4; i++)
		{
			Do("press camera", "seconds 1");
			var camera = cameras.Select(Object).Single(c => c.activeSelf).transform;
			// seguimacchina2d cameras keep a fixed (4, 6, -7) offset from the car. The others sit
			// on their target object and face along the car's heading.
			if (camera.GetComponent<seguimacchina2d>() != null)
				Assert.Equal(car.position + new Vector3(4, 6, -7), camera.position);
			else
			{
				Assert.Equal(Object(camera.name == "CameraMuso" ? "bersagliocameraMuso" : "bersagliocameraDavanti").transform.position, camera.position);
				Assert.Equal(car.forward, camera.forward);
			}
		}
	}

	[Fact]
	public void DashboardNeedlesFollowTheCar()
	{
		Race();
		Do("touch 1150 500", "seconds 6");
		var car = Car;
		Turned("speedometer", 0, car.CurrentSpeed * 1.2f + 35);
		Turned("rpm", 0, car.MotorRPM / 100 * 0.0372f);
		Turned("gear", car.CurrentGear * -36f, 0);
		Turned("drive", 51, 0);
		Turned("gear mode", 0, 0);
		int distance = (int)car.TotalDistance;
		// The remainder must be non-zero so the dial's fractional part is tested. At 1234 the
		// dial's x is -(2 + 0.34) * 36 = -84.24.
		Assert.NotEqual(0, distance % 100);
		Turned("dial 1", -(distance / 100 % 10 + distance % 100 / 100f) * 36, 0);
	}

	[Fact]
	public void QuittingFromThePauseMenuRestoresTimeLogsOutAndQuitsAfterPointEightSeconds()
	{
		Race();
		FB.Login("email");
		// Quitting while paused puts the time scale back to 1, signs out of Facebook and loads the
		// quit screen. The app quits between 0.7 and 0.9 seconds later.
		Do("press pause", "seconds 0.3", "press quit");
		Assert.Equal("quitscreen", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.False(FB.IsLoggedIn);
		Do("seconds 0.7");
		Assert.False(Engine.quit);
		Do("seconds 0.2");
		Assert.True(Engine.quit);
	}

	static string RaceTime() { return Engine.drawn.Single(d => d.visible && d.rect.x == 1280 * 0.85f).text; }

	static string Active() { return string.Join(",", cameras.Concat(pads).Where(n => Object(n).activeSelf)); }

	/// <summary>The needle's local rotation is Euler(x, y, 0), within about half a degree.</summary>
	static void Turned(string needle, float x, float y)
	{
		Quaternion is_ = Object(needle).transform.localRotation, want = Quaternion.Euler(x, y, 0);
		// Comparing where forward and up point avoids the ambiguity of Euler angles, since
		// different angle triples can give the same rotation. 0.01 apart is about 0.6 degrees.
		Assert.True((is_ * Vector3.forward - want * Vector3.forward).magnitude < 0.01f && (is_ * Vector3.up - want * Vector3.up).magnitude < 0.01f,
			needle + " is at " + is_.eulerAngles + ", not " + want.eulerAngles);
	}
}
