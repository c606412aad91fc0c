/*
 * Checks the race rules from start to finish: ports crossed in order, laps and the time they add,
 * the countdown and remaining-time clock, the wrong-way warning, records kept in PlayerPrefs and
 * reported to the leaderboard, the finish menu's payout and ad, and sharing a record. Tests place
 * the car directly with At to cross ports and the line, and read the finish menu's labels by their
 * height on the 720-pixel screen.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Play
{
	const string Board = "LEADERBOARD_ID_TRACK_1";

	[Fact]
	public void AFullRaceEndsOnTheFinishMenuWithThePayoutAddedOnceTheRecordAndOneAd()
	{
		Race(1, ("soldi", 1000), ("loggato", 1));
		Do("touch 1150 500", "seconds 75", "release");
		// The finish menu shows distance, seconds saved, money gained and the new total at heights
		// 0.41, 0.51, 0.61 and 0.74.
		int distance = Shown(0.41f), saved = Shown(0.51f), gained = Shown(0.61f);
		Assert.True(Shows("congratulations") && Shows("new record"));
		Assert.Equal(Mathf.RoundToInt(Car.TotalDistance / 1.5f), distance);
		Assert.True(saved > 0);
		// Distance is the odometer divided by 1.5 and rounded, and each saved second pays 75, so
		// 400 with 5 saved gives 775.
		Assert.Equal(distance + 75 * saved, gained);
		Assert.Equal(1000 + gained, Shown(0.74f));
		float record = PlayerPrefs.GetFloat("recordpista1");
		Assert.True(record > 0);
		Assert.Equal(Text(0.07f), Text(0.17f));
		// The leaderboard gets the record in thousandths, floored: 62.3456 is reported as 62345.
		Assert.Contains(Mathf.FloorToInt(record * 1000), Social.scores[Board].Select(s => (int)s));
		Do("seconds 3");
		// Three seconds on, the money pref holds the new total and exactly one interstitial has
		// been shown.
		Assert.Equal(1000 + gained, PlayerPrefs.GetInt("soldi"));
		Assert.Equal(1, Find<gestorepubblcita>("Analytics").mostrate);
		Assert.True(Shows("menu") && Shows("quit"));
		// Even after the saved seconds would have run out, the result stays a win.
		Do($"seconds {saved + 2}");
		Assert.True(Shows("congratulations") && !Find<JFinish>("finish").perso);
		Do("press reload");
		Assert.Equal("splash", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 13, 13)]
	[InlineData(2, 19, 17)]
	public void PortsCountOnlyInOrderAndLapsAddTheTrackBonusUntilMaxround(int track, int port, int lap)
	{
		Race(track);
		Find<JFinish>("finish").maxround = 2;
		var clock = Find<JShowDirection>("DirectionDisplay");
		// Skipping the port at 100 means the port at 200 is not passed and the line adds no time.
		At(0, 200, 0);
		Assert.False(Find<JPort>("port 2").passed);
		Assert.Equal(50, clock.valoretempo);
		Assert.True(Shows("lap  1 / 2"));
		At(100, 200, 300, 0);
		// One full lap adds the track's port and lap bonus: on track 1, 50 + 13 + 13 = 76.
		Assert.Equal(50 + port + lap, clock.valoretempo);
		Assert.True(Shows("lap  2 / 2"));
		At(100, 200, 300, 0);
		Do("seconds 3");
		Assert.True(Find<JFinish>("finish").finito);
		Assert.True(Shows("congratulations"));
	}

	[Theory]
	[InlineData(0.01f, 1)]
	[InlineData(100f, 0)]
	public void ARecordIsSavedOnlyWhenBetterAndReportedOnlyWhenSignedIn(float record, int signedIn)
	{
		Race(1, ("recordpista1", record), ("loggato", signedIn));
		int reports = Reports();
		OneLap();
		// A stored 0.01 cannot be beaten, while 100 is beaten. Either way no score is reported:
		// the better run is signed out, and the signed-in run is not better.
		bool better = record > 1;
		Assert.Equal(better, Shows("new record"));
		Assert.Equal(better, PlayerPrefs.GetFloat("recordpista1") != record);
		Assert.Equal(reports, Reports());
	}

	[Fact]
	public void SharingTheRecordLogsInPostsTheBestLapAndShowsRecordShared()
	{
		if (FB.IsLoggedIn) FB.Logout();
		Race();
		OneLap();
		Do("press login");
		Assert.True(FB.IsLoggedIn);
		var console = Console.Out;
		var posted = new StringWriter();
		// Console output is captured to read the posted photo and is restored even if the press
		// throws.
		Console.SetOut(posted);
		try { Do("press share"); }
		finally { Console.SetOut(console); }
		Assert.True(Shows("record shared"));
		Assert.Contains("POST me/photos, message: \"Try to beat this " + Text(0.07f) + "\\nin track 1 ", posted.ToString());
		Assert.Matches("image: [1-9][0-9]* bytes", posted.ToString());
	}

	[Fact]
	public void TheCountdownShowsThreeTwoOneThenTheArrowAndSecondsLeftUntilTimeIsUp()
	{
		Start();
		Engine.Load(2);
		var seen = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 230; i++)
		{
			Do("frames 1");
			// Collects each distinct label at the countdown height over 230 frames. Only 3, 2 and
			// 1 may appear, in that order.
			seen.AddRange(Engine.drawn.Where(d => d.visible && d.rect.y == 720 * 0.4f).Select(d => d.text).Except(seen));
		}
		Assert.Equal(new[] { "3", "2", "1" }, seen);
		Assert.Equal("45", Text(0.1f));
		Object("car").transform.rotation = Quaternion.Euler(0, 90, 0);
		Do("frames 1");
		// With the car yawed 90 degrees, the display's forward must be -x.
		Assert.Equal(new Vector3(-1, 0, 0), Object("DirectionDisplay").transform.forward);
		Do("seconds 44");
		// 45 seconds less 44 leaves 1, and four more seconds run out the clock.
		Assert.Equal("1", Text(0.1f));
		Do("seconds 4");
		Assert.True(Find<JFinish>("finish").perso);
		Assert.True(Shows("     time is up"));
	}

	[Fact]
	public void WrongWayShowsAfterTwoSecondsGoingAway()
	{
		Race();
		// Reversing away from the start, the warning needs two seconds, so 1.9 s shows none but
		// 2.1 s does.
		Do("axis Vertical -1", "seconds 1.9");
		Assert.False(Shows("wrong way"));
		Assert.True(Shows("r"));
		Do("seconds 0.2");
		Assert.True(Shows("wrong way"));
	}

	/// <summary>Sets the car down at each z in turn, one frame each: a crossing of whatever is there.</summary>
	static void At(params float[] z)
	{
		foreach (var p in z)
		{
			Object("car").transform.position = new Vector3(0, 1 - 9.81f / 64, p);
			Do("frames 1");
		}
	}

	/// <summary>A one-lap race: start, the ports in order, the line, then the finish menu slides in.</summary>
	static void OneLap()
	{
		Find<JFinish>("finish").maxround = 1;
		At(0, 100, 200, 300, 0);
		Do("seconds 3");
	}

	/// <summary>
	/// Zero if no score has been reported for the board.
	/// </summary>
	static int Reports() { return Social.scores.ContainsKey(Board) ? Social.scores[Board].Count : 0; }

	/// <summary>The text of the label drawn at this height (a share of the screen).</summary>
	static string Text(float y) { return Engine.drawn.Single(d => d.visible && d.kind == "Label" && Math.Abs(d.rect.y - 720 * y) < 1).text; }

	/// <summary>
	/// Throws if the label at that height is not a whole number.
	/// </summary>
	static int Shown(float y) { return int.Parse(Text(y)); }
}
