// One test a job of the game's scripts, run on the example's menu scene as its host runs it. The engine's state is
// static, so the tests share one class and run one at a time, each from cleared prefs.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests {
	CarSelection menu { get { return Host.menu; } }

	public GameTests() {
		PlayerPrefs.DeleteAll();
	}

	static void ChooseMode(string mode) {
		Host.Command("OpenModeSelectftn");
		Host.Command("ModeSelectionfunx " + mode + "Btn");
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
		Assert.Equal(0.1f, menu.progressbar.fillAmount);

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
		Assert.Equal("20%", menu.progress.text);

		Host.Command("Escape");
		Assert.True(menu.envPanel.activeSelf);
		Assert.Equal("30%", menu.progress.text);
		Host.Command("frame 6");
		Assert.Equal("90%", menu.progress.text);
		Host.Command("frame 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Null(Host.menu);
	}
}
