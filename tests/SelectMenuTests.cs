/*
 * Browses the track selection with the up and down buttons and checks the track data shown and the
 * condition caption that cycles through the open modes. It also checks which start buttons and
 * lock hints the saved grades open, the first-start help of each mode, the statistics fields and
 * the record button. After changing keys while the scene runs, tests tap down and then up to
 * return to the same track before checking.
 */
using UnityEngine;
using Xunit;

public class SelectMenuTests : Game {
	[Fact]
	public void UpAndDownBrowseTheTracksWithWrapAroundAndShowTheirData() {
		// Down from the first track wraps to track 27, and up wraps back to 01. Four more ups
		// reach track 05, a two-lap circuit whose basic grade 2 shows two basic stars.
		PlayerPrefs.SetInt("TrackID_5_hasBasicState", 2);
		Start("SelectMenu", "wait 0.1", "tap IterateDown.texture");
		Assert.Equal("27", Text("IterateText").text);
		Assert.Equal("Labyrinth", Text("propertyOut.OutTyp").text);
		Assert.Equal("Impossible", Text("propertyOut.OutDifficulty").text);
		Assert.Equal(new Color(0.7f, 0.2f, 0.9f, 1), Text("propertyOut.OutDifficulty").material.color);
		Assert.Equal("none", Text("propertyOut.OutRounds").text);
		Do("tap IterateUp.texture");
		Assert.Equal("01", Text("IterateText").text);
		Do("tap IterateUp.texture", "tap IterateUp.texture", "tap IterateUp.texture", "tap IterateUp.texture");
		Assert.Equal("05", Text("IterateText").text);
		Assert.Equal("Cycle", Text("propertyOut.OutTyp").text);
		Assert.Equal("2", Text("propertyOut.OutRounds").text);
		Assert.Equal("05:00:000", Text("propertyOut.OutTimeBronze").text);
		Assert.Equal("00:59:868", Text("propertyOut.OutAutorTime").text);
		Assert.Equal(new[] { "0", "5", "10" }, new[] { Text("propertyOut.OutConeGold").text, Text("propertyOut.OutConeSilver").text, Text("propertyOut.OutConeBronze").text });
		Assert.True(Shown("StarsBasic[0]") && Shown("StarsBasic[1]"));
		Assert.False(Shown("StarsBasic[2]") || Shown("StarsJunk[0]"));
	}

	[Fact]
	public void ConditionsCycleThroughTheOpenModes() {
		// With basic 3 and junk 1 on track 1, all three modes are open. The caption moves on every
		// 3 s through Basic, Junk and Overrun and back to Basic, each with its own medal times.
		PlayerPrefs.SetInt("TrackID_1_hasBasicState", 3);
		PlayerPrefs.SetInt("TrackID_1_hasJunkState", 1);
		Start("SelectMenu", "wait 0.1");
		Assert.Equal("Basic Conditions", Text("propertyOut.OutConditionCaption").text);
		Do("wait 3.1");
		Assert.Equal("Junk Conditions", Text("propertyOut.OutConditionCaption").text);
		Assert.Equal("00:05:780", Text("propertyOut.OutTimeGold").text);
		Do("wait 3");
		Assert.Equal("Overrun Conditions", Text("propertyOut.OutConditionCaption").text);
		Assert.Equal("00:09:000", Text("propertyOut.OutTimeBronze").text);
		Do("wait 3");
		Assert.Equal("Basic Conditions", Text("propertyOut.OutConditionCaption").text);
		Assert.Equal("00:20:000", Text("propertyOut.OutTimeBronze").text);
	}

	[Theory]
	[InlineData("tap BackButton.texture")]
	[InlineData("key Escape")]
	public void BackReturnsToMainMenuRememberingTheTrack(string back) {
		// The saved index is zero-based: one tap up selects track 02, saved as 1, and the next
		// selection scene opens on 02 again.
		Start("SelectMenu", "wait 0.1", "tap IterateUp.texture", back);
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("last_selected_level"));
		Assert.Equal(1, PlayerPrefs.GetInt("comes_from"));
		Start("SelectMenu", "wait 0.1");
		Assert.Equal("02", Text("IterateText").text);
	}

	[Fact]
	public void TracksAndModesOpenByTheMedalsBefore() {
		// Without keys, track 01 can start with junk locked, while track 02 cannot start. Basic
		// grade 1 on tracks 1 and 2 lets track 2 start, grade 2 there opens junk, and a junk grade
		// there opens overrun.
		Start("SelectMenu", "wait 0.1");
		Assert.True(Shown("StartLevel.texture"));
		Assert.True(Shown("lockGUI.DisabledJunk") && Shown("lockGUI.HintLockJunk"));
		Do("tap IterateUp.texture");
		Assert.False(Shown("StartLevel.texture"));
		Assert.True(Shown("lockGUI.DisabledStart"));
		Do("wait 1", "tap lockGUI.DisabledStart");
		Assert.True(Player.Find("lockGUI.HintLockStart").animation.isPlaying);

		PlayerPrefs.SetInt("TrackID_1_hasBasicState", 1);
		PlayerPrefs.SetInt("TrackID_2_hasBasicState", 1);
		Do("tap IterateDown.texture", "tap IterateUp.texture");
		Assert.True(Shown("StartLevel.texture"));
		Assert.False(Shown("StartJunkmode.texture"));
		PlayerPrefs.SetInt("TrackID_2_hasBasicState", 2);
		Do("tap IterateDown.texture", "tap IterateUp.texture");
		Assert.True(Shown("StartJunkmode.texture"));
		Assert.False(Shown("StartInversemode.texture"));
		Assert.True(Shown("lockGUI.DisabledInverse"));
		PlayerPrefs.SetInt("TrackID_2_hasJunkState", 1);
		Do("tap IterateDown.texture", "tap IterateUp.texture");
		Assert.True(Shown("StartInversemode.texture"));
		Assert.False(Shown("lockGUI.DisabledStart") || Shown("lockGUI.DisabledJunk") || Shown("lockGUI.DisabledInverse"));
	}

	[Theory]
	[InlineData("StartLevel.texture", 1, "basic")]
	[InlineData("StartJunkmode.texture", 2, "junk")]
	[InlineData("StartInversemode.texture", 3, "inverse")]
	public void FirstStartOfAModeShowsItsHelpThenLaterGoesStraightToTheTrack(string button, int state, string picture) {
		// The help shows once per mode. The first tap writes FirstStartState 1, 2 or 3 and shows
		// that mode's picture, and Continue loads the track. A second tap, with the keys kept from
		// the first run, goes straight to the track.
		PlayerPrefs.SetInt("TrackID_1_hasBasicState", 3);
		PlayerPrefs.SetInt("TrackID_1_hasJunkState", 1);
		Start("SelectMenu", "wait 0.1", "tap " + button);
		Assert.Equal("FirstStartHelp", Scene);
		Do("wait 0.1");
		Assert.Equal(state, PlayerPrefs.GetInt("FirstStartState"));
		foreach (string p in new[] { "basic", "junk", "inverse" }) Assert.Equal(p == picture, Shown(p));
		Do("tap Continue.texture");
		Assert.Equal("TrackID_1", Scene);
		Start("SelectMenu", "wait 0.1", "tap " + button);
		Assert.Equal("TrackID_1", Scene);
	}

	[Fact]
	public void FirstStartHelpWithoutItsKeysReturnsToSelection() {
		// Loaded without the keys that the selection writes, the help scene is expected to return
		// to the selection.
		Start("FirstStartHelp", "wait 0.1");
		Assert.Equal("SelectMenu", Scene);
	}

	[Fact]
	public void StatisticsShowTheSavedModeTimesOfTheSelectedTrack() {
		PlayerPrefs.SetFloat("TrackID_2_statisticsBestJunkGold", 75.25f);
		Start("SelectMenu", "wait 0.1");
		Assert.Equal("not available", Text("statisticsOut.JunkTimeGold").text);
		Do("tap IterateUp.texture");
		// 75.25 s is shown as 01:15:250, in minutes, seconds and milliseconds. A mode with no
		// saved time shows not available.
		Assert.Equal("01:15:250", Text("statisticsOut.JunkTimeGold").text);
		Assert.Equal("not available", Text("statisticsOut.OverrunTimeGold").text);
	}

	[Fact]
	public void RecordButtonSavesItsTimeUntilABestTimeExists() {
		Start("SelectMenu", "wait 0.1");
		Assert.True(Shown("cheatRecord.texture"));
		// The tap writes 5.675 s as track 1's best time, and once a best time exists, the button
		// is absent from the next selection scene.
		Do("tap cheatRecord.texture");
		Assert.Equal(5.675f, PlayerPrefs.GetFloat("TrackID_1_playersBestTime"));
		Start("SelectMenu", "wait 0.1");
		Assert.Null(Player.Find("cheatRecord.texture"));
	}
}
