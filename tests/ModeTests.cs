/*
 * Loads tracks in junk, overrun or basic mode by writing the StartAsJunkmode and
 * StartAsInversemode keys first. It then changes the running scene with set, break and enter
 * commands and reads LevelController, HUD texts and saved keys. Checks cover what junk mode sets
 * per track, what basic mode removes, both junk failures, the overrun counter and grade, the
 * refusal of both modes at once, and saving a mode's best time.
 */
using UnityEngine;
using Xunit;

public class ModeTests : Game {
	/// <summary>
	/// Found anew on each use, so after another Start it reads the Player of the scene now loaded.
	/// </summary>
	static LevelController Level { get { return Player.Find("Player").GetComponent<LevelController>(); } }

	static void StartMode(int id, bool junk, bool overrun, params string[] commands) {
		PlayerPrefs.SetInt("StartAsJunkmode", junk ? 1 : 0);
		PlayerPrefs.SetInt("StartAsInversemode", overrun ? 1 : 0);
		Start("TrackID_" + id, "wait 0.1");
		Do(commands);
	}

	/// <summary>
	/// Tracks 1, 5 and 14 give three break values, each used for both force and torque, while the
	/// car settings checked below are the same in all three rows.
	/// </summary>
	[Theory]
	[InlineData(1, 2500)]
	[InlineData(5, 5500)]
	[InlineData(14, 7500)]
	public void JunkModeSetsTheLinkAndTheCarForTheTrackType(int id, float force) {
		StartMode(id, true, false);
		HingeJoint link = Player.Find("JunkLink").hingeJoint;
		Assert.Equal(force, link.breakForce);
		Assert.Equal(force, link.breakTorque);
		GameObject car = Player.Find("Car");
		Assert.Equal(0.5f, car.GetComponent<MobileCarController>().steerTime);
		Assert.False(car.GetComponent<AxisCarController>().TCS);
		Assert.Equal(1.5f, car.GetComponent<CarDynamics>().inertiaFactor);
		Assert.Equal(0.3f, car.GetComponent<Arcader>().gripHelperStrength);
	}

	[Fact]
	public void BasicModeRemovesTheJunk() {
		// Breaking the link fails junk mode, but here it must leave the basic run unfailed,
		// because the link and JunkModeController have been removed.
		StartMode(1, false, false, "break JunkLink", "wait 5");
		Assert.Null(Player.Find("JunkLink"));
		Assert.Null(Player.Find("Player").GetComponent<JunkModeController>());
		Assert.False(Level.failed);
	}

	[Fact]
	public void JunkModeFailsWhenTheCarLiesOverturned() {
		StartMode(1, true, false, "set WheelFL Wheel onGroundDown false", "set WheelFR Wheel onGroundDown false",
			"set WheelRL Wheel onGroundDown false", "set WheelRR Wheel onGroundDown false", "wait 3");
		// The run has not failed 3 s after all four wheels leave the ground, but has failed 2.3 s
		// later, so lying overturned is tolerated for more than 3 s.
		Assert.False(Level.failed);
		Do("wait 2.3");
		Assert.Equal("Your car has turned over.", Text("failedMenu.TextFieldReason").text);
	}

	[Fact]
	public void JunkModeFailsWhenTheJunkIsLost() {
		StartMode(1, true, false, "break JunkLink", "wait 5.3");
		Assert.Equal("You have lost the junk.", Text("failedMenu.TextFieldReason").text);
	}

	[Fact]
	public void OverrunCounterGradeAndSavedState() {
		StartMode(1, false, true, "set Player LevelController OverrunTotal 5", "set Player LevelController Overrun 3", "wait 0.1");
		// The counter shows the overrun count and then the total, so 3 of 5 gives "3 5". Finishing
		// with that saves grade 2 under the inverse key and leaves the basic key unset.
		Assert.Equal("3 5", Text("OverrunOutput[0]").text);
		Do("wait 5", "enter FinishZone", "wait 1.2");
		Assert.Equal(2, PlayerPrefs.GetInt("TrackID_1_hasInverseState"));
		Assert.True(Shown("successMenu.InverseStarActive2"));
		Assert.False(Shown("successMenu.InverseStarActive3") || Shown("successMenu.BasicStarActive1"));
		Assert.False(PlayerPrefs.HasKey("TrackID_1_hasBasicState"));
	}

	[Fact]
	public void OverrunWithNothingOverrunGivesNoGrade() {
		StartMode(1, false, true, "set Player LevelController OverrunTotal 5", "wait 5", "enter FinishZone", "wait 1.2");
		Assert.True(Level.success);
		Assert.False(PlayerPrefs.HasKey("TrackID_1_hasInverseState"));
		Assert.False(Shown("successMenu.InverseStarActive1"));
	}

	[Fact]
	public void BasicModeRemovesTheOverrunCounter() {
		StartMode(1, false, false);
		Assert.Null(Player.Find("OverrunOutput[0]"));
		Assert.Null(Player.Find("OverrunGroup"));
	}

	[Fact]
	public void JunkAndOverrunTogetherAreRefused() {
		StartMode(1, true, true);
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("StartAsJunkmode"));
		Assert.Equal(0, PlayerPrefs.GetInt("StartAsInversemode"));
	}

	[Theory]
	[InlineData(true, "Junk")]
	[InlineData(false, "Overrun")]
	public void AModeSuccessSavesItsMedalTimeWhenLower(bool junk, string mode) {
		string key = "TrackID_1_statisticsBest" + mode + "Gold";
		StartMode(1, junk, !junk, "set Player LevelController OverrunTotal 1", "set Player LevelController Overrun 1", "wait 5.9", "enter FinishZone", "wait 1.2");
		float first = PlayerPrefs.GetFloat(key);
		Assert.Equal(Level.successTime, first);
		// SaveStatistics is expected to be gone from Player after the finish; the implicit bool is
		// false for a missing or destroyed component.
		Assert.False(Player.Find("Player").GetComponent<SaveStatistics>());
		// A slower finish at about 6.4 s keeps the first time, and a faster one at about 5.1 s
		// replaces it.
		StartMode(1, junk, !junk, "set Player LevelController OverrunTotal 1", "set Player LevelController Overrun 1", "wait 6.3", "enter FinishZone", "wait 1.2");
		Assert.Equal(first, PlayerPrefs.GetFloat(key));
		StartMode(1, junk, !junk, "set Player LevelController OverrunTotal 1", "set Player LevelController Overrun 1", "wait 5", "enter FinishZone", "wait 1.2");
		Assert.True(PlayerPrefs.GetFloat(key) < first);
	}
}
