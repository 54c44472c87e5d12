/*
 * Plays track 1 and the circuit track 5 in basic mode. It checks the countdown, the time and cone
 * fields, finishing through FinishZone, grading by time and cones, the three failure reasons,
 * pausing, and lap counting by checkpoints. Command times count from the scene's start, after the
 * 0.1 s that StartTrack adds.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Game {
	static LevelController Level { get { return Player.Find("Player").GetComponent<LevelController>(); } }

	static void StartTrack(int id, params string[] commands) {
		Start("TrackID_" + id, "wait 0.1");
		Do(commands);
	}

	[Fact]
	public void CountdownThenTheFinishInTimeGivesStarsTimeAndAuthorOverlay() {
		StartTrack(1);
		// The 20 s limit is shown as 00:20:000 before the start. By 5.3 s the countdown is over
		// and the clock has run down to 18 seconds and some.
		Assert.Equal("00:20:000", Text("TimeField").text);
		Assert.Equal("6", Text("ConeCountField").text);
		Do("wait 1");
		Assert.True(Shown("counterDecals.texThree"));
		Do("wait 3.2");
		Assert.True(Shown("counterDecals.texGo"));
		Do("wait 1");
		Assert.Null(Player.Find("counterDecals.texGo"));
		Assert.StartsWith("00:18:", Text("TimeField").text);
		// The finish comes about a second after Go is removed, so the time starts with 00:01 and
		// earns three stars. The author overlay appears only some seconds later.
		Do("enter FinishZone", "wait 1.1");
		Assert.True(Shown("successMenu.Base") && Shown("successMenu.BasicStarActive3"));
		Assert.StartsWith("00:01:", Text("successMenu.currentSuccessTime").text);
		Assert.False(Shown("successMenu.AutorOverlay"));
		Do("wait 3");
		Assert.True(Shown("successMenu.AutorOverlay") && Shown("successMenu.AutorBeaten"));
		Assert.False(Player.Find("successMenu.BasicStarActive1").animation.isPlaying);
		Assert.Equal(3, PlayerPrefs.GetInt("TrackID_1_hasBasicState"));
		Assert.Equal(Level.successTime, PlayerPrefs.GetFloat("TrackID_1_playersBestTime"));
		Assert.Equal(Level.successTime, PlayerPrefs.GetFloat("TrackID_1_playersSuccessTime"));
		Do("tap successMenu.ButtonExit");
		Assert.Equal("SelectMenu", Scene);
	}

	/// <summary>
	/// On track 1, 9.9 s with no cones or 4.9 s with one cone gives grade 2, while 14 s, or 4.9 s
	/// with four cones, gives grade 1. Unlike the three-star run above, neither time key is
	/// written.
	/// </summary>
	[Theory]
	[InlineData(9.9, 0, 2)]
	[InlineData(4.9, 1, 2)]
	[InlineData(14, 0, 1)]
	[InlineData(4.9, 4, 1)]
	public void GradeFollowsTheMedalTimesAndCones(double seconds, int cones, int grade) {
		StartTrack(1, "set Player LevelController ConesHitted " + cones, "wait " + seconds, "enter FinishZone", "wait 1.1");
		Assert.Equal(grade, PlayerPrefs.GetInt("TrackID_1_hasBasicState"));
		Assert.Equal(grade, Shown("successMenu.BasicStarActive2") ? 2 : 1);
		Assert.False(Shown("successMenu.BasicStarActive3"));
		Assert.False(PlayerPrefs.HasKey("TrackID_1_playersBestTime") || PlayerPrefs.HasKey("TrackID_1_playersSuccessTime"));
	}

	[Fact]
	public void ALowerGradeOrASlowerTimeKeepsWhatWasSaved() {
		PlayerPrefs.SetInt("TrackID_1_hasBasicState", 3);
		PlayerPrefs.SetFloat("TrackID_1_playersBestTime", 0.5f);
		PlayerPrefs.SetFloat("TrackID_1_playersSuccessTime", 0.5f);
		// With three stars and 0.5 s saved, a 4.9 s finish leaves both times unchanged, and a 9.9
		// s finish, which grades 2 above, leaves the 3.
		StartTrack(1, "wait 4.9", "enter FinishZone", "wait 0.1");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("TrackID_1_playersBestTime"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("TrackID_1_playersSuccessTime"));
		StartTrack(1, "wait 9.9", "enter FinishZone", "wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("TrackID_1_hasBasicState"));
	}

	[Theory]
	[InlineData("set Player LevelController ConesHitted 6", "You hit too many cones.")]
	[InlineData("wait 20", "Time is up.")]
	[InlineData("set Car Transform localPosition 0,-20,0", "You fell down.")]
	public void FailingShowsItsReasonThenRestartOrExit(string fault, string reason) {
		// Each fault comes at 4.1 s, after the countdown. Waiting 20 s more uses up the 20 s
		// limit, and a y of -20 counts as falling.
		StartTrack(1, "wait 4", fault, "wait 1.2");
		Assert.True(Shown("failedMenu.Base"));
		Assert.Equal(reason, Text("failedMenu.TextFieldReason").text);
		Assert.False(Shown("SteerLeft"));
		Assert.False(PlayerPrefs.HasKey("TrackID_1_hasBasicState"));
		Do("tap failedMenu.ButtonRestart", "wait 0.1");
		Assert.Equal("TrackID_1", Scene);
		Assert.False(Shown("failedMenu.Base"));
		Do("wait 4", fault, "wait 1.2", "tap failedMenu.ButtonExit");
		Assert.Equal("SelectMenu", Scene);
	}

	[Fact]
	public void PauseStopsGameTimeAndSoundUntilResumeOrExit() {
		StartTrack(1, "wait 5", "tap CallPauseDialog.texture");
		Assert.True(Shown("pauseMenu.Base") && Shown("pauseMenu.ButtonResume"));
		// While paused, the time scale and listener volume are 0, and two seconds of waiting
		// change neither Time.time nor the clock. Exiting must set the time scale back to 1 for
		// the next scene.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		float paused = Time.time;
		string left = Text("TimeField").text;
		Do("wait 2");
		Assert.Equal(paused, Time.time);
		Assert.Equal(left, Text("TimeField").text);
		Do("tap pauseMenu.ButtonResume", "wait 1");
		Assert.False(Shown("pauseMenu.Base"));
		Assert.Equal(1, AudioListener.volume);
		Assert.NotEqual(left, Text("TimeField").text);
		Do("tap CallPauseDialog.texture", "tap pauseMenu.ButtonExit");
		Assert.Equal("SelectMenu", Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CircuitCountsLapsByTheCheckpointsInTurn() {
		// The first exit of CheckpointFinish counts, and a second one in a row does not. B
		// followed by Finish, skipping A, leaves lap 0. A, B, Finish then completes lap 1, shown
		// as "2 2". A, B and a final Finish complete the second lap and succeed.
		StartTrack(5, "wait 4.5", "exit CheckpointFinish", "exit CheckpointFinish", "wait 0.1");
		Assert.Equal(1, Level.checkpointCount);
		Assert.Equal("1 2", Text("circuit.LapCountText").text);
		Do("exit CheckpointB", "wait 0.1", "exit CheckpointFinish", "wait 0.1");
		Assert.Equal(0, Level.lap);
		foreach (string checkpoint in new[] { "A", "B", "Finish", "A", "B" }) Do("exit Checkpoint" + checkpoint, "wait 0.1");
		Assert.Equal("2 2", Text("circuit.LapCountText").text);
		Assert.False(Level.success);
		Do("exit CheckpointFinish", "wait 0.1");
		Assert.True(Level.success);
		Assert.Equal(3, PlayerPrefs.GetInt("TrackID_5_hasBasicState"));
	}
}
