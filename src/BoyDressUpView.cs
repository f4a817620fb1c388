/*
 * Runs a timed, step-by-step grooming and dress-up level. After the character and an item grid
 * slide in, five grid applicators unlock one at a time, and each finished step fills its button
 * and enables the next. gridButtonsCount is the shared stage index (0 cream, 1 spray, 2 to 4
 * dress-up items, 5 done), read by the collision handlers, the cue toggles and EnableGridItem.
 * Sequencing relies on string-named Invoke calls and self-restarting coroutines, so renaming a
 * method breaks its caller without a compile error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoyDressUpView : MonoBehaviour
{
	public List<RectTransform> creamEndPoints;
	public List<RectTransform> dressUpItemsEndPoints;
	public List<GameObject> gridButtons;
	public List<GameObject> creamDrop;
	public RectTransform gridStartPoint;
	public RectTransform gridEndPoint;
	public RectTransform characterEndPoint;
	public RectTransform sprayParticle;
	public Image leftSmell;
	public Image rightSmell;
	public Image dirt;
	public GameObject character;
	public GameObject itemsGrid1;
	public GameObject starParticle;
	public GameObject homeButton;
	public GameObject nextButton;
	public GameObject defaultDress;
	public GameObject defaultShoes;
	public GameObject cream;
	public GameObject spray;
	public GameObject visualQueues;

	/// <summary>
	/// Stage index from 0 to 5. It also picks which grid button to enable, which cue child to show
	/// and which dressUpItemsEndPoints entry to use (index minus 2).
	/// </summary>
	int gridButtonsCount;
	/// <summary>
	/// Number of cream dabs done, from 0 to 3. It indexes creamEndPoints and creamDrop, so both
	/// lists need at least three entries.
	/// </summary>
	int creamCount;
	/// <summary>
	/// Spray hits so far; the spray stage ends when this reaches 2.
	/// </summary>
	int sprayCount;


	void Start()
	{
		GameManager.instance.currentScene = GameUtils.CURRENTSCENE_BOYDRESSUPVIEW;
		gridButtonsCount = 0;
		creamCount = 0;
		sprayCount = 0;
		// Startup is delayed by 0.1 s. The chain then runs: character in, grid in 0.5 s later,
		// applicators in 0.75 s after that.
		Invoke("SetViewContents", 0.1f);
	}

	void Update()
	{
		
	}

	void OnDisable()
	{
		// Stops scene sounds whenever this view is disabled.
		SoundManager.instance.StopSceneSounds();
	}

	void SetViewContents()
	{
		MoveCharacterIn();
	}

//------------------------------------------------------Animator Methods-----------------------------------------------------------------
	void MoveAction(GameObject obj, RectTransform location, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter=0)
	{
		// Builds an iTween argument table. oncompletetarget is this view's object, so any
		// oncomplete name must be a method on this component; the other helpers below follow the
		// same pattern.
		Hashtable hashtable = new Hashtable();
		hashtable.Add("x",location.position.x);
		hashtable.Add("y",location.position.y);
		hashtable.Add("time",time);
		hashtable.Add("easetype",actionType);
		hashtable.Add("looptype",loopType);
		hashtable.Add("delay",delayTime);
		hashtable.Add("oncomplete",onCompleteFunction);
		hashtable.Add("oncompletetarget",this.gameObject);
		hashtable.Add("oncompleteparams",parameter);
		iTween.MoveTo(obj, hashtable);
	}

	void RotateAction(GameObject obj, float amount, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter=0)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("z",amount);
		hashtable.Add("time",time);
		hashtable.Add("easetype",actionType);
		hashtable.Add("looptype",loopType);
		hashtable.Add("delay",delayTime);
		hashtable.Add("oncomplete",onCompleteFunction);
		hashtable.Add("oncompletetarget",this.gameObject);
		hashtable.Add("oncompleteparams",parameter);
		iTween.RotateTo(obj, hashtable);
	}

	void ScaleAction(GameObject obj, float amount, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter=0)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("scale", new Vector3(amount, amount, amount));
		hashtable.Add("time",time);
		hashtable.Add("easetype",actionType);
		hashtable.Add("looptype",loopType);
		hashtable.Add("delay",delayTime);
		hashtable.Add("oncomplete",onCompleteFunction);
		hashtable.Add("oncompletetarget",this.gameObject);
		hashtable.Add("oncompleteparams",parameter);
		iTween.ScaleTo(obj, hashtable);
	}

	void ShakeAction(GameObject shakeObject, float shakeAmount, float time, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter=0)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("amount", new Vector3(shakeAmount, shakeAmount, shakeAmount));
		hashtable.Add("time",time);
		// Shake always uses easeInCubic; callers cannot choose the ease.
		hashtable.Add("easetype",iTween.EaseType.easeInCubic);
		hashtable.Add("looptype",loopType);
		hashtable.Add("delay",delayTime);
		hashtable.Add("oncomplete",onCompleteFunction);
		hashtable.Add("oncompletetarget",this.gameObject);
		hashtable.Add("oncompleteparams",parameter);
		iTween.ShakePosition(shakeObject, hashtable);
	}

	void MoveCharacterIn()
	{
		MoveAction(character, characterEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
		SoundManager.instance.PlayMaleYawnSound();
		Invoke("MoveItemsGrid1In", 0.5f);
	}

	void MoveItemsGrid1In()
	{
		MoveAction(itemsGrid1, gridEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);

		Invoke("MoveGrid1ApplicatorsIn", 0.75f);
	}

	void MoveGrid1ApplicatorsIn()
	{
		// Slides the applicators at indices 0 to 4 into place, then enables the first one.
		StartCoroutine(MoveGirdApplicatorsIn(0, 4));
	}

	void MoveItemsGrid1Out()
	{
		MoveAction(itemsGrid1, gridStartPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none, 0.3f);
	}

	//-----------------------------------------------------User Defined Methods-------------------------------------------------------------
	void ShowMagicalStarParticle(RectTransform endPoint)
	{
		ParticleManager.instance.ShowStarMagicalParticle(endPoint);
	}

	void MoveCream()
	{
		// Runs three passes, one per cream end point. Each pass moves at 0 s, scales down at 0.4
		// s, shows the drop with sound at 0.6 s, fades and increments creamCount at 0.8 s, and
		// starts the next pass at 1.2 s, so the increment lands before the next pass reads
		// creamCount.
		if(creamCount < 3)
		{
			MoveAction(cream, creamEndPoints[creamCount], 0.4f, iTween.EaseType.easeInBack, iTween.LoopType.none);
	
			Invoke("CreamScaleDownAction", 0.4f);
			Invoke("MoveCream", 1.2f);
		}
		else
		{
			// After the third pass the spray step is enabled at 0.5 s, before the star particle
			// appears at 1 s.
			Invoke("ShowParticle", 1);
			Invoke("EnableSpray", 0.5f);
		}
	}

	void ShowParticle()
	{
		ShowMagicalStarParticle(dirt.GetComponent<RectTransform>());
	}

	void EnableSpray()
	{
		// Returns the cream to its local origin and full scale after the 0.75 and 0.8 scaling.
		cream.transform.localPosition = Vector3.zero;
		cream.transform.localScale = Vector3.one;
		gridButtonsCount++;
		EnableGridItem();
	}

	void CreamScaleDownAction()
	{
		ScaleAction(cream, 0.75f, 0.2f, iTween.EaseType.easeInOutSine, iTween.LoopType.none);
		Invoke("CreamScaleUpAction", 0.21f);
		Invoke("ShowCreamDrop", 0.2f);
	}

	void CreamScaleUpAction()
	{
		ScaleAction(cream, 0.8f, 0.2f, iTween.EaseType.easeInOutSine, iTween.LoopType.none);
	}

	void ShowCreamDrop()
	{
		SoundManager.instance.PlayCreamApplySound();
		ScaleAction(creamDrop[creamCount], 1, 0.2f, iTween.EaseType.easeOutBounce, iTween.LoopType.none);
		Invoke("StartFadeOutCream", 0.2f);
	}

	void StartFadeOutCream()
	{
		StartCoroutine(FadeOutAction(creamDrop[creamCount].GetComponent<Image>(), 0.1f));
		// Starts another fade on dirt each pass, so after three passes three fades run on it at
		// once, each lowering alpha by 0.1 every 0.7 s.
		StartCoroutine(FadeOutAction(dirt, 0.7f));
		creamCount++;
	}


	void EnableGridItem()
	{
		// Enables the applicator for the current stage; at stage 5 there is no button left to
		// enable.
		if(gridButtonsCount < 5)
		{
			gridButtons[gridButtonsCount].transform.GetChild(0).GetComponent<ApplicatorListener>().enabled = true;
			gridButtons[gridButtonsCount].transform.GetChild(0).GetComponent<ActionManager>().enabled = true;
		}
		// For every stage after the first, the previous button's child 1 is shown and filled as a
		// completion mark. At stage 5 the grid also leaves, Next appears, and the saved unlock
		// value moves from 3 to 4 only if it was exactly 3.
		if(gridButtonsCount > 0)
		{
			if(gridButtonsCount == 5)
			{
				MoveItemsGrid1Out();
				nextButton.SetActive(true);
		
				if(PlayerPrefs.GetInt("unlockedlevels") == 3)
				{
					PlayerPrefs.SetInt("unlockedlevels", 4);
					PlayerPrefs.Save();
				}
			}
			gridButtons[gridButtonsCount-1].transform.GetChild(1).gameObject.SetActive(true);
			StartCoroutine(FillAction(gridButtons[gridButtonsCount-1].transform.GetChild(1).GetComponent<Image>(), 0.04f));
		}

	}

	void GoToLevelSelectionScene()
	{
		NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
	}

	void DisableSprayParticle()
	{
		spray.transform.GetChild(0).gameObject.SetActive(false);
		spray.transform.localPosition = Vector3.zero;
		// Before the second spray hit the spray can be dragged again; the second hit moves on to
		// stage 2.
		if(sprayCount != 2)
		{
			spray.GetComponent<ApplicatorListener>().enabled = true;
		}
		else
		{
			ShowMagicalStarParticle(sprayParticle);
			OnEndDragOfApplicators();
			gridButtonsCount++;
			EnableGridItem();
		}
	}

	void PlaySpraySound()
	{
		SoundManager.instance.PlaySpraySound();
	}

//-------------------------------------------------Event Listeners-----------------------------------------------------------------------
	public void OnBeginDragOfApplicators()
	{
		// Shows the cue child whose index matches the current stage, so visualQueues needs a child
		// for each draggable stage.
		visualQueues.transform.GetChild(gridButtonsCount).gameObject.SetActive(true);
	}

	public void OnEndDragOfApplicators()
	{
		visualQueues.transform.GetChild(gridButtonsCount).gameObject.SetActive(false);
	}

	public void OnCollisionOfCream()
	{
		OnEndDragOfApplicators();
		MoveCream();
	}

	public void OnCollisionOfSprayWithLeftSmell()
	{
		OnEndDragOfApplicators();
		Invoke("PlaySpraySound", 0.5f);
		sprayCount++;
		// Dragging stays disabled while the spray particle plays for 1 s; DisableSprayParticle
		// then re-enables the spray or moves on.
		spray.GetComponent<ApplicatorListener>().enabled = false;
		spray.transform.GetChild(0).gameObject.SetActive(true);
		StartCoroutine(FadeOutAction(leftSmell, 0.2f));
		Invoke("DisableSprayParticle", 1);
	}

	public void OnCollisionOfSprayWithRightSmell()
	{
		OnEndDragOfApplicators();
		Invoke("PlaySpraySound", 0.5f);
		sprayCount++;
		spray.GetComponent<ApplicatorListener>().enabled = false;
		spray.transform.GetChild(0).gameObject.SetActive(true);
		StartCoroutine(FadeOutAction(rightSmell, 0.2f));
		Invoke("DisableSprayParticle", 1);
	}

	public void OnCollisionOfGlassesDressAndShoes()
	{
		SoundManager.instance.PlayButtonClickSound();
		// Stages 2, 3 and 4 map to end points 0, 1 and 2. Stage 3 hides the default dress and
		// stage 4 hides the default shoes.
		ShowMagicalStarParticle(dressUpItemsEndPoints[gridButtonsCount - 2]);
		if(gridButtonsCount == 3)
		{
			defaultDress.SetActive(false);
		}
		if(gridButtonsCount == 4)
		{
			defaultShoes.SetActive(false);
		}
		OnEndDragOfApplicators();
		gridButtonsCount++;
		EnableGridItem();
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
		// Hiding both buttons stops either from being pressed during the 3 s before the scene
		// changes.
		nextButton.SetActive(false);
		homeButton.SetActive(false);
		Invoke("GoToLevelSelectionScene", 3);
	}

	IEnumerator MoveGirdApplicatorsIn(int startIndex, int endIndex)
	{
		// Each call moves one applicator (child 0) onto its slot (child 1), then starts a new
		// coroutine for the next index 0.2 s later. With 0 to 4, the call past index 4 ends the
		// chain and runs EnableGridItem at stage 0.
		if(startIndex <= endIndex)
		{
			MoveAction(gridButtons[startIndex].transform.GetChild(0).gameObject, gridButtons[startIndex].transform.GetChild(1).gameObject.GetComponent<RectTransform>(), 0.3f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
			yield return new WaitForSeconds(0.2f);
			startIndex++;
			StartCoroutine(MoveGirdApplicatorsIn(startIndex, endIndex));
		}
		else
		{
			EnableGridItem();
		}
	}

	IEnumerator FillAction(Image img, float time)
	{
		// Raises fillAmount by 0.1 each step, waiting time seconds between steps, and restarts
		// itself until fillAmount equals 1 or another 0.1 would pass 1.1. From 0 with a time of
		// 0.04 this takes about ten steps, roughly 0.4 s.
		if(img.fillAmount + 0.1f < 1.1f)
		{
			img.fillAmount += 0.1f;
			Debug.Log(img.fillAmount);
			yield return new WaitForSeconds(time);
			if(img.fillAmount == 1)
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

	IEnumerator FadeOutAction(Image img, float time)
	{
		// Lowers alpha by 0.1 per step and restarts while alpha is above 0. From alpha 1 at 0.2 s
		// per step, a smell fades in about ten steps, roughly 2 s.
		if(img.color.a > 0)
		{
			img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - 0.1f);
			yield return new WaitForSeconds(time);
			StartCoroutine(FadeOutAction(img, time));
		}
		else if(img.color.a < 0)
		{
			StopCoroutine(FadeOutAction(img, time));
		}
	}
}
