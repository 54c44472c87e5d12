/*
 * Checks the chase camera, the speedometer and on-screen layout by running scenes through command
 * scripts. The HD case starts Player.dll as a separate process, feeds it commands on standard
 * input and searches its printed output.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class ViewTests : Game {
	/// <summary>
	/// The getter looks up Main Camera on every read, so each assertion sees the position after the
	/// latest command.
	/// </summary>
	static Vector3 Camera { get { return Player.Find("Main Camera").transform.position; } }

	[Fact]
	public void ChaseCameraFollowsTheCarWidensWithSpeedAndSwitchesView() {
		Start("TrackID_1", "wait 0.1", "set Car Transform localPosition 10,0,0", "wait 0.1");
		// The last argument, 3, is the decimal precision of the comparison.
		Assert.Equal(10, Camera.x, 3);
		Assert.Equal(-5, Camera.z, 3);
		Assert.Equal(60, Player.Find("Main Camera").camera.fov);
		Do("set Car Drivetrain velo 2", "wait 0.1");
		// Setting velo to 2 widens the field of view from 60 to 65.
		Assert.Equal(65, Player.Find("Main Camera").camera.fov);
		Do("key C");
		// Key C and switchButton both step through the views: z goes -5, -8, -11 and back to -5.
		Assert.Contains("CamMode:2/3", Log);
		Assert.Equal(-8, Camera.z, 3);
		Do("tap switchButton");
		Assert.Equal(-11, Camera.z, 3);
		Do("tap switchButton");
		Assert.Equal(-5, Camera.z, 3);
	}

	[Fact]
	public void JunkModeStartsWithTheThirdView() {
		PlayerPrefs.SetInt("StartAsJunkmode", 1);
		Start("TrackID_1", "wait 0.1");
		// With StartAsJunkmode set, the camera starts at z=-11, the third view.
		Assert.Equal(-11, Camera.z, 3);
	}

	[Fact]
	public void SpeedometerShowsKmhOrMph() {
		Start("TrackID_1", "set Car Drivetrain velo 20", "wait 0.1");
		Assert.Equal("72", Text("Speed").text);
		Start("TrackID_1", "set Speed DisplayCurrentKmH MphOrKmh Mph", "set Car Drivetrain velo -20", "wait 0.1");
		// Velo 20 shows 72, which is 20 × 3.6 km/h. In Mph mode, velo -20 shows 45: the sign is
		// dropped, and 20 becomes about 44.7 mph, shown as 45.
		Assert.Equal("45", Text("Speed").text);
	}

	[Fact]
	public void LayoutScriptsPlaceTheirElementsForTheScreen() {
		Start("MainMenu", "wait 0.1");
		Assert.Equal(new Rect(-32, 736, 64, 64), Tex("OptionsDialog.background").pixelInset);
		// At 1024 x 768 the tip is placed at 512,384, half of each screen dimension.
		Assert.Equal(new Vector2(512, 384), Text("loader.tip").pixelOffset);
		Assert.Equal("Size: 1024 x 768", Text("ScreenRes").text);
		Start("SelectMenu", "wait 0.1");
		Assert.Equal(new Rect(-32, 744, 64, 48), Tex("Statistics").pixelInset);
		Assert.Equal(new Vector2(-10, 744), Text("statisticsOut.OverrunTimeBronze").pixelOffset);
		Start("TrackID_1", "wait 0.1");
		Assert.Equal(new Rect(480, 352, 64, 64), Tex("successMenu.Base").pixelInset);
		Assert.Equal(new Vector2(20, 738), Text("TimeField").pixelOffset);
		Assert.Equal(new Vector2(512, 738), Text("ConeCountField").pixelOffset);
		// Default steering buttons are 128 pixels wide and centred on the bottom corners: -64 =
		// -128/2 and 960 = 1024 - 64.
		Assert.Equal(new Rect(-64, -64, 128, 128), Tex("SteerLeft").pixelInset);
		Assert.Equal(new Rect(960, -64, 128, 128), Tex("SteerRight").pixelInset);
	}

	[Fact]
	public void SteeringButtonsFollowTheSteeringSettings() {
		PlayerPrefs.SetInt("settings_steer_size", 1);
		Start("TrackID_1", "wait 0.1");
		// Size setting 1 enlarges the buttons to 174 pixels, still centred on the corner: -87 =
		// -174/2.
		Assert.Equal(new Rect(-87, -87, 174, 174), Tex("SteerLeft").pixelInset);
		PlayerPrefs.SetInt("settings_steer_typ", 1);
		Start("TrackID_1", "wait 0.1");
		Assert.Null(Player.Find("SteerLeft"));
		Assert.Equal(new Rect(43, 133, 174, 174), Tex("SteerRight").pixelInset);
	}

	[Fact]
	public void WithoutHdTheHdNoticeIsRemoved() {
		Start("Splash", "wait 0.1");
		Assert.Null(Player.Find("NoticeHD"));
	}

	[Fact]
	public void HdLoadsTheHdScenesAndKeepsTheHdNotice() {
		// HD mode is chosen by the --hd argument, so this test runs the player as its own process
		// rather than through Start.
		ProcessStartInfo start = new ProcessStartInfo("dotnet") {
			RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory
		};
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
		start.ArgumentList.Add("--hd");
		// Removing PlayerPrefs.txt makes this a first start, which is why 2_Help_HD is expected.
		File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		using Process player = Process.Start(start);
		player.StandardInput.Write("wait 0.5\nshow\nwait 12\ntap QuickNo.texture\nwait 0.1\nshow\n"
			+ "tap StartButton.texture\ntap StartLevel.texture\ntap Continue.texture\nwait 0.1\nshow\n");
		player.StandardInput.Close();
		// All output is read before WaitForExit, so a full output pipe cannot block the child
		// process.
		string output = player.StandardOutput.ReadToEnd();
		player.WaitForExit();
		Assert.Contains("texture NoticeHD ", output);
		Assert.Contains("[scene] 2_Help_HD", output);
		Assert.Contains("[scene] MainMenu_HD", output);
		// HD doubles the screen to 2048 x 1536 and moves TimeField from 20,738 to 40,1476.
		Assert.Contains("text ScreenRes \"Size: 2048 x 1536\"", output);
		Assert.Contains("[scene] SelectMenu_HD", output);
		Assert.Contains("[scene] FirstStartHelp_HD", output);
		Assert.Contains("texture SteerLeft (x:-171.00, y:-171.00, width:342.00, height:342.00)", output);
		Assert.Contains("text TimeField \"00:20:000\" RGBA(1.000, 1.000, 1.000, 1.000) (40.0, 1476.0)", output);
	}
}
