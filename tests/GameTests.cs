// One test a job of the game's scripts, run on the example's menu scene as its host runs it. The engine's state is
// static, so the tests share one class and run one at a time, each from cleared prefs.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// This reads Host.menu on each use because every Host.Open or scene load replaces or nulls it,
	/// so a kept reference would point at a scene that is gone.
	/// </summary>
	CarSelection menu { get { return Host.menu; } }

	public GameTests() {
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// GameObject.Find only returns active objects, and LayOutMenu places careerBtn and championBtn
	/// under selectmodePanel, which it deactivates. OpenModeSelectftn therefore has to run first,
	/// or the mode click gets a null selection.
	/// </summary>
	static void ChooseMode(string mode) {
		Host.Command("OpenModeSelectftn");
		Host.Command("ModeSelectionfunx " + mode + "Btn");
	}

	[Fact]
	public void MenuOpensWithCashMusicAndCar1() {
		PlayerPrefs.SetInt("cashEarned", 1234);
		PlayerPrefs.SetInt("AdCount", 4);
		// LoadLevel(1) starts at progress 0.9, so Open's one frame finishes the load, lays out the
		// menu and runs Awake, Start and Update once before these asserts.
		Host.Open();
		Assert.Equal("$1234", menu.cash.text);
		Assert.Equal(4, PlayerPrefs.GetInt("AdCount"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.True(Camera.main.audio.isPlaying);
		Assert.True(menu.blueJeep.activeSelf);
		Assert.False(menu.redJeep.activeSelf);
		Assert.Equal(1, menu.carNum);

		// A second Open clears the object list and the started set, so Awake and Start run again
		// on a new scene, this time with prefs that have no AdCount and music off.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("MusicOn", "False");
		Host.Open();
		Assert.Equal(1, PlayerPrefs.GetInt("AdCount"));
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.False(Camera.main.audio.isPlaying);
	}

	[Fact]
	public void BrowsingShowsOneCarItsPriceAndRestartsItsPath() {
		PlayerPrefs.SetString("car3purchased", "True");
		Host.Open();
		// SoundOn is not stored yet, so the test expects the chosen car's path sound to stay off.
		Host.Command("MoveCar2");
		Assert.False(menu.redJeep.transform.parent.audio.isPlaying);

		PlayerPrefs.SetString("SoundOn", "True");
		GameObject[] jeeps = { menu.blueJeep, menu.redJeep, menu.greenJeep, menu.greyJeep };
		GameObject[] specs = { menu.car1specs, menu.car2specs, menu.car3specs, menu.car4specs };
		// These are indexed by car minus one. Car 1 shows an empty price and no price tag, and
		// cars 1 and 3 count as owned (car 3 through the pref above).
		string[] prices = { "", "$10000", "$50000", "$100000" };
		for (int car = 1; car <= 4; car++) {
			Host.Command("MoveCar" + car);
			for (int other = 1; other <= 4; other++) {
				Assert.Equal(other == car, jeeps[other - 1].activeSelf);
				Assert.Equal(other == car, specs[other - 1].activeSelf);
			}
			Assert.Equal(prices[car - 1], menu.carPrice.text);
			Assert.Equal(car != 1, menu.pricetag.activeSelf);
			bool owned = car == 1 || car == 3;
			Assert.Equal(!owned, menu.buyBtn.activeSelf);
			Assert.Equal(owned, menu.nextbtn.activeSelf);
			Assert.True(jeeps[car - 1].transform.parent.audio.isPlaying);
		}

		// Each jeep's parent is the Path object LayOutMenu made, carrying the hoMove and the
		// AudioSource. At 5 units a second and 0.1 s a frame, it moves at most 0.5 a frame.
		Transform path = menu.greyJeep.transform.parent;
		float start = path.position.z;
		Host.Command("frame 5");
		Assert.NotEqual(start, path.position.z);
		Host.Command("MoveCar4");
		Assert.Equal(start, path.position.z);
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhenTheCashCoversIt() {
		// Car 3 costs $50000 against 10000 here, so nothing is taken; GetString gives "" for the
		// key that was never set. Car 2 at $10000 then leaves exactly 0.
		PlayerPrefs.SetInt("cashEarned", 10000);
		Host.Open();
		Host.Command("MoveCar3");
		Host.Command("buy");
		Assert.Equal(10000, PlayerPrefs.GetInt("cashEarned"));
		Assert.Equal("", PlayerPrefs.GetString("car3purchased"));
		Assert.True(menu.insufficientCashPanel.activeSelf);
		Host.Command("CancelInsufficientPanel");
		Assert.False(menu.insufficientCashPanel.activeSelf);

		Host.Command("MoveCar2");
		Host.Command("buy");
		Assert.Equal(0, PlayerPrefs.GetInt("cashEarned"));
		Assert.Equal("$0", menu.cash.text);
		Assert.Equal("True", PlayerPrefs.GetString("car2purchased"));
		Assert.False(menu.buyBtn.activeSelf);
		Assert.True(menu.nextbtn.activeSelf);
	}

	[Fact]
	public void CashStoreOpensOverTheInsufficientCashPanelAndCloses() {
		// Prefs are empty, so cash reads as 0 and car 4's $100000 price always opens the
		// insufficient-cash panel.
		Host.Open();
		Host.Command("MoveCar4");
		Host.Command("buy");
		Host.Command("cashStoreFtn");
		Assert.True(menu.cashStorePanel.activeSelf);
		Assert.False(menu.insufficientCashPanel.activeSelf);
		Host.Command("closeCashStoreFtn");
		Assert.False(menu.cashStorePanel.activeSelf);
	}

	[Fact]
	public void ChoosingAModeStoresTheChosenCarsControlAndStats() {
		// Each row is the maxSpeed and carAcceleration expected for cars 1 to 4.
		int[,] stats = { { 30, 8 }, { 40, 10 }, { 60, 8 }, { 50, 10 } };
		for (int car = 1; car <= 4; car++) {
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetString("car" + car + "purchased", "True");
			Host.Open();
			Host.Command("MoveCar" + car);
			// Even cars take career and odd cars champion, so both flags are checked in both
			// states.
			ChooseMode(car % 2 == 0 ? "career" : "champion");
			Assert.Equal(car % 2 == 0 ? "True" : "False", PlayerPrefs.GetString("careerMode"));
			Assert.Equal(car % 2 == 0 ? "False" : "True", PlayerPrefs.GetString("championMode"));
			Assert.True(menu.envPanel.activeSelf);
			Assert.False(menu.selectmodePanel.activeSelf);
			for (int jeep = 1; jeep <= 4; jeep++)
				Assert.Equal(jeep == car ? "True" : "False", PlayerPrefs.GetString("jeep" + jeep + "Control"));
			Assert.Equal(stats[car - 1, 0], PlayerPrefs.GetInt("maxSpeed"));
			Assert.Equal(stats[car - 1, 1], PlayerPrefs.GetInt("carAcceleration"));
			Assert.Equal(stats[car - 1, 0].ToString(), menu.maxSpeed.text);
		}

		// Car 2 is not owned here. The test expects the track panel to open anyway, but no control
		// or stats to be stored.
		PlayerPrefs.DeleteAll();
		Host.Open();
		Host.Command("MoveCar2");
		ChooseMode("champion");
		Assert.True(menu.envPanel.activeSelf);
		Assert.False(PlayerPrefs.HasKey("jeep2Control"));
		Assert.False(PlayerPrefs.HasKey("maxSpeed"));
	}

	[Fact]
	public void ChoosingATrackHighlightsItsButtonOnly() {
		Host.Open();
		ChooseMode("champion");
		GameObject[] buttons = { menu.track1btn, menu.track2btn, menu.track3btn };
		foreach (GameObject clicked in buttons) {
			// Wire names each button after its field, and envPanel is active after ChooseMode, so
			// Find locates it. Its only child is the "image" object LayOutMenu added, the one
			// GetChild(0) reads.
			Host.Command("Trackftn " + clicked.name);
			foreach (GameObject button in buttons)
				Assert.Same(button == clicked ? menu.yellowHighlight : menu.white, button.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite);
		}
	}

	[Fact]
	public void CareerLevelsOpenOneAfterTheOther() {
		// With level 1 cleared, level 2 is open and level 3 locked. Choosing level 3 shows the
		// disabled start button and leaves Mission at 2.
		PlayerPrefs.SetString("Level1Clear", "True");
		Host.Open();
		ChooseMode("career");
		Host.Command("gotoLevelSelection");
		Assert.True(menu.levelPanel.activeSelf);
		Assert.False(menu.envPanel.activeSelf);
		Assert.False(menu.level2Poitner.activeSelf);
		Assert.True(menu.level3Poitner.activeSelf);

		Host.Command("Level2");
		Assert.True(menu.startBtn.activeSelf);
		Assert.False(menu.disableStartbtn.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
		Host.Command("Level3");
		Assert.False(menu.startBtn.activeSelf);
		Assert.True(menu.disableStartbtn.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
		Host.Command("Level1");
		Assert.True(menu.startBtn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Mission"));

		// One frame's Update must pick up the new pref. loadedLevel stays 1, the menu.
		PlayerPrefs.SetString("Level2Clear", "True");
		Host.Command("frame 1");
		Assert.False(menu.level3Poitner.activeSelf);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void StartingARaceShowsAnAdAndLoadsTrack1Once() {
		Host.Open();
		ChooseMode("champion");
		Host.Command("gotoLevelSelection");
		Assert.Equal(1, PlayerPrefs.GetInt("CallUnity"));
		Assert.Equal(2, PlayerPrefs.GetInt("AdCount"));
		Assert.True(menu.progress_bar.activeSelf);
		Assert.Equal("10%", menu.progress.text);
		// Host.Command runs one frame after the click, and AdvanceLoading adds a tenth a frame:
		// 1/10f is 0.1f exactly, shown as "10%".
		Assert.Equal(0.1f, menu.progressbar.fillAmount);

		// AdsManager prints to Console, so output is captured here. The finally restores the real
		// writer even if the command throws.
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			Host.Command("gotoLevelSelection");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("AdsManager", printed.ToString());
		Assert.Equal(3, PlayerPrefs.GetInt("AdCount"));
		// "20%" rather than "10%" shows the second click did not start a fresh load.
		Assert.Equal("20%", menu.progress.text);

		Host.Command("Escape");
		Assert.True(menu.envPanel.activeSelf);
		Assert.Equal("30%", menu.progress.text);
		// Counting frames: 3 done, plus 6, reaches the 0.9 cap. The next frame swaps in Track1,
		// and LayOut nulls Host.menu.
		Host.Command("frame 6");
		Assert.Equal("90%", menu.progress.text);
		Host.Command("frame 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Null(Host.menu);
	}

	[Fact]
	public void BackClosesOverlaysThenStepsBackToTheLevelBelow() {
		Host.Open();
		Host.Command("MoveCar4");
		Host.Command("buy");
		Host.Command("cashStoreFtn");
		// This second buy is clicked with the cash store open. The first Escape is then expected
		// to close only the store.
		Host.Command("buy");
		Host.Command("Escape");
		Assert.False(menu.cashStorePanel.activeSelf);
		Assert.True(menu.insufficientCashPanel.activeSelf);
		Host.Command("Escape");
		Assert.False(menu.insufficientCashPanel.activeSelf);

		ChooseMode("career");
		Host.Command("gotoLevelSelection");
		Host.Command("Escape");
		Assert.False(menu.levelPanel.activeSelf);
		Assert.True(menu.envPanel.activeSelf);
		Host.Command("Escape");
		Assert.False(menu.envPanel.activeSelf);
		Assert.True(menu.selectmodePanel.activeSelf);
		Host.Command("Escape");
		Assert.False(menu.selectmodePanel.activeSelf);
		Assert.True(menu.carSelectionPanel.activeSelf);
		Assert.True(menu.blueJeep.activeSelf);
		Assert.Equal(1, menu.carNum);

		// Escape on the car screen asks for level 0, the splash. LoadLevel's progress of 0.9 means
		// the following frame finishes the load, and the implicit bool turns the found object into
		// true.
		Host.Command("Escape");
		Host.Command("frame 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(GameObject.Find("splash"));
	}

	[Fact]
	public void ButtonClickPlaysOnlyWithSoundOn() {
		Host.Open();
		Host.Command("ButtonClickfunx");
		// menu.audio is the AudioSource on the CarSelection object; its one-shot clip stays null
		// until a sound is played.
		Assert.Null(menu.audio.oneShotClip);
		PlayerPrefs.SetString("SoundOn", "True");
		Host.Command("ButtonClickfunx");
		Assert.Same(menu.buttonClick, menu.audio.oneShotClip);
		Assert.Equal(0.3f, menu.audio.oneShotVolume);
	}

	[Fact]
	public void WheelsTurnAboutXEachFrame() {
		Host.Open();
		Rotatewheels wheels = menu.blueJeep.GetComponent<Rotatewheels>();
		foreach (GameObject wheel in new[] { wheels.WheeLF, wheels.WheelFR, wheels.WheelRL, wheels.WheelRR }) {
			float before = wheel.transform.eulerAngles.x;
			Host.Command("frame 1");
			// The expected turn is 90 × 5 × 0.1 = 45 degrees a frame about x. Three decimal places
			// allow for float sums.
			Assert.Equal(before + 90 * 5 * Time.deltaTime, wheel.transform.eulerAngles.x, 3);
		}
	}

	[Fact]
	public void FlaresBrightenAsTheirCountdownRunsOut() {
		Host.Open();
		LensFlare right = menu.blueJeep.GetComponent<flares>().flarer.GetComponent<LensFlare>();
		LensFlare left = menu.blueJeep.GetComponent<flares>().flarel.GetComponent<LensFlare>();
		Assert.Equal(0.5f, right.brightness);
		Host.Command("frame 25");
		// From 0.5 at opening, 25 more frames give 0.55 and 30 more give 0.89. Both flares are
		// expected to move together.
		Assert.Equal(0.55f, right.brightness);
		Host.Command("frame 30");
		Assert.Equal(0.89f, right.brightness);
		Assert.Equal(0.89f, left.brightness);

		// After a long run, showing car 3 or car 4 is expected to put that jeep's flare back at
		// 0.5.
		for (int car = 3; car <= 4; car++) {
			Host.Command("frame 60");
			Host.Command("MoveCar" + car);
			GameObject jeep = car == 3 ? menu.greenJeep : menu.greyJeep;
			Assert.Equal(0.5f, jeep.GetComponent<flares>().flarer.GetComponent<LensFlare>().brightness);
		}
	}

	[Fact]
	public void RewardedVideoPaysOnce() {
		PlayerPrefs.SetInt("cashEarned", 100);
		PlayerPrefs.SetString("GetReward", "true");
		Host.Open();
		// The stored flag is the lowercase string "true". After a few frames 5000 is added to 100
		// and the flag becomes "false", which keeps the reward from being paid again.
		Host.Command("frame 3");
		Assert.Equal(5100, PlayerPrefs.GetInt("cashEarned"));
		Assert.Equal("false", PlayerPrefs.GetString("GetReward"));
	}

	[Fact]
	public void RampTakesThePlayerAndItsSidesInTheTrackScene() {
		Host.Open();
		ChooseMode("champion");
		Host.Command("gotoLevelSelection");
		// The click's frame gives 0.1. Eight more frames reach 0.9, the ninth loads Track1 and
		// runs Awake and Start, and the tenth runs Update.
		Host.Command("frame 10");
		GameObject ramp = GameObject.Find("ramp");
		rampPosition script = ramp.GetComponent<rampPosition>();
		BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
		Assert.Same(GameObject.FindWithTag("Player"), typeof(rampPosition).GetField("player", own).GetValue(script));
		// These fields are private, so they are read by reflection. The ramp sits at x = 2, so
		// 1.85 and 2.15 are expected.
		Assert.Equal(ramp.transform.position.x - 0.15f, (float)typeof(rampPosition).GetField("leftPos", own).GetValue(script));
		Assert.Equal(ramp.transform.position.x + 0.15f, (float)typeof(rampPosition).GetField("rightPos", own).GetValue(script));
	}
}
