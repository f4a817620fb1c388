/*
 * Plays levels 3 to 5, the boy's dress-up, the girl's dress-up and the laser treatment, each from
 * a fresh start with the progress that unlocks it. Open takes a level index counted from 0, so
 * Open(2, 3) is level 3. NextUnlocks checks that the saved progress has risen before Next returns
 * to the map. The last test checks that tools dragged out of turn, or onto another tool's target,
 * change nothing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Levels345Tests : Play
{
	/// <summary>Opens the level from the map with that much progress saved, and lets it come in.</summary>
	T Open<T>(int level, int progress, float wait = 3f) where T : Component
	{
		StartWithProgress(progress);
		Click("playButton");
		Host.Wait(2.5f);
		Click("levels[" + level + "]");
		Host.Wait(wait);
		return Host.RunningScreen.GetComponent<T>();
	}

	static void AllTicked(System.Collections.Generic.List<GameObject> gridButtons) =>
		Assert.All(gridButtons, b => Assert.Equal(1f, b.transform.GetChild(1).GetComponent<Image>().fillAmount));

	static void NextUnlocks(int level)
	{
		Assert.Equal(level, PlayerPrefs.GetInt("unlockedlevels"));
		Click("nextButton");
		Host.Wait(3f);
		Assert.Equal("LevelSelection", Host.RunningScreen.name);
	}

	[Fact]
	public void BoyDressUpCleansDressesAndUnlocksLevelFour()
	{
		BoyDressUpView view = Open<BoyDressUpView>(2, 3);
		Assert.True(Printed("Sound: maleYawn"));
		Assert.Equal(400f, view.character.transform.position.x);
		// At the start, each grid button's item, child 1, sits exactly where child 0 is.
		Assert.All(view.gridButtons, b => Assert.Equal(b.transform.GetChild(1).position, b.transform.GetChild(0).position));
		Assert.True(Host.Drag("cream", "dirt", 5));
		Host.Wait(5f);
		// One cream drag is expected to play its sound three times within five seconds.
		Assert.Equal(3, Count("Sound: cream"));
		Assert.True(Host.Drag("spray", "leftSmell", 5));
		Host.Wait(1.2f);
		Assert.True(Host.Drag("spray", "rightSmell", 5));
		Host.Wait(1.2f);
		Assert.Equal(2, Count("Sound: spray"));
		foreach (string item in new[] { "glasses", "shirt", "shoes" })
		{
			Assert.True(Host.Drag(item, item + "Slot", 5));
			Assert.True(Find(item + "Slot").GetComponent<Image>().enabled);
		}
		Host.Wait(1f);
		Assert.All(new[] { view.dirt, view.leftSmell, view.rightSmell }, smell => Assert.True(smell.color.a <= 0f));
		Assert.False(view.defaultDress.activeSelf || view.defaultShoes.activeSelf);
		Assert.Equal(5, Count("Sound: sparkle"));
		AllTicked(view.gridButtons);
		Assert.Equal(1500f, view.itemsGrid1.transform.position.x);
		NextUnlocks(4);
		NoErrors();
	}

	[Fact]
	public void GirlDressUpPutsOnFiveItemsInOrderAndUnlocksLevelFive()
	{
		GirlDressUpView view = Open<GirlDressUpView>(3, 4);
		Assert.True(Printed("Chartboost shows an interstitial: Game Screen"));
		string[] items = { "headScarf", "nose", "glasses", "shirt", "shoes" };
		for (int id = 0; id < 5; id++)
		{
			// A praise sound follows each item except the nose, id 1. A sparkle follows every
			// item.
			int sounds = Engine.Lines.Count(l => l is "Sound: cool" or "Sound: perfect" or "Sound: loveit");
			Assert.True(Host.Drag(items[id], items[id] + "Slot", 5));
			Assert.Equal(sounds + (id == 1 ? 0 : 1), Engine.Lines.Count(l => l is "Sound: cool" or "Sound: perfect" or "Sound: loveit"));
			Assert.True(Find(items[id] + "Slot").GetComponent<Image>().enabled);
			Assert.Equal(id + 1, Count("Sound: sparkle"));
		}
		Host.Wait(1f);
		Assert.False(view.defaultDress.activeSelf || view.defaultShoes.activeSelf);
		AllTicked(view.gridButtons);
		NextUnlocks(5);
		NoErrors();
	}

	[Fact]
	public void LaserTreatmentRemovesThePimpleAfterTheChatAndUnlocksLevelSix()
	{
		LaserTreatmentView view = Open<LaserTreatmentView>(4, 5, 1.2f);
		for (int line = 2; line <= 9; line++) Click("textBarButton");
		Assert.Null(Find("textBarButton"));
		Host.Wait(3.1f);
		Assert.Null(Find("schoolScene"));
		Host.Wait(2.6f);
		Assert.Equal(1000f, view.doctor.transform.position.x);
		Click("textBarButton");
		// By the end of the second chat, the text-writing sound has played 11 times in all.
		Host.Wait(11.8f);
		Assert.Equal(11, Count("Sound plays: textWriting"));
		Assert.StartsWith("Sure why not.", view.talkingText.text);
		Assert.Equal(1500f, view.doctor.transform.position.x);
		Assert.NotNull(Find("hand"));
		Click("laserButton");
		Host.Wait(3.1f);
		Assert.True(Printed("Sound: dangerSound"));
		Assert.Contains(view.monitorText.sprite, view.monitorTextSprites);
		Host.Wait(3.5f);
		Assert.Equal(Vector3.one, view.pimplePopUp.transform.localScale);
		Assert.Equal(1000f, view.laserGun.transform.position.x);
		// After 50 frames on the pimple, the bar is about half full. Another 60 frames clear the
		// pimple and bring the smile.
		Assert.True(Host.Drag("laserGun", "pimple", 50));
		Assert.InRange(view.bar.fillAmount, 0.4f, 0.6f);
		Assert.True(Host.Drag("laserGun", "pimple", 60));
		Assert.True(view.smile.activeSelf);
		Assert.False(view.characterPimple.activeSelf);
		Host.Wait(2f);
		Assert.Equal(0f, view.laser.transform.localEulerAngles.z);
		Assert.Equal(1, Count("Sound: sparkle"));
		NextUnlocks(6);
		NoErrors();
	}

	[Fact]
	public void DressUpToolsGoOnlyInOrderAndOnlyOntoTheirOwnSlot()
	{
		BoyDressUpView boy = Open<BoyDressUpView>(2, 3);
		// The spray is locked until the cream is used, so its drag fails.
		Assert.False(Host.Drag("spray", "leftSmell", 5));
		// The cream can be dragged, but on the wrong target it does nothing: there is no sound,
		// the smell is untouched and the cream goes back to its grid place.
		Assert.True(Host.Drag("cream", "leftSmell", 5));
		Host.Wait(1.5f);
		Assert.False(Printed("Sound: cream"));
		Assert.Equal(1f, boy.leftSmell.color.a);
		Assert.Equal(boy.gridButtons[0].transform.GetChild(1).position, boy.cream.transform.position);

		GirlDressUpView girl = Open<GirlDressUpView>(3, 4);
		// The nose is locked until the head scarf is on. The scarf dropped on the nose slot leaves
		// the slot empty and unticked, and the nose still locked.
		Assert.False(Host.Drag("nose", "noseSlot", 5));
		Assert.True(Host.Drag("headScarf", "noseSlot", 5));
		Assert.False(Find("noseSlot").GetComponent<Image>().enabled);
		Assert.False(Printed("Sound: sparkle"));
		Assert.False(girl.gridButtons[0].transform.GetChild(1).gameObject.activeSelf);
		Assert.False(Host.Drag("nose", "noseSlot", 5));
		NoErrors();
	}
}
