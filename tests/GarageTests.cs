/*
 * Checks the garage shop reached from the menu: paint colours and rims bought in order, upgrades
 * with rising prices and a cap of four, fitting bought levels up to seven in all, previews
 * reverting, buying cars before racing and the Facebook share unlock. Each test seeds PlayerPrefs
 * with money and unlock levels, opens the garage, presses its buttons and then reads the saved
 * prefs and drawn labels.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
	/// <summary>
	/// Twenty frames let the garage panel slide in before its controls are pressed.
	/// </summary>
	static void Garage() { Do("press garage", "frames 20"); }

	static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	[Fact]
	public void BuyingAColourPaintsTheCar()
	{
		Start(("soldi", 10000));
		Garage();
		Assert.True(Shows("steering: 3.5"));
		Assert.True(Shows("grip: 4"));
		Assert.False(Shows("cost: 7000"));
		Do("press previewcolori 1");
		Assert.True(Shows("cost: 7000"));
		Do("press buy");
		// 10000 - 7000 leaves 3000. The colour is unlocked at once but is only saved as the car's
		// colour when the garage closes.
		Assert.Equal(3000, Pref("soldi"));
		Assert.Equal(1, Pref("start_colore_sbloccato"));
		Do("press back", "frames 30");
		Assert.Equal(1, Pref("start_colore"));
		Assert.Equal("colori 1", Find<start_car>("car 0").materiale.mainTexture.name);
	}

	[Fact]
	public void UpgradesCostMoreEachLevelStopAtFourAndNeedTheMoney()
	{
		Start(("soldi", 40000), ("macchina", 3), ("macchina_sbloccato", 3), ("agil_motore_sbloccato", 3));
		Garage();
		Do("press buy (36000)");
		Assert.Equal(4000, Pref("soldi"));
		Assert.Equal(4, Pref("agil_motore_sbloccato"));
		// At level four no further buy button for that part is drawn.
		Assert.DoesNotContain(Engine.drawn, d => d.text.StartsWith("buy (4"));
		Assert.False(Shows("not enough money"));
		// With 4000 left, the 10000 purchase is refused: money and level stay, and the message
		// clears within two seconds.
		Do("press buy (10000)");
		Assert.Equal(4000, Pref("soldi"));
		Assert.Equal(0, Pref("agil_sterzo_sbloccato"));
		Assert.True(Shows("not enough money"));
		Do("seconds 2");
		Assert.False(Shows("not enough money"));
	}

	[Fact]
	public void ColoursAndRimsUnlockOnlyInOrder()
	{
		Start(("soldi", 20000), ("macchina", 4), ("macchina_sbloccato", 4), ("speed_colore_sbloccato", 1));
		Garage();
		Do("press previewcolori 3", "press previewcerchioni 2");
		Assert.False(Shows("cost: 7000"));
		Assert.False(Shows("cost: 10000"));
		Assert.False(Shows("buy"));
		Do("press previewcolori 2", "press previewcerchioni 1");
		Assert.True(Shows("cost: 7000"));
		Assert.True(Shows("cost: 10000"));
		// With both previews in reach, the first buy takes the rim at 10000 and the second takes
		// the colour at 7000.
		Do("press buy");
		Assert.Equal(10000, Pref("soldi"));
		Assert.Equal(1, Pref("speed_cerchione_sbloccato"));
		Do("press buy");
		Assert.Equal(3000, Pref("soldi"));
		Assert.Equal(2, Pref("speed_colore_sbloccato"));
	}

	[Fact]
	public void LevelsAreFittedUpToTheBoughtLevelAndSevenInAll()
	{
		Start(("macchina", 2), ("macchina_sbloccato", 2), ("accel_motore", 1), ("accel_motore_sbloccato", 1),
			("accel_susp", 4), ("accel_susp_sbloccato", 4), ("accel_sterzo", 1), ("accel_sterzo_sbloccato", 4));
		Garage();
		Do("click 271 438");
		Assert.Equal(1, Pref("accel_motore"));
		Do("press +");
		Assert.Equal(2, Pref("accel_sterzo"));
		// Engine 1, suspension 4 and steering 2 make seven, so + disappears and a further click
		// leaves steering at 2.
		Assert.True(Shows("installed  7 / 7"));
		Assert.False(Shows("+"));
		Do("click 271 597");
		Assert.Equal(2, Pref("accel_sterzo"));
		// After these clicks the engine is at 0, which frees a slot, so + shows again.
		Do("click 28 438", "click 28 438");
		Assert.Equal(0, Pref("accel_motore"));
		Assert.True(Shows("+"));
	}

	[Fact]
	public void ALockedPreviewRevertsWhenTheGarageCloses()
	{
		Start(("macchina", 1), ("macchina_sbloccato", 1), ("FB_colore", 1), ("FB_colore_sbloccato", 1), ("FB_cerchione_sbloccato", 2));
		Garage();
		Do("press previewcolori 4", "press previewcerchioni 2");
		var car = Find<FB_car>("car 1");
		Assert.Equal("colori 4", car.materiale.mainTexture.name);
		Do("press back", "frames 30");
		Assert.Equal(1, Pref("FB_colore"));
		// Colour 4 was only previewed, so the saved colour stays 1, while rim 2 was already
		// unlocked and is kept.
		Assert.Equal("colori 1", car.materiale.mainTexture.name);
		Assert.Equal(2, Pref("FB_cerchione"));
		Assert.Equal("coloricerchioni 2", car.materialecerchioni.mainTexture.name);
	}

	[Fact]
	public void ALockedCarCantRaceUntilBought()
	{
		Start(("soldi", 415000), ("macchina", 1));
		Do("press race");
		Assert.Equal(0, Application.loadedLevel);
		Garage();
		// The prices add up to 415000, exactly the starting money. > moves to the next car, which
		// then needs buying.
		foreach (var (car, price) in new[] { (1, 70000), (2, 95000), (3, 110000), (4, 140000) })
		{
			if (car > 1)
				Do("press >", "frames 20");
			Do("press buy (" + price + ")");
			Assert.Equal(car, Pref("macchina_sbloccato"));
		}
		Assert.Equal(0, Pref("soldi"));
		Do("press back", "press race");
		// Level 1 is the splash, so the race now starts, where before buying it stayed on level 0.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SharingOnFacebookUnlocksCarOne()
	{
		Start(("macchina", 1));
		FB.Logout();
		Garage();
		Do("press facebook login", "press facebook share");
		Assert.Equal(1, Pref("macchina_sbloccato"));
		Assert.Equal(0, Pref("soldi"));
		Assert.True(Shows("colors"));
	}
}
