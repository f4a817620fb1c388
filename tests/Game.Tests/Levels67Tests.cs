/*
 * Plays level 6, makeup then dress-up, and level 7, the date, checking at each step which objects
 * are present, where they sit and which catalogue item each image shows. PlayMakeup is shared by
 * both level-6 tests. The dress-up test then goes on into level 7 to see the dressed character
 * carried over. PlayDate runs twice in its test, the second time after Replay, so it must work
 * from the level map each time.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Levels67Tests : Play
{
	/// <summary>
	/// Gives the image name a catalogue entry uses in the game, for comparison with the sprite
	/// names on screen.
	/// </summary>
	static string Item(ArrayList list, int index) => ((BaseItem)list[index]).getInGameImageName();

	static string Shown(string name) => Find(name).GetComponent<Image>().sprite.name;

	static float X(string name) => Find(name).transform.position.x;

	/// <summary>Level 6's makeup from the map to the dress-up screen, with the face it keeps.</summary>
	void PlayMakeup()
	{
		StartWithProgress(6);
		Click("playButton");
		Host.Wait(3f);
		Click("levels[5]");
		Host.Wait(0.3f);
		Assert.True(Printed("Chartboost >> showCharboostInterstitial GameOver"));
		Text text = Find("talkingText").GetComponent<Text>();
		for (int i = 0; i < 4; i++) Click("textBarButton");
		Host.Wait(3.5f);
		Assert.Equal("Miss you. Will be waiting for you.", text.text);
		Host.Wait(3.5f);
		Assert.Null(Find("storySplashScene"));
		Assert.Equal(300f, X("character"));
		Assert.Equal(80f, Find("tableItems").transform.position.y);
		GameManager manager = GameManager.instance;
		ArrayList[] lists = { manager.makeupLipsDataList, manager.cheekShadeDataList, manager.eyeShadeDataList };
		string[] dragged = { "lipstickGridItems[2]", "cheekShade[2]", "eyeShade[2]" }, targets = { "Lips", "CheekShade", "EyeShade" };
		string[] patterns = { "lipsPattern", "cheekShadePattern", "eyeShadePattern" };
		// For each of lips, cheek and eye shade: its grid slides in to x 1050 and the lens button
		// stays locked. The pattern appears only once item 2 is dragged on, and there is still no
		// Next.
		for (int i = 0; i < 3; i++)
		{
			Click("gridButtons[" + i + "]");
			Assert.False(Host.Click("gridButtons[3]"));
			Host.Wait(0.4f);
			Assert.Equal(1050f, X("itemsGrid[" + i + "]"));
			Assert.Null(Find(patterns[i]));
			Assert.True(Host.Drag(dragged[i], targets[i], 5));
			Assert.Equal(Item(lists[i], 2), Shown(patterns[i]));
			Assert.Null(Find("nextButton"));
		}
		// The tick closes the third grid, sliding it out to x 1500, before the lens grid can open.
		Click("tick[2]");
		Host.Wait(0.4f);
		Assert.Equal(1500f, X("itemsGrid[2]"));
		Click("gridButtons[3]");
		Host.Wait(0.4f);
		Click("eyeLens[4]");
		Host.Wait(0.3f);
		// The lens appears between 0.3 s and 0.7 s after the click.
		Assert.Null(Find("lens"));
		Host.Wait(0.4f);
		Assert.Equal(Item(manager.eyelensDataList, 4), Shown("lens"));
		Click("nextButton");
		Host.Wait(2.9f);
		Assert.Equal("Makeup", Host.RunningScreen.name);
		Host.Wait(0.4f);
		Assert.Equal("Dressup", Host.RunningScreen.name);
		// On the dress-up screen, the face is a clone kept from makeup and still shows the chosen
		// lips.
		Assert.Equal("face(Clone)", Find("faceSlot").transform.GetChild(0).gameObject.name);
		Assert.Equal(Item(manager.makeupLipsDataList, 2), Shown("lipsPattern"));
		Assert.Null(Find("characterEyes"));
	}

	[Fact]
	public void MakeupColoursTheFaceWithEachKindThenOpensTheDressUp()
	{
		PlayMakeup();
		NoErrors();
	}

	[Fact]
	public void DressUpPutsOnEachKindThenUnlocksTheDateAndKeepsTheGirlForIt()
	{
		PlayMakeup();
		Host.Wait(2.5f);
		GameManager manager = GameManager.instance;
		ArrayList[] lists = { manager.dressesDataList, manager.hairsDataList, manager.earringsDataList, manager.necklaceDataList, manager.shoesDataList };
		string[] kinds = { "dress", "hair", "earring", "necklace", "shoes" }, worn = { "dress", "hairs", "earring", "necklace", "shoes" };
		// Items are worn in the order dress, earring, necklace, shoes, hair. Next appears only
		// once the shoes are on, and stays for the hair.
		foreach (int i in new[] { 0, 2, 3, 4, 1 })
		{
			Click("gridButtons[" + i + "]");
			Host.Wait(0.4f);
			Assert.Equal(1000f, X("itemsGrid[" + i + "]"));
			// Picking item 3 and then item 4 leaves item 3 worn.
			Click(kinds[i] + "[3]");
			Click(kinds[i] + "[4]");
			Host.Wait(0.7f);
			Assert.Equal(Item(lists[i], 3), Shown(worn[i]));
			Assert.Equal(i == 4 || i == 1, Find("nextButton") != null);
		}
		Assert.Null(Find("defaultHairs"));
		Assert.Equal("unlockedlevels=7", File.ReadAllText(prefsFile).Trim());
		Click("nextButton");
		Host.Wait(3.1f);
		Assert.Equal("LevelSelection", Host.RunningScreen.name);
		Host.Wait(3f);
		Click("levels[6]");
		Host.Wait(0.2f);
		// On level 7 the level-6 character is gone, and characterParent holds the kept copy
		// instead.
		Assert.Null(Find("character"));
		// The kept copy's body, child 0 of it its shoes.
		Assert.Equal(Item(lists[4], 3), Find("characterParent").transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().sprite.name);
		NoErrors();
	}

	/// <summary>Level 7 from the map to its menu buttons.</summary>
	void PlayDate()
	{
		Click("levels[6]");
		Host.Wait(3.3f);
		Assert.StartsWith("DressupView/Dresses/", Shown("characterDress"));
		Assert.Equal(400f, X("characterParent"));
		Assert.Equal(880f, X("john"));
		Text text = Find("talkingText").GetComponent<Text>();
		for (int i = 0; i < 3; i++) Click("textBarButton");
		Assert.Null(Find("textBarButton"));
		Host.Wait(2.6f);
		Assert.NotNull(Find("blackImage"));
		Host.Wait(4.5f);
		Assert.Null(Find("blackImage"));
		Assert.Equal(Item(GameManager.instance.backgroundsDataList, 0), Shown("background"));
		Assert.NotNull(Find("backgroundButton"));
		Assert.StartsWith("Its ", text.text);
		for (int i = 0; i < 3; i++) Click("textBarButton");
		Host.Wait(2f);
		Assert.Equal("My Girl you are!", text.text);
		Assert.Null(Find("cameraButton"));
		Host.Wait(0.6f);
		Assert.Null(Find("textBarParent"));
		Assert.NotNull(Find("cameraButton"));
		// Each click steps to the next background, wrapping from the third back to the first.
		foreach (int index in new[] { 1, 2, 0, 1 })
		{
			Click("backgroundButton");
			Assert.Equal(Item(GameManager.instance.backgroundsDataList, index), Shown("background"));
		}
		int completes = Count("Sound: levelComplete");
		Click("cameraButton");
		int flashes = 0;
		// Counts each frame where flash appears after being absent; 60 frames are expected to hold
		// three such edges.
		for (int frame = 0, was = 0; frame < 60; frame++, Host.Frame())
		{
			int on = Find("flash") != null ? 1 : 0;
			flashes += on > was ? 1 : 0;
			was = on;
		}
		Assert.Equal(3, flashes);
		Assert.NotNull(Find("frame"));
		Host.Wait(2.1f);
		Assert.Equal(completes + 1, Count("Sound: levelComplete"));
		Assert.Equal(100f, Find("menuButtons").transform.position.y);
		Assert.Equal("unlockedlevels=8", File.ReadAllText(prefsFile).Trim());
	}

	[Fact]
	public void DateNightGoesFromTheChatThroughTheBackgroundsToThePhotoAndItsMenu()
	{
		StartWithProgress(7);
		Click("playButton");
		Host.Wait(3f);
		PlayDate();
		Click("moreFunButton");
		Assert.True(Printed("Open URL: https://play.google.com/store/apps/developer?id=Example+Studio"));
		// Replay returns to the map at once, and the date is then played through again.
		Click("replayButton");
		Assert.Equal("LevelSelection", Host.RunningScreen.name);
		Host.Wait(3f);
		PlayDate();
		Click("homeButton");
		Assert.Equal("MainMenu", Host.RunningScreen.name);
		NoErrors();
	}
}
