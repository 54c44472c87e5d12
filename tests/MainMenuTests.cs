/*
 * Taps the main menu's buttons by object name and checks the scene each one loads and the keys it
 * saves. It also checks the credits and options dialogs, which hide the start button while open,
 * plus the menu music and the camera's entry move. Some tests call Start more than once, and
 * preferences are kept between those runs, so a key saved or set between them shapes the next run.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Game {
	[Fact]
	public void ButtonsLeadToSelectionHelpCreditsSupportAndQuit() {
		Start("MainMenu", "wait 0.1", "tap StartButton.texture");
		Assert.Equal("SelectMenu", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("comes_from"));

		Start("MainMenu", "wait 0.1", "tap HelpButton.texture");
		Assert.Equal("2_Help", Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("CallHelpState"));

		Start("MainMenu", "wait 0.1", "tap CreditsButton.texture");
		Assert.True(Shown("CreditsDialog.texture"));
		Assert.False(Shown("StartButton.texture"));
		Do("tap CreditsDialogQuit.texture");
		Assert.False(Shown("CreditsDialog.texture"));
		Assert.True(Shown("StartButton.texture"));

		Do("tap DonationButton.texture");
		Assert.Contains("[open] http://www.studio.example/support-us/", Log);
		// Run is expected to return false once a quit is asked for, both from this button and from
		// Escape below, where the log also gets the quit line.
		Assert.False(Player.Run("tap QuitButton.texture"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void EscapeEndsTheRun() {
		Start("MainMenu", "wait 0.1");
		Assert.False(Player.Run("key Escape"));
		Assert.Contains("[quit]", Log);
	}

	[Theory]
	[InlineData("soundFx", "settings_sound_effects")]
	[InlineData("soundMusicTrack", "settings_sound_music")]
	[InlineData("soundMusicMenu", "settings_sound_music_menu")]
	[InlineData("steerSize", "settings_steer_size")]
	[InlineData("steerTyp", "settings_steer_typ")]
	public void EachOptionTogglesIsSavedAndShowsItsMark(string option, string key) {
		Start("MainMenu", "wait 0.1", "tap OptionsButton.texture");
		// The key is read after the dialog opens, so the test holds for whatever value the game
		// starts from. If before is 0, the tap must save 1 and show the Active mark; if it is 1,
		// the reverse.
		int before = PlayerPrefs.GetInt(key);
		Assert.True(Shown("OptionsDialog.background"));
		Assert.False(Shown("StartButton.texture"));
		Assert.Equal(before == 1, Shown("OptionsDialog." + option + "Active"));
		Do("tap OptionsDialog." + option);
		Assert.Equal(1 - before, PlayerPrefs.GetInt(key));
		Assert.Equal(before != 1, Shown("OptionsDialog." + option + "Active"));
		Do("tap OptionsDialog.close");
		Assert.False(Shown("OptionsDialog.background") || Shown("OptionsDialog." + option + "Active"));
		Assert.True(Shown("StartButton.texture"));
	}

	[Fact]
	public void MenuMusicSettingPausesAndPlaysTheMusic() {
		// The source must be paused, not stopped. After a second more of play its time must exceed
		// the paused time (about 1 s) by more than 0.9 s, which a restart from zero would not
		// reach.
		Start("MainMenu", "wait 1", "tap OptionsButton.texture", "tap OptionsDialog.soundMusicMenu", "wait 1");
		AudioSource music = Player.Find("MusicNode").audio;
		float paused = music.time;
		Assert.False(music.isPlaying);
		Do("tap OptionsDialog.soundMusicMenu", "wait 1");
		Assert.True(music.isPlaying);
		Assert.True(music.time > paused + 0.9f);
	}

	[Fact]
	public void MusicPlaysInTheMenusAndGoesOnAcrossTheSceneChange() {
		Start("MainMenu", "wait 2");
		AudioSource music = Player.Find("MusicNode").audio;
		Assert.True(music.isPlaying);
		Assert.Equal(0.4f, music.volume);
		Do("tap StartButton.texture", "wait 0.1");
		music = Player.Find("MusicNode").audio;
		Assert.True(music.isPlaying);
		Assert.Equal(0.2f, music.volume);
		// About 2.1 s of play across both scenes shows that the track goes on from where the menu
		// left it, at half the menu volume.
		Assert.InRange(music.time, 2.0f, 2.2f);

		PlayerPrefs.SetInt("settings_sound_music_menu", 0);
		Start("SelectMenu", "wait 0.1");
		Assert.False(Player.Find("MusicNode").audio.isPlaying);
	}

	[Fact]
	public void CameraTravelsFromFromToToOnlyWhenComingFromSelection() {
		Start("MainMenu", "wait 0.1");
		Assert.Equal(new Vector3(0, 1, -10), Player.Find("Main Camera").transform.position);

		PlayerPrefs.SetInt("comes_from", 1);
		// The camera still sits at its starting point half a second in and reaches the menu
		// position by 2.5 s, passing between the two in the meantime.
		Start("MainMenu", "wait 0.5");
		Transform cam = Player.Find("Main Camera").transform;
		Assert.Equal(new Vector3(0, 5, -20), cam.position);
		Do("wait 1");
		Assert.InRange(cam.position.z, -19.9f, -10.1f);
		Do("wait 1");
		Assert.Equal(new Vector3(0, 1, -10), cam.position);
	}
}
