/*
 * Checks the main menu: choosing a car with the arrows clicked at 1069 and 1165 on row 360,
 * cycling track, time of day and fog, signing in, opening the garage panel, and starting or
 * quitting. Choices are read back from PlayerPrefs and from drawn labels.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void ChoosingACarLeavesOnlyItActive()
	{
		Start();
		// Two clicks on the right arrow go from car 0 to car 2, and only car 2 stays active.
		Do("click 1165 360", "click 1165 360");
		Assert.Equal(2, PlayerPrefs.GetInt("macchina"));
		for (int i = 0; i < 5; i++)
			Assert.Equal(i == 2, Object("car " + i).activeSelf);
		// the choice stops at the first and the last car
		Do("click 1069 360", "click 1069 360", "click 1069 360");
		Assert.Equal(0, PlayerPrefs.GetInt("macchina"));
		Assert.True(Object("car 0").activeSelf);
		for (int i = 0; i < 6; i++)
			Do("click 1165 360");
		Assert.Equal(4, PlayerPrefs.GetInt("macchina"));
		Assert.True(Object("car 4").activeSelf);
	}

	[Fact]
	public void TrackTimeFogAndSignInAreSaved()
	{
		Start(("mappa", 8), ("orario", 3), ("nebbia", 1));
		// The track index stops at 9, shown as track 10, and at 0. The car pref stays untouched.
		Do("press >", "press >");
		Assert.Equal(9, PlayerPrefs.GetInt("mappa"));
		Assert.True(Shows("track 10"));
		for (int i = 0; i < 10; i++)
			Do("press <");
		Assert.Equal(0, PlayerPrefs.GetInt("mappa"));
		Assert.True(Shows("track 1"));
		Assert.Equal(0, PlayerPrefs.GetInt("macchina"));

		// A button names the current setting, and a press moves to the next one, wrapping past the
		// last: night (3) goes to morning (0) and then day (1), and fog medium (1) goes to high
		// (2) and then low (0).
		Do("press time: night");
		Assert.Equal(0, PlayerPrefs.GetInt("orario"));
		Do("press time: morning");
		Assert.Equal(1, PlayerPrefs.GetInt("orario"));
		Assert.True(Shows("time: day"));

		Do("press fog: medium");
		Assert.Equal(2, PlayerPrefs.GetInt("nebbia"));
		Do("press fog: high");
		Assert.Equal(0, PlayerPrefs.GetInt("nebbia"));
		Assert.True(Shows("fog: low"));

		Do("press sign in");
		Assert.Equal(1, PlayerPrefs.GetInt("loggato"));
	}

	[Fact]
	public void GarageSlidesInTheChosenCarsPanelAndBackClosesIt()
	{
		Start(("macchina", 2), ("macchina_sbloccato", 4));
		// The chosen car's panel only shows after the garage slides in over 20 frames. back takes
		// 30 frames to close it and bring back the race button.
		Assert.False(Shows("acceleration: 4.25"));
		Do("press garage", "frames 20");
		Assert.True(Shows("acceleration: 4.25"));
		Assert.True(Shows("back"));
		Assert.False(Shows("race"));
		// another car in the garage: its panel replaces the other
		Do("press >", "frames 20");
		Assert.True(Shows("steering: 4.5"));
		Assert.False(Shows("acceleration: 4.25"));
		Do("press back", "frames 30");
		Assert.False(Shows("steering: 4.5"));
		Assert.True(Shows("garage"));
		Assert.True(Shows("race"));
	}

	[Fact]
	public void RaceWithAnOwnedCarLoadsTheSplashThenTheTrack()
	{
		Start(("mappa", 3), ("macchina", 1), ("macchina_sbloccato", 1));
		Do("press race");
		// Level 1 is the splash. Track levels start at 2, so mappa 3 gives level 5 once 13 seconds
		// have passed.
		Assert.Equal(1, Application.loadedLevel);
		Do("seconds 13");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void QuitLoadsTheQuitScreen()
	{
		Start();
		Do("press quit");
		Assert.Equal("quitscreen", Application.loadedLevelName);
	}
}
