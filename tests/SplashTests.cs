/*
 * Drives the game from the Splash scene with scripted commands, then checks which scene it
 * reaches, what is on screen and which player prefs were written, for a first start, a start after
 * help was seen, and a full run to a finished track.
 */
using UnityEngine;
using Xunit;

public class SplashTests : Game {
	[Fact]
	public void FirstStartGoesToHelpWithTheQuickQuestion() {
		Start("Splash", "wait 12");
		Assert.Equal("2_Help", Scene);
		Assert.Equal(-1, PlayerPrefs.GetInt("CallHelpState"));
		Assert.True(Shown("QuickNo.texture"));
	}

	[Fact]
	public void OnceHelpWasSeenGoesToMainMenuWithATip() {
		PlayerPrefs.SetInt("LoadHelpFirstStart", 1);
		// The 9.9 seconds here and the 0.2 below bracket the scene switch: the game is still on
		// Splash at 9.9 seconds and on MainMenu by 10.1.
		Start("Splash", "wait 9.9");
		Assert.Equal("Splash", Scene);
		Do("wait 0.2");
		Assert.Equal("MainMenu", Scene);
		Assert.Contains(Log, l => l.StartsWith("[loading] Tip:"));
	}

	[Fact]
	public void WalkFromTheSplashToAFinishedTrack() {
		Start("Splash", "wait 12", "tap QuickNo.texture", "tap StartButton.texture", "tap IterateUp.texture",
			"tap IterateDown.texture", "tap StartLevel.texture", "tap Continue.texture", "wait 5", "enter FinishZone", "wait 3");
		Assert.Equal("TrackID_1", Scene);
		Assert.True(Shown("successMenu.Base") && Shown("successMenu.BasicStarActive3"));
		// A three-star finish stores 3 under the track's basic-state key.
		Assert.Equal(3, PlayerPrefs.GetInt("TrackID_1_hasBasicState"));
	}
}
