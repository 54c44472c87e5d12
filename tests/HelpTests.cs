/*
 * Opens the help scene at the page chosen by the saved CallHelpState, taps its buttons by object
 * name, and checks which pages and buttons are shown, their captions and where each way out leads.
 * StartHelp writes the state before Start loads the scene. Every way out to the main menu is
 * expected to leave LoadHelpFirstStart at 1.
 */
using UnityEngine;
using Xunit;

public class HelpTests : Game {
	/// <summary>
	/// As used here, -1 opens the quick question, 0 opens the first base page, and 2 opens the page
	/// whose Next leads into the HUD steps.
	/// </summary>
	static void StartHelp(int state) {
		PlayerPrefs.SetInt("CallHelpState", state);
		Start("2_Help", "wait 0.1");
	}

	[Fact]
	public void QuickNoGoesToMainMenuAndSavesThatHelpWasSeen() {
		StartHelp(-1);
		Do("tap QuickNo.texture");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("LoadHelpFirstStart"));
	}

	[Theory]
	[InlineData("QuickYes.texture")]
	[InlineData("QuickMaybe.texture")]
	public void QuickYesOrMaybeShowsTheHudHelp(string answer) {
		StartHelp(-1);
		Do("tap " + answer, "wait 1");
		Assert.False(Shown("QuickYes.texture"));
		Assert.True(Shown("HudHelp[0]") && Shown("HudHelp[1]") && Shown("HudHelp[2]") && Shown("Ok.texture"));
		Assert.Equal("Ok", Text("Ok.caption").text);
	}

	[Fact]
	public void NextAndPreviousTurnThePagesWithTheirCaptions() {
		StartHelp(0);
		Assert.True(Shown("BaseHelp[0]"));
		Assert.False(Shown("Previous.texture"));
		Do("tap Next.texture");
		Assert.True(Shown("BaseHelp[1]") && Shown("Previous.texture"));
		Assert.Equal("Next >", Text("Next.caption").text);
		Do("tap Next.texture");
		Assert.True(Shown("BaseHelp[2]"));
		Assert.False(Shown("BaseHelp[1]"));
		Assert.Equal("Last Step >", Text("Next.caption").text);
		Do("tap Previous.texture");
		Assert.True(Shown("BaseHelp[1]"));
		Assert.False(Shown("BaseHelp[2]"));
	}

	[Fact]
	public void OkWalksTheHudStepsToMainMenu() {
		StartHelp(2);
		Do("tap Next.texture");
		Assert.True(Shown("Ok.texture") && Shown("HudHelp[0]"));
		Assert.False(Shown("Next.texture") || Shown("Skip.texture"));
		Do("tap Ok.texture");
		Assert.True(Shown("HudHelp[4]"));
		// The HUD steps go 0, then 4, then 3 and 5 together, not in number order. The last step
		// turns the Ok caption into To Main Menu.
		Do("tap Ok.texture", "wait 1");
		Assert.True(Shown("HudHelp[3]") && Shown("HudHelp[5]"));
		Assert.False(Shown("HudHelp[4]"));
		Assert.Equal("To Main Menu", Text("Ok.caption").text);
		Do("tap Ok.texture");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("LoadHelpFirstStart"));
	}

	[Fact]
	public void SkipGoesToMainMenu() {
		StartHelp(0);
		Do("tap Skip.texture");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("LoadHelpFirstStart"));
	}
}
