/*
 * Plays levels 1 and 2, the grooming and clinic screens, as a player would. Each level is opened
 * from the map, each tool is dragged onto its target, and the test waits for each animation before
 * the next step. Grooming and Clinic are shared by the tests, which then check the finished
 * screen, the saved progress and the way back to the map. The last test replays both levels with
 * higher progress saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Levels12Tests : Play
{
	/// <summary>
	/// frames sets how long the drag lasts; rubbing tools get long drags, such as 420 frames for
	/// the hair brush.
	/// </summary>
	static void Drag(string tool, string target, int frames) => Assert.True(Host.Drag(tool, target, frames), "drag " + tool);

	/// <summary>From the level map, once its hearts are in: the level's heart.</summary>
	static T OpenLevel<T>(int level) where T : Component
	{
		Host.Wait(3f);
		// Level numbers start at 0, so levels[0] opens level 1.
		Click("levels[" + level + "]");
		return Host.RunningScreen.GetComponent<T>();
	}

	/// <summary>Grooming from its intro to Next: each tool in turn, as a player would.</summary>
	static PreparationView Grooming()
	{
		PreparationView view = OpenLevel<PreparationView>(0);
		Host.Wait(4f);
		Drag("toothBrush", "Lips", 120);
		Host.Wait(0.5f);
		Drag("wipes", "leftFaceDirt", 110);
		Drag("wipes", "rightFaceDirt", 110);
		Host.Wait(0.5f);
		Drag("shirtButton", "Arrow", 3);
		Host.Wait(0.5f);
		Drag("hairBrush", "roughHair", 420);
		Host.Wait(0.5f);
		Drag("hand", "pimple1", 3);
		Host.Wait(1f);
		Click("magnifyingGlassPimple");
		// The five-second wait lets the magnifying glass play its pimple animation through to its
		// last sprite.
		Host.Wait(5f);
		return view;
	}

	/// <summary>The clinic from its chat to Next, checking each step as it goes.</summary>
	static ClinicView Clinic()
	{
		ClinicView view = OpenLevel<ClinicView>(1);
		Host.Wait(3.5f);
		Assert.StartsWith("Hi doc.", view.talkingText.text);
		Click("textBarButton");
		Host.Wait(3f);
		Assert.Equal("Sure!\nLet me take care for you..", view.talkingText.text);
		Host.Wait(7f);
		Assert.Equal(1.3f, view.character.transform.localScale.x, 3);
		Drag("soap", "Face", 80);
		// The 80-frame soap drag is expected to leave 70 foam pieces, and the short shower drag to
		// clear them all.
		Assert.Equal(70, view.faceSoapParent.transform.childCount);
		Drag("shower", "Face", 3);
		Assert.Equal(0, view.faceSoapParent.transform.childCount);
		Drag("steamer", "Face", 220);
		Host.Wait(0.5f);
		Drag("bowl", "bowlEndPoint", 3);
		Host.Wait(0.5f);
		foreach (string item in new[] { "gel", "cream", "pills", "bottle" })
		{
			Drag(item, "popUpCollider", 3);
		}
		Drag("popUpHand", "mixture", 3);
		Host.Wait(3f);
		Assert.All(view.popUpBowlItems, item => Assert.Equal(Vector3.one, item.transform.localScale));
		Assert.Equal(view.mixtureSprites.Last(), view.mixture.sprite);
		Drag("brush", "mask", 110);
		Assert.Equal(1f, view.mask.color.a);
		Host.Wait(6f);
		Click("water");
		Host.Wait(1f);
		Drag("medicine", "Lips", 3);
		Drag("glass", "Lips", 3);
		Assert.True(Printed("Sound: drinking"));
		Host.Wait(5f);
		Click("pyodine");
		Host.Wait(0.5f);
		Drag("cotton", "pimple1", 60);
		Host.Wait(2.5f);
		return view;
	}

	[Fact]
	public void GroomingUnlocksItsToolsInTurnAndThenLevel2()
	{
		Host.Start();
		Click("playButton");
		PreparationView view = Grooming();
		Assert.True(Printed("Sound: yawn"));
		Assert.False(view.badBreath.gameObject.activeSelf);
		Assert.True(view.leftFaceDirt.color.a <= 0f && view.rightFaceDirt.color.a <= 0f && view.roughHair.color.a <= 0.001f);
		Assert.True(view.shirt.activeSelf && !view.oldShirt.activeSelf && !view.pimple1.activeSelf);
		Assert.Equal(view.handClosed, view.magnifyingGlassHand.GetComponent<Image>().sprite);
		Assert.Equal(view.pimpleAnimationSprites.Last(), view.magnifyingGlassPimple.GetComponent<Image>().sprite);
		// Child 1 of each grid button is its tick image, full once that tool is done.
		Assert.All(view.gridButtons, button => Assert.Equal(1f, button.transform.GetChild(1).GetComponent<Image>().fillAmount));
		Assert.Equal(4, Count("Sound: sparkle"));
		Assert.Equal(0.3f, view.pimple2.transform.localScale.x, 3);
		Assert.True(view.characterOpenLips.activeSelf);
		// Progress is already saved before Next is clicked.
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedlevels"));
		Click("nextButton");
		Assert.True(Printed("Sound: levelComplete"));
		// The map replaces the level between 2.9 s and 3.1 s after Next.
		Host.Wait(2.9f);
		Assert.Equal("Preparation", Host.RunningScreen.name);
		Host.Wait(0.2f);
		Assert.Equal("LevelSelection", Host.RunningScreen.name);
		NoErrors();
	}

	[Fact]
	public void ClinicIsTreatedStepByStepAndUnlocksLevel3()
	{
		StartWithProgress(2);
		Click("playButton");
		ClinicView view = Clinic();
		Assert.True(Printed("Chartboost >> showCharboostInterstitial mainmenu"));
		Assert.True(view.pimple1.GetComponent<Image>().color.a <= 0.001f);
		Assert.Equal(0.15f, view.pimple2.transform.localScale.x, 3);
		// In the clinic, the first grid button keeps its tick in child 2 and the rest in child 1.
		Assert.All(view.gridButtons, button => Assert.Equal(1f, button.transform.GetChild(button == view.gridButtons[0] ? 2 : 1).GetComponent<Image>().fillAmount));
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedlevels"));
		Click("nextButton");
		Host.Wait(3.1f);
		Assert.Equal("LevelSelection", Host.RunningScreen.name);
		NoErrors();
	}

	[Fact]
	public void LockedToolsIgnoreDragsHomeLeavesAndReplaysKeepHigherProgress()
	{
		StartWithProgress(5);
		Click("playButton");
		PreparationView view = OpenLevel<PreparationView>(0);
		Host.Wait(4f);
		// Even with progress 5, a level starts with its later tools locked: the wipes drag fails
		// and the dirt keeps full alpha.
		Assert.False(Host.Drag("wipes", "leftFaceDirt", 10));
		Assert.Equal(1f, view.leftFaceDirt.color.a);
		Click("homeButton");
		Assert.Equal("LevelSelection", Host.RunningScreen.name);
		Grooming();
		Click("homeButton");
		Clinic();
		// Replaying levels 1 and 2 leaves the saved 5, not 2 or 3.
		Assert.Equal(5, PlayerPrefs.GetInt("unlockedlevels"));
		NoErrors();
	}
}
