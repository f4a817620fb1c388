/*
 * Runs the preparation level as a timed chain: Start records the scene name, then Invoke calls by
 * method name slide in the character, the item grid and five applicators, after which
 * EnableGridItem unlocks the first applicator. Collision handlers called from outside fade a dirt
 * image and fill the progress bar a little on each call. When a task finishes, its handler resets
 * the applicator, advances both counters and calls EnableGridItem, which ticks the finished slot
 * and unlocks the next one. The hand task instead runs a magnifying-glass pimple sequence that
 * ends in ChangeLips, which shows the Next button and unlocks level 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PreparationView : MonoBehaviour
{
	/// <summary>
	/// Index into visualQues of the cue shown while an applicator is held; the hand task does not
	/// advance it.
	/// </summary>
	private int visualQuesCount;
	/// <summary>
	/// Number of finished grid tasks; it picks the next applicator to unlock, which slot gets a
	/// tick, and whether the progress bar slides in (counts 0, 1 and 3).
	/// </summary>
	private int gridButtonsCount;

	public List<Sprite> pimpleAnimationSprites;
	public List<GameObject> visualQues;
	public List<GameObject> gridButtons;

	public RectTransform gridStartPoint;
	public RectTransform gridEndPoint;
	public RectTransform magnifyingGlassStartPoint;
	public RectTransform magnifyingGlassEndPoint;
	public RectTransform progressBarStartPoint;
	public RectTransform progressBarEndPoint;
	public RectTransform characterEndPoint;

	public Sprite handClosed;

	public Image leftFaceDirt;
	public Image rightFaceDirt;
	public Image badBreath;
	public Image roughHair;
	public Image wipesDust;
	public Image bar;

	public GameObject toothBrush;
	public GameObject shirtButton;
	public GameObject shirt;
	public GameObject oldShirt;
	public GameObject hairBrush;
	public GameObject hand;
	public GameObject wipes;
	public GameObject magnifyingGlass;
	public GameObject pimple1;
	public GameObject pimple2;
	public GameObject magnifyingGlassHand;
	public GameObject magnifyingGlassPimple;
	public GameObject character;
	public GameObject characterOpenLips;
	public GameObject itemsGrid1;
	public GameObject progressBar;
	public GameObject starParticle;
	public GameObject homeButton;
	public GameObject nextButton;
	public GameObject foamParticles;

	private void Start()
	{
		visualQuesCount = 0;
		gridButtonsCount = 0;
		GameManager.instance.currentScene = GameUtils.CURRENTSCENE_PREPARATIONVIEW;
		// The chain continues through method names passed to Invoke as strings, so renaming any of
		// them silently stops the sequence.
		Invoke("SetViewContents", 0.2f);
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
		// Stops every running iTween, so no tween keeps moving objects or sends oncomplete
		// messages to this view after it is gone.
		iTween.Stop();
	}

	private void OnDisable()
	{
		// Without this, leaving the scene during a rub would keep the looping rub sound playing.
		SoundManager.instance.PlayRubSoundLoop(false);
		SoundManager.instance.StopSceneSounds();
	}

	private void SetViewContents()
	{
		SoundManager.instance.PlayYawnSound();
		Invoke("MoveCharacterIn", 0.5f);
	}

	private void MoveCharacterIn()
	{
		MoveAction(character, characterEndPoint, 0.7f, iTween.EaseType.easeInOutBack, 0f, " ");
		Invoke("MoveItemsGrid1In", 0.5f);
	}

	private void MoveItemsGrid1In()
	{
		MoveAction(itemsGrid1, gridEndPoint, 0.7f, iTween.EaseType.easeInOutBack, 0f, " ");
		Invoke("MoveGrid1ApplicatorsIn", 0.75f);
	}

	private void MoveGrid1ApplicatorsIn()
	{
		// Both indices are inclusive, so buttons 0 through 4 slide in, and gridButtons needs at
		// least five entries.
		StartCoroutine(MoveGirdApplicatorsIn(0, 4));
	}

	private void MoveItemsGrid1Out()
	{
		MoveAction(itemsGrid1, gridStartPoint, 0.7f, iTween.EaseType.easeInOutBack, 0f, " ");
	}

	private void ShowMagicalStarParticle()
	{
		if (gridButtonsCount > 0)
		{
			ParticleManager.instance.ShowStarMagicalParticle(characterEndPoint);
		}
	}

	private void EnableGridItem()
	{
		// At a count of 5 all tasks are done, so no applicator is left to unlock.
		if (gridButtonsCount < 5)
		{
			Transform applicator = gridButtons[gridButtonsCount].transform;
			// Making it the last sibling draws it above the other grid buttons while it is
			// dragged.
			applicator.SetAsLastSibling();
			applicator.GetChild(0).GetComponent<ApplicatorListener>().enabled = true;
			applicator.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
			applicator.GetChild(0).GetComponent<ActionManager>().enabled = true;
		}

		if (gridButtonsCount > 0)
		{
			// The fifth completion skips the star burst; the level ends through ChangeLips
			// instead.
			if (gridButtonsCount != 5)
			{
				Invoke("ShowMagicalStarParticle", 0.5f);
			}

			// Child 1 of a grid button is its tick image, the same RectTransform the applicator
			// slid onto. It fills by 0.1 every 0.04 s, so from empty it takes ten steps, or 0.4 s.
			Transform tick = gridButtons[gridButtonsCount - 1].transform.GetChild(1);
			tick.gameObject.SetActive(true);
			StartCoroutine(FillAction(tick.GetComponent<Image>(), 0.04f));
		}
	}

	private void MoveProgressBarIn()
	{
		MoveAction(progressBar, progressBarEndPoint, 0.5f, iTween.EaseType.easeInOutBack, 0f, " ");
	}

	private void MoveProgressBarOut()
	{
		// ResetProgressBar is sent to this view only when the move finishes, so the bar empties
		// after it has left the screen.
		MoveAction(progressBar, progressBarStartPoint, 0.3f, iTween.EaseType.easeInOutBack, 0f, "ResetProgressBar");
	}

	private void ResetProgressBar()
	{
		bar.fillAmount = 0f;
	}

	private void SetProgressBar(float fillamount)
	{
		// This adds to the fill rather than setting it. Image.fillAmount clamps to 0–1, so calls
		// made after the bar is full leave it at 1.
		bar.fillAmount += fillamount;
	}

	private void GoToLevelSelectionScene()
	{
		NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
	}

	private void MoveAction(GameObject obj, RectTransform pos, float time, iTween.EaseType type, float delayTime = 0f, string onCompleteFunction = " ")
	{
		Hashtable args = new Hashtable();
		// Targets the marker's world position. oncompletetarget sends the callback name to this
		// view's GameObject, where methods such as ResetProgressBar live.
		args.Add("x", pos.position.x);
		args.Add("y", pos.position.y);
		args.Add("time", time);
		args.Add("easetype", type);
		args.Add("delay", delayTime);
		args.Add("oncomplete", onCompleteFunction);
		args.Add("oncompletetarget", gameObject);
		iTween.MoveTo(obj, args);
	}

	private void ScaleAction(GameObject obj, float ScaleFactor, float time, iTween.EaseType type)
	{
		Hashtable args = new Hashtable();
		// A scale of 0 shrinks the object to nothing, which is how the magnifying-glass pimple is
		// hidden.
		args.Add("scale", new Vector3(ScaleFactor, ScaleFactor, 0f));
		args.Add("time", time);
		args.Add("easetype", type);
		iTween.ScaleTo(obj, args);
	}

	private void ShowPimple()
	{
		magnifyingGlassPimple.SetActive(true);
		magnifyingGlassHand.SetActive(true);
		pimple1.SetActive(false);
	}

	private void MoveMagnifyingGlassAway()
	{
		ScaleAction(magnifyingGlassPimple, 0f, 0.25f, iTween.EaseType.linear);
		magnifyingGlassHand.SetActive(false);
		// Ticks the slot counted in OnCollisionOfHand; ShowPimple2 then follows 1.5 s later, and
		// ChangeLips 1 s after that.
		EnableGridItem();
		MoveAction(magnifyingGlass, magnifyingGlassStartPoint, 0.5f, iTween.EaseType.easeInBack, 0.25f, " ");
		Invoke("ShowPimple2", 1.5f);
	}

	private void ShowPimple2()
	{
		SoundManager.instance.PlayPimplePopSound();
		ScaleAction(pimple2, 0.3f, 1f, iTween.EaseType.linear);
		Invoke("ChangeLips", 1f);
	}

	private void ChangeLips()
	{
		SoundManager.instance.PlayOhNoSound();
		MoveItemsGrid1Out();
		characterOpenLips.SetActive(true);
		nextButton.SetActive(true);

		// Only raises the unlock from 1 to 2; a higher saved value is left alone.
		if (PlayerPrefs.GetInt("unlockedlevels") == 1)
		{
			PlayerPrefs.SetInt("unlockedlevels", 2);
			PlayerPrefs.Save();
		}
	}

	public void onTouchBeganApplicator()
	{
		// Only these three counts are progress-bar tasks; the other tasks finish in a single
		// collision.
		if (gridButtonsCount == 0 || gridButtonsCount == 1 || gridButtonsCount == 3)
		{
			MoveProgressBarIn();
		}
		// visualQuesCount must stay below visualQues.Count.
		visualQues[visualQuesCount].SetActive(true);
	}

	public void onTouchEndApplicator()
	{
		visualQues[visualQuesCount].SetActive(false);
	}

	public void OnCollisionOfToothBrushWithLips()
	{
		// Each call adds 0.01, so from an empty bar about 100 calls finish the task, and badBreath
		// loses 0.008 alpha per call, or 0.8 in total.
		if (bar.fillAmount < 1f)
		{
			foamParticles.SetActive(true);
			// Building a new color keeps RGB white and changes only the alpha.
			badBreath.color = new Color(1f, 1f, 1f, badBreath.color.a - 0.008f);
			SetProgressBar(0.01f);
		}
		else
		{
			badBreath.gameObject.SetActive(false);
			foamParticles.SetActive(false);
			SoundManager.instance.PlayRubSoundLoop(false);
			SoundManager.instance.PlaySwooshSound();
			toothBrush.GetComponent<ApplicatorListener>().enabled = false;
			toothBrush.GetComponent<BoxCollider2D>().enabled = false;
			toothBrush.transform.localPosition = Vector3.zero;
			toothBrush.GetComponent<Image>().color = Color.white;
			toothBrush.transform.GetChild(0).gameObject.SetActive(false);
			MoveProgressBarOut();
			onTouchEndApplicator();
			// Both counters advance before EnableGridItem, which reads gridButtonsCount to tick
			// this slot and unlock the next.
			visualQuesCount++;
			gridButtonsCount++;
			EnableGridItem();
		}
	}

	public void OnExitCollisionOfToothBrush()
	{
		foamParticles.SetActive(false);
	}

	public void OnCollisionOfWipes()
	{
		// Finishing depends on both dirt images reaching zero alpha, not on the bar. Only the side
		// named by faceDirtPosition is cleaned here, so the other side must already be
		// transparent.
		if (leftFaceDirt.color.a > 0f || rightFaceDirt.color.a > 0f)
		{
			switch (GameManager.instance.faceDirtPosition)
			{
				case "left":
					if (leftFaceDirt.color.a > 0f)
					{
						// Example: a fully opaque side needs 100 calls at 0.01 each, which leaves
						// the bar at 0.5 (0.005 per call) and gives wipesDust 0.5 alpha.
						leftFaceDirt.color = new Color(1f, 1f, 1f, leftFaceDirt.color.a - 0.01f);
						SetProgressBar(0.005f);
						wipesDust.color = new Color(1f, 1f, 1f, wipesDust.color.a + 0.005f);
					}
					break;
				case "right":
					if (rightFaceDirt.color.a > 0f)
					{
						rightFaceDirt.color = new Color(1f, 1f, 1f, rightFaceDirt.color.a - 0.01f);
						SetProgressBar(0.005f);
						wipesDust.color = new Color(1f, 1f, 1f, wipesDust.color.a + 0.005f);
					}
					break;
			}
		}
		else
		{
			// Forced to full because the wipe task only fills the bar halfway.
			bar.fillAmount = 1f;
			SoundManager.instance.PlayRubSoundLoop(false);
			SoundManager.instance.PlaySwooshSound();
			wipes.GetComponent<ApplicatorListener>().enabled = false;
			wipes.GetComponent<BoxCollider2D>().enabled = false;
			wipes.transform.localPosition = Vector3.zero;
			wipes.GetComponent<Image>().color = Color.white;
			wipes.transform.GetChild(0).gameObject.SetActive(false);
			MoveProgressBarOut();
			onTouchEndApplicator();
			visualQuesCount++;
			gridButtonsCount++;
			EnableGridItem();
		}
	}

	public void OnCollisionOfHairBrush()
	{
		if (bar.fillAmount < 1f)
		{
			// At 0.0025 per call, 400 calls fill an empty bar and lower roughHair's alpha by 1.
			roughHair.color = new Color(1f, 1f, 1f, roughHair.color.a - 0.0025f);
			SetProgressBar(0.0025f);
		}
		else
		{
			SoundManager.instance.PlayRubSoundLoop(false);
			SoundManager.instance.PlaySwooshSound();
			hairBrush.GetComponent<ApplicatorListener>().enabled = false;
			hairBrush.GetComponent<BoxCollider2D>().enabled = false;
			hairBrush.transform.GetChild(0).gameObject.SetActive(false);
			hairBrush.transform.localPosition = Vector3.zero;
			hairBrush.transform.localScale = Vector3.one;
			MoveProgressBarOut();
			onTouchEndApplicator();
			visualQuesCount++;
			gridButtonsCount++;
			EnableGridItem();
		}
	}

	public void OnCollisionOfHand()
	{
		SoundManager.instance.PlaySwooshSound();
		hand.GetComponent<ApplicatorListener>().enabled = false;
		hand.GetComponent<BoxCollider2D>().enabled = false;
		hand.transform.localPosition = Vector3.zero;
		// Counts the task but leaves the tick to MoveMagnifyingGlassAway, which calls
		// EnableGridItem after the pimple has been squeezed.
		gridButtonsCount++;
		MoveAction(magnifyingGlass, magnifyingGlassEndPoint, 0.5f, iTween.EaseType.easeOutBack, 0f, " ");
		onTouchEndApplicator();
		// The 0.5 s delay matches the magnifying-glass move above.
		Invoke("ShowPimple", 0.5f);
	}

	public void OnCollisionShirt()
	{
		SoundManager.instance.PlaySwooshSound();
		shirt.SetActive(true);
		oldShirt.SetActive(false);
		shirtButton.GetComponent<ApplicatorListener>().enabled = false;
		shirtButton.GetComponent<BoxCollider2D>().enabled = false;
		shirtButton.transform.localPosition = Vector3.zero;
		onTouchEndApplicator();
		visualQuesCount++;
		gridButtonsCount++;
		EnableGridItem();
	}

	public void OnHandClicked()
	{
		// Disabling the button stops more clicks from starting the animation and the delayed call
		// again.
		magnifyingGlassPimple.GetComponent<Button>().enabled = false;
		magnifyingGlassHand.GetComponent<Image>().sprite = handClosed;
		SoundManager.instance.PlayPimpleSound();
		// Frame k appears after (k+1) × 0.1 s, so 15 sprites finish at 1.5 s.
		// MoveMagnifyingGlassAway is invoked at 1.5 s whatever the sprite count.
		StartCoroutine(PlayAnimations(0, pimpleAnimationSprites.Count, 0.1f, magnifyingGlassPimple.GetComponent<Image>(), pimpleAnimationSprites));
		Invoke("MoveMagnifyingGlassAway", 1.5f);
	}

	public void OnHomeButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound();
		NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
	}

	public void OnNextButtonClick()
	{
		SoundManager.instance.PlayLevelCompleteSound();
		SoundManager.instance.PlayButtonClickSound();
		starParticle.SetActive(true);
		// Hiding both buttons keeps another click from starting a second navigation during the 3 s
		// wait.
		nextButton.SetActive(false);
		homeButton.SetActive(false);
		Invoke("GoToLevelSelectionScene", 3f);
	}

	private IEnumerator MoveGirdApplicatorsIn(int startIndex, int endIndex)
	{
		// Each step starts a new coroutine for the next index, so for 0..4 the five slides start
		// 0.2 s apart before the first item is unlocked.
		if (startIndex <= endIndex)
		{
			Transform gridButton = gridButtons[startIndex].transform;
			MoveAction(gridButton.GetChild(0).gameObject, gridButton.GetChild(1).GetComponent<RectTransform>(), 0.3f, iTween.EaseType.easeInOutBack, 0f, " ");
			yield return new WaitForSeconds(0.2f);
			startIndex++;
			StartCoroutine(MoveGirdApplicatorsIn(startIndex, endIndex));
		}
		else
		{
			EnableGridItem();
		}
	}

	private IEnumerator FillAction(Image img, float time)
	{
		// Runs only while fillAmount is below 1. The clamp makes repeated 0.1 additions land
		// exactly on 1, so the equality check below ends the chain.
		if (img.fillAmount + 0.1f < 1.1f)
		{
			img.fillAmount += 0.1f;
			Debug.Log(img.fillAmount);
			yield return new WaitForSeconds(time);

			if (img.fillAmount == 1f)
			{
				StopCoroutine(FillAction(img, time));
				Debug.Log("Couroutine is Stopped");
			}
			else
			{
				StartCoroutine(FillAction(img, time));
			}
		}
	}

	private IEnumerator PlayAnimations(int animationNumber, int totalAnimations, float delayTime, Image animationImage, List<Sprite> animationSprites)
	{
		// The delay comes before every frame, including the first.
		yield return new WaitForSeconds(delayTime);

		if (animationNumber < totalAnimations)
		{
			animationImage.sprite = animationSprites[animationNumber];
			animationImage.SetNativeSize();
			animationNumber++;
			StartCoroutine(PlayAnimations(animationNumber, totalAnimations, delayTime, animationImage, animationSprites));
		}
		else
		{
			animationNumber = 0;
			StopCoroutine(PlayAnimations(animationNumber, totalAnimations, delayTime, animationImage, animationSprites));
		}
	}
}
