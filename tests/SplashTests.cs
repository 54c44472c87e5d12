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
		Start("Splash", "wait 9.9");
		Assert.Equal("Splash", Scene);
		Do("wait 0.2");
		Assert.Equal("MainMenu", Scene);
		Assert.Contains(Log, l => l.StartsWith("[loading] Tip:"));
	}
}
