/*
 * Tests that drive the game from launch through the main menu, the level map and each level
 * screen, checking title and button animations, the lines the engine prints, and saved progress.
 * Each test inherits Play, so it starts with its own preferences file. StartWithProgress must
 * write the unlock count before Host.Start so the game reads it on launch.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : Play
{
	/// <summary>
	/// Reads the world position of the named object; this fails with a null reference if Find gives
	/// null.
	/// </summary>
	static Vector3 At(string name) => Find(name).transform.position;

	/// <summary>
	/// An object counts as active only while Find returns it, so a closed popup shows up as a
	/// missing object.
	/// </summary>
	static bool Active(string name) => Find(name) != null;

	/// <summary>From the main menu to the level map, with every heart popped in.</summary>
	static void OpenLevelMap()
	{
		Host.Wait(0.1f);
		Click("playButton");
		// The 2.5 seconds match the map's full entry: another test shows the levels at full scale
		// only after 0.5 + 0.6 + 1.4 = 2.5 seconds.
		Host.Wait(2.5f);
	}

	[Fact]
	public void TheGameOpensOnTheMainMenuWithItsTitleAndButtons()
	{
		Host.Start();
		Assert.Equal("MainMenu", Host.RunningScreen.name);
		Image title = Find("title").GetComponent<Image>();
		// The title fills over time: empty at start, partly filled at 0.6 s, and full by 1.6 s.
		Assert.Equal(0f, title.fillAmount);
		Host.Wait(0.6f);
		Assert.InRange(title.fillAmount, 0.1f, 0.99f);
		Host.Wait(1f);
		Assert.Equal(1f, title.fillAmount);
		Host.Wait(0.4f);
		// By 2.0 s in total, each button has reached its end-point object.
		Assert.Equal(At("playButtonEndPoint"), At("playButton"));
		Assert.Equal(At("moreButtonEndPoint"), At("moreButton"));
		Assert.Equal(At("rateusButtonEndPoint"), At("rateusButton"));
		// Capped at 100 frames, so a title that never shrinks below 0.9 fails the test instead of
		// hanging it.
		bool shrank = false;
		for (int i = 0; i < 100 && !shrank; i++)
		{
			Host.Frame();
			shrank = title.transform.localScale.x < 0.9f;
		}
		Assert.True(shrank);
		NoErrors();
	}

	[Fact]
	public void MainMenuButtonsAndQuitPopup()
	{
		Host.Start();
		Host.Wait(2.5f);
		Click("rateusButton");
		Assert.True(Printed("Sound: buttonClick"));
		Assert.True(Printed("Open URL: market://details?id=com.examplestudio.doctorgame"));
		Click("moreButton");
		Assert.True(Printed("Open URL: " + Constants.MORE_FUN_URL_PLAYSTORE));
		Click("privacyPolicy");
		Assert.True(Printed("Open URL: https://games.example/privacy-policy/"));

		Host.Key();
		Host.Key();
		// Two back presses must show the video ad only once.
		Assert.Equal(1, Count("Unity Ads shows an ad: video"));
		Host.Wait(0.8f);
		Assert.Equal(At("quitPopupEndPoint"), At("quitPopupBase"));
		Click("quitNoButton");
		// After No, the popup still exists at 0.6 s and is gone by 0.8 s.
		Host.Wait(0.6f);
		Assert.True(Active("quitPopup"));
		Host.Wait(0.2f);
		Assert.False(Active("quitPopup"));

		Host.Key();
		Click("quitYesButton");
		Assert.True(Engine.QuitRequested);
		Click("playButton");
		Assert.Equal("LevelSelection", Host.RunningScreen.name);
		NoErrors();
	}

	[Fact]
	public void TheLevelMapUnlocksUpToTheSavedProgress()
	{
		StartWithProgress(3);
		Host.Wait(0.1f);
		Click("playButton");
		Host.Wait(0.5f);
		Assert.True(Active("blackScreen"));
		Host.Wait(0.6f);
		Assert.False(Active("blackScreen"));
		Assert.True(Active("levels[0]"));
		Assert.False(Active("levels[6]"));
		Host.Wait(1.4f);
		for (int i = 0; i < 7; i++)
		{
			GameObject level = Find("levels[" + i + "]");
			Assert.Equal(Vector3.one, level.transform.localScale);
			Assert.Equal(i < 3, level.GetComponent<Button>().enabled);
			// With progress 3, child 1 shows on levels 3 to 6 (the locked ones), and child 2 shows
			// only on level 2, the last unlocked one.
			Assert.Equal(i >= 3, level.transform.GetChild(1).gameObject.activeSelf);
			Assert.Equal(i == 2, level.transform.GetChild(2).gameObject.activeSelf);
		}
		// Host.Click returns false on a disabled level, and the screen stays the same.
		Assert.False(Host.Click("levels[3]"));
		Assert.Equal("LevelSelection", Host.RunningScreen.name);

		Click("levels[1]");
		Assert.Equal("Clinic", Host.RunningScreen.name);
		Click("homeButton");
		Host.Wait(2.5f);
		Assert.False(Find("levels[1]").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Find("levels[0]").transform.GetChild(0).gameObject.activeSelf);
		Click("homeButton");
		Assert.Equal("MainMenu", Host.RunningScreen.name);
		NoErrors();
	}

	[Fact]
	public void WithAllDoneEveryLevelOpensItsScreen()
	{
		// 8 is more than the seven levels, so none stays locked.
		StartWithProgress(8);
		string[] screens = { "Preparation", "Clinic", "BoyDressUp", "GirlDressUp", "LaserTreatment", "Makeup", "DateNight" };
		for (int i = 0; i < 7; i++)
		{
			OpenLevelMap();
			for (int j = 0; j < 7; j++)
			{
				Transform level = Find("levels[" + j + "]").transform;
				Assert.False(level.GetChild(1).gameObject.activeSelf);
				Assert.False(level.GetChild(2).gameObject.activeSelf);
			}
			Click("levels[" + i + "]");
			Assert.Equal(screens[i], Host.RunningScreen.name);
			// Two back presses return to the main menu, so each pass starts again from there.
			Host.Key();
			Assert.Equal("LevelSelection", Host.RunningScreen.name);
			Host.Key();
			Assert.Equal("MainMenu", Host.RunningScreen.name);
		}
	}

	[Fact]
	public void TheBackKeyGoesBackExceptOnTheMainMenuOrWhilePaused()
	{
		Host.Start();
		Host.Key();
		Assert.Equal("MainMenu", Host.RunningScreen.name);
		NavigationManager.instance.ReplaceScene(GameScene.DRESSUP);
		Host.Frame();
		// From the scene set by DRESSUP, one back press lands on Makeup; once the game is paused,
		// further back presses change nothing.
		Host.Key();
		Assert.Equal("Makeup", Host.RunningScreen.name);
		GameManager.instance.isGamePaused = true;
		Host.Key();
		Assert.Equal("Makeup", Host.RunningScreen.name);
	}

	[Fact]
	public void ProgressSurvivesARestart()
	{
		Host.Start();
		// Saved through PlayerPrefs in one run, the value must unlock levels 0 to 3 after a
		// restart, and the file must hold exactly that entry.
		PlayerPrefs.SetInt("unlockedlevels", 4);
		PlayerPrefs.Save();
		Host.Start();
		OpenLevelMap();
		Assert.True(Find("levels[3]").GetComponent<Button>().enabled);
		Assert.False(Find("levels[4]").GetComponent<Button>().enabled);
		Assert.Equal("unlockedlevels=4", File.ReadAllText(prefsFile).Trim());
	}
}
