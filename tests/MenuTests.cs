/*
 * Checks the main menu scene from a fresh launch: the saved settings, the panels opened by each
 * button and by Escape, and the pages, ads, analytics and sounds these actions print. The tests
 * drive the menu with typed button lines and compare the captured console text. The short waits
 * between clicks let each panel change finish before the next click.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// What the main menu scene and the mode selection do.
/// </summary>
public class MenuTests : Game
{
	/// <summary>
	/// Common prefix of every store page the menu opens; each test appends the part for its own
	/// page.
	/// </summary>
	const string store = "page opened: https://play.google.com/store/apps/";

	[Fact]
	public void LaunchShowsMainMenuWithSettingsOnAndOneSoundManager()
	{
		// Keep the first SoundManager so the second start can be shown not to replace it.
		SoundManager soundManager = Object.FindObjectOfType<SoundManager>();
		Assert.True(Shown("MainMenu"));
		// A fresh prefs file gives Sound and Music the value 1 and full music volume.
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1f, Camera.main.audio.volume);
		Assert.True(MainMenuUI.isgoogleAnalytics);
		Assert.Contains("analytics: screen RealSnookerBilliardPoolPro_V2_MainMenu", printed.ToString());

		// Starting again with Music saved as 0 must mute the camera's audio, keep the same
		// SoundManager and not print the session line a second time.
		PlayerPrefs.SetInt("Music", 0);
		int from = printed.GetStringBuilder().Length;
		Player.Start(false);
		Assert.DoesNotContain("session started", printed.ToString().Substring(from));
		Assert.Equal(0f, Camera.main.audio.volume);
		Assert.Same(soundManager, Object.FindObjectOfType<SoundManager>());
	}

	[Fact]
	public void PlayClicksShowsAdAndOpensModeSelection()
	{
		string shown = Play("Btn_Play", "wait 0.3");
		Assert.Contains("sound: btnPressed", shown);
		Assert.Contains("ad: interstitial shown", shown);
		Assert.True(Shown("ModeSelection(Clone)"));
		Assert.False(Shown("MainMenu"));
	}

	[Fact]
	public void SettingsShowTheSavedValues()
	{
		// Sound off shows the sound1 sprite; music is still on and keeps the plain sprite.
		PlayerPrefs.SetInt("Sound", 0);
		Play("Btn_Settings", "wait 0.3");
		Assert.Equal("sound1", Get<UISprite>("Sound").spriteName);
		Assert.Equal("music", Get<UISprite>("Music").spriteName);
	}

	[Fact]
	public void SoundSwitchFlipsSilencesAndIsKept()
	{
		Play("Btn_Settings", "wait 0.3", "BtnPressed_Sound", "wait 0.3");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("sound1", Get<UISprite>("Sound").spriteName);
		// With sound off, a menu click prints no sound line.
		Assert.DoesNotContain("sound:", Play("BtnPressed_Music", "wait 0.3"));

		// Setting the path again makes PlayerPrefs reread the file, which proves the value was
		// written to disk and not only held in memory.
		PlayerPrefs.path = prefs;
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Play("BtnPressed_Sound", "wait 0.3");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("sound", Get<UISprite>("Sound").spriteName);
	}

	[Fact]
	public void MusicSwitchFlipsTheVolumeAtOnce()
	{
		// Music takes effect on the click itself, with no wait: the sprite and the volume change
		// at once.
		Play("Btn_Settings", "wait 0.3", "BtnPressed_Music");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal("music1", Get<UISprite>("Music").spriteName);
		Assert.Equal(0f, Camera.main.audio.volume);
		Play("wait 0.3", "BtnPressed_Music");
		Assert.Equal("music", Get<UISprite>("Music").spriteName);
		Assert.Equal(1f, Camera.main.audio.volume);
	}

	[Fact]
	public void SettingsBackReturnsToTheMainMenu()
	{
		Play("Btn_Settings", "wait 0.3", "Btn_Exit", "wait 0.3");
		Assert.True(Shown("MainMenu(Clone)"));
		Assert.False(Shown("SettingMenu(Clone)"));
	}

	[Theory]
	[InlineData("Btn_Exit")]
	[InlineData("escape")]
	public void ExitShowsAdLogsAndOpensTheExitPanel(string line)
	{
		// The button and Escape must both show the ad, log the screen and open the exit panel.
		string shown = Play(line, "wait 0.3");
		Assert.Contains("ad: interstitial shown", shown);
		Assert.Contains("analytics: screen RealSnookerBilliardPoolPro_V2_ExitMenu", shown);
		Assert.True(Shown("ExitMenu(Clone)"));
		Assert.False(Shown("MainMenu"));
	}

	[Fact]
	public void ExitPanelQuitsReturnsAndOpensHotGames()
	{
		Play("Btn_Exit", "wait 0.3");
		// The trailing newline makes this page match exactly. The rate page's id begins with this
		// one, so without it a longer id would also pass.
		Assert.Contains(store + "details?id=com.lanrivo.real.snooker.billiard.pool.pro\n", Play("HotGame_1", "wait 0.2"));
		Assert.Contains(store + "details?id=com.dranero.crazy.bubble.shooting", Play("HotGame_2", "wait 0.2"));
		Assert.Contains(store + "details?id=com.dranero.Underwater.fantasy.ride", Play("HotGame_3", "wait 0.2"));
		// No and Escape close the panel, and Yes prints quit and sets Engine.quit.
		Play("Btn_No", "wait 0.3");
		Assert.True(Shown("MainMenu(Clone)"));
		Assert.False(Shown("ExitMenu(Clone)"));
		Play("Btn_Exit", "wait 0.3", "escape", "wait 0.3");
		Assert.False(Shown("ExitMenu(Clone)"));
		Assert.Contains("quit", Play("Btn_Exit", "wait 0.3", "Btn_Yes", "wait 0.2"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RateUsOpensTheStorePage()
	{
		Assert.Contains(store + "details?id=com.lanrivo.real.snooker.billiard.pool.pro.v2", Play("Btn_RateUs", "wait 0.3"));
	}

	[Fact]
	public void MoreGamesOpensPagesAndReturns()
	{
		Play("Btn_MoreGames", "wait 0.3");
		Assert.True(Shown("MoreGames(Clone)"));
		// Each page button and SeeMore prints its own page.
		string pages = Play("HotGame_1", "wait 0.2", "HotGame_2", "wait 0.2", "HotGame_3", "wait 0.2", "Btn_SeeMore", "wait 0.2");
		Assert.Contains(store + "details?id=com.dranerostudios.real.snooker.billiard.pool.pro", pages);
		Assert.Contains(store + "details?id=com.dranero.crazy.bubble.shooting", pages);
		Assert.Contains(store + "details?id=com.dranerostudios.gangster.crime.moto.racing", pages);
		Assert.Contains(store + "developer?id=Dranero+Studio", pages);
		Play("Btn_MainMenu", "wait 0.3");
		Assert.True(Shown("MainMenu(Clone)"));
		Play("Btn_MoreGames", "wait 0.3", "escape", "wait 0.3");
		Assert.False(Shown("MoreGames(Clone)"));
	}

	[Fact]
	public void ShareOpensAMailWithTheScenesSubject()
	{
		// Share opens a mail link whose subject and body are URL-encoded.
		Assert.Contains("page opened: mailto:?subject=Eight-ball%20pool&body=Come%20and%20play", Play("Btn_Share", "wait 0.3"));
	}

	[Theory]
	[InlineData("Btn_PracticeMode", true, "PracticeMode")]
	[InlineData("Btn_2Player", false, "2Player")]
	public void ModeLoadsTheGameBehindTheLoadingScreen(string button, bool onePlayer, string screen)
	{
		Play("Btn_Play", "wait 0.3");
		// No wait here: the loading screen, the ad and the analytics line must appear on the click
		// itself. The scene then loads within 0.3 seconds as build index 1, and is_Oneplayer
		// records the mode.
		string shown = Play(button);
		Assert.True(Shown("LoadingScreen(Clone)"));
		Assert.Contains("ad: interstitial shown", shown);
		Assert.Contains("analytics: screen RealSnookerBilliardPoolPro_V2_" + screen, shown);
		Assert.Contains("scene loaded: GamePlay_BackUp", Play("wait 0.3"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(onePlayer, ModeSelection.is_Oneplayer);
	}

	[Fact]
	public void EscapeInModeSelectionReturnsToTheMainMenu()
	{
		// Escape in mode selection returns to a new main menu clone.
		Play("Btn_Play", "wait 0.3", "escape", "wait 0.3");
		Assert.True(Shown("MainMenu(Clone)"));
		Assert.False(Shown("ModeSelection(Clone)"));
	}
}
