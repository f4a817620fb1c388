/*
 * Checks what starting the game leaves behind: the item catalogues, the saved progress file and a
 * single GameManager. It then checks the idle pointer tween, the sound manager and the star
 * particle.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests : Play
{
	[Fact]
	public void BootLoadsTheCataloguesSavesFirstProgressAndKeepsOneGameManager()
	{
		Host.Start();
		GameManager manager = GameManager.instance;
		foreach (ArrayList list in new[] { manager.makeupLipsDataList, manager.makeupLipstickDataList, manager.cheekShadeDataList,
			manager.eyeShadeDataList, manager.eyelensDataList, manager.dressesDataList, manager.hairsDataList, manager.earringsDataList,
			manager.necklaceDataList, manager.shoesDataList })
		{
			Assert.Equal(8, list.Count);
		}
		Assert.Equal(3, manager.backgroundsDataList.Count);
		Assert.Equal("unlockedlevels=1", File.ReadAllText(prefsFile).Trim());

		GameObject second = new GameObject("GameManager");
		second.AddComponent<GameManager>();
		Host.Frame();
		// An extra GameManager is expected gone within one frame, while the first stays the
		// instance.
		Assert.True(second == null);
		Assert.Same(manager, GameManager.instance);
		NoErrors();

		// Starting again with saved progress 5 must not overwrite it with 1.
		StartWithProgress(5);
		Assert.Equal("unlockedlevels=5", File.ReadAllText(prefsFile).Trim());
	}

	[Fact]
	public void IdleAnimationMovesItsObjectUntilPaused()
	{
		Host.Start();
		GameObject tool = Scene.Boot<ActionManager>("tool", idle => idle.actionType = iTweenActionType.POINTERMOVE).gameObject;
		Host.Wait(0.2f);
		Vector3 moved = tool.transform.position;
		Assert.NotEqual(0f, moved.y);

		// While paused, the object must not move at all over 0.2 s; once resumed, it moves again.
		iTween.Pause(tool);
		Host.Wait(0.2f);
		Assert.Equal(moved, tool.transform.position);

		iTween.Resume(tool);
		Host.Wait(0.1f);
		Assert.NotEqual(moved, tool.transform.position);
		NoErrors();
	}

	[Fact]
	public void SoundsPlayOnceAndStarsVanishAfterFiveSeconds()
	{
		Host.Start();
		SoundManager sound = SoundManager.instance;
		// With no pimple clip, the call is expected to print nothing and raise no error.
		sound.pimple = null;
		sound.PlayPimpleSound();
		sound.PlayButtonClickSound();
		Assert.True(Printed("Sound: buttonClick"));
		Assert.DoesNotContain(Engine.Lines, l => l.Contains("pimple"));

		sound.PlayRubSoundLoop(true);
		// Starting the looping rub sound twice plays it only once.
		sound.PlayRubSoundLoop(true);
		Assert.Equal(1, Count("Sound plays: rubSound"));
		sound.PlayRubSoundLoop(false);
		Assert.True(Printed("Sound stops: rubSound"));

		RectTransform place = (RectTransform)new GameObject("place").transform;
		place.position = new Vector3(100f, 200f, 0f);
		ParticleManager.instance.ShowStarParticle(place);
		GameObject star = Find("starParticle(Clone)");
		Assert.Equal(place.position, star.transform.position);
		Assert.True(Printed("Sound: sparkle"));
		// The star lasts five seconds: it is still there at 4.9 s and gone by 5.1 s.
		Host.Wait(4.9f);
		Assert.True(star != null);
		Host.Wait(0.2f);
		Assert.True(star == null);
		NoErrors();
	}
}
