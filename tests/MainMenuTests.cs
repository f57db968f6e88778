/*
 * Checks the main menu. The first frame writes first-launch defaults without overwriting values
 * already saved, and shows the saved score. resetGame brings the defaults back and zeroes the
 * shown score. Escape toggles the warning panel, which blocks play and Moregames while it is
 * shown. play, Moregames and Quit_app each ask for their own action.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Fresh
{
	static string Score() => GameObject.Find("ScoreText").GetComponent<Text>().text;

	[Fact]
	public void FirstLaunchWritesDefaultsAndShowsScore_ASecondStartKeepsChanges()
	{
		// Saved before the scene is built, so the first frame should show it as "Score : 7".
		PlayerPrefs.SetInt("TotalScore", 7);
		MainMenuBttn_Click menu = Scenes.MainMenu();
		Engine.Frame();
		Assert.Equal(MainMenuBttn_Click.DefaultVolumeLevel, PlayerPrefs.GetFloat("VolumeLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
		Assert.Equal(MainMenuBttn_Click.DefaultVolumeLevel, menu.GetComponent<AudioSource>().volume);
		Assert.True(menu.GetComponent<AudioSource>().enabled);
		Assert.Equal("Score : 7", Score());

		// Changed between two menu scenes; the second first frame must keep them, since the keys
		// already exist.
		PlayerPrefs.SetFloat("VolumeLevel", 0.2f);
		PlayerPrefs.SetInt("car", 3);
		Scenes.MainMenu();
		Engine.Frame();
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("VolumeLevel"));
		Assert.Equal(3, PlayerPrefs.GetInt("car"));
	}

	[Fact]
	public void ResetGameBringsBackTheDefaults()
	{
		PlayerPrefs.SetInt("TotalScore", 50);
		MainMenuBttn_Click menu = Scenes.MainMenu();
		Engine.Frame();
		PlayerPrefs.SetInt("car", 2);
		PlayerPrefs.SetFloat("VolumeLevel", 0.9f);
		menu.resetGame();
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
		Assert.Equal(MainMenuBttn_Click.DefaultVolumeLevel, PlayerPrefs.GetFloat("VolumeLevel"));
		// resetGame is expected to zero TotalScore and refresh the text at once, without another
		// frame.
		Assert.Equal("Score : 0", Score());
	}

	[Fact]
	public void EscapeTogglesTheWarningPanel_WhichBlocksPlayAndMoregames()
	{
		MainMenuBttn_Click menu = Scenes.MainMenu();
		Engine.Frame();
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.True(menu.warning_panel.activeSelf);
		menu.play();
		menu.Moregames();
		// With the panel up, play must leave no level asked for and Moregames must log no OpenURL
		// line in the console that Fresh captures.
		Assert.Null(Application.loadedLevelName);
		Assert.DoesNotContain("OpenURL", console.ToString());

		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.False(menu.warning_panel.activeSelf);
	}

	[Fact]
	public void PlayMoregamesAndQuit()
	{
		MainMenuBttn_Click menu = Scenes.MainMenu();
		Engine.Frame();
		menu.play();
		Assert.Equal("Vehicleselect", Application.loadedLevelName);
		menu.Moregames();
		// Application.OpenURL only logs, so the captured console shows which address Moregames
		// opened.
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer", console.ToString());
		menu.Quit_app();
		Assert.Contains("Application.Quit", console.ToString());
	}
}
