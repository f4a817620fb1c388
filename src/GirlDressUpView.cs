/*
 * Runs one dress-up level as a timed intro followed by five drag-and-drop steps. Invoke chains
 * slide the character in, then the item grid, then a self-restarting coroutine moves each
 * applicator onto its slot. The shared counter gridButtonsCount drives the rest:
 * OnCollisionOfGridItems raises it when an item lands, and EnableGridItem uses it to switch on the
 * next applicator and fill the marker of the finished one. At a count of 5 the grid slides out,
 * the Next button appears and the saved unlock count may rise. Tween helpers wrap iTween calls
 * whose completion callbacks are sent back to this object by method name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GirlDressUpView : MonoBehaviour
{
	/// <summary>
	/// Number of items dropped so far, from 0 to 5; it is also the index of the applicator and
	/// visual cue for the current step.
	/// </summary>
	int gridButtonsCount;
	/// <summary>
	/// Indexed by the id passed to OnCollisionOfGridItems; the star particle appears at that entry.
	/// </summary>
	public List<RectTransform> dressUpItemsPoints;
	/// <summary>
	/// In each button, child 0 is the applicator and child 1 is both its slot position and the
	/// Image that fills once the step is done.
	/// </summary>
	public List<GameObject> gridButtons;
		
	public RectTransform gridStartPoint;
	public RectTransform gridEndPoint;
	public RectTransform characterEndPoint;
	
	public GameObject character;
	public GameObject itemsGrid1;
	public GameObject starParticle;
	public GameObject homeButton;
	public GameObject nextButton;
	public GameObject defaultDress;
	public GameObject defaultShoes;
	/// <summary>
	/// Holds one child per step, shown by index while an applicator is dragged.
	/// </summary>
	public GameObject visualQueues;
	
	void Start()
	{
		GameManager.instance.currentScene = GameUtils.CURRENTSCENE_GIRLDRESSUPVIEW;
		
		gridButtonsCount = 0;
		// These methods are queued by name, so renaming SetViewContents or ShowMonetizationAd
		// would silently stop them from running.
		Invoke("SetViewContents", 0.1f);
		Invoke("ShowMonetizationAd", 0.2f);
	}

	void Update()
	{
	
	}
    
	void OnDisable()
    {
	    SoundManager.instance.StopSceneSounds();
	}
	
	//Do anything onLoad that need not be shown in GamePlay
	void ShowMonetizationAd()
	{
		ShowCharboostMethods.instance.showCharboostInterstitial(ShowCharboostMethods.TAG_CB_LOCATION_GAMESCREEN);
	}

	//Do anything onLoad that is shown in Game   Play
	void SetViewContents()
	{
		MoveCharacterIn();
	}
	/// <summary>
	/// Tweens only x and y to the target's world position. The callback named by onCompleteFunction
	/// is sent to this GameObject, so it must name a method on this component.
	/// </summary>
	void MoveAction(GameObject obj, RectTransform location, float time, iTween.EaseType actionType, 
			iTween.LoopType loopType, float delayTime = 0.0f, string onCompleteFunction = " ", int parameter = 0)
	{
		Hashtable hash = new Hashtable();
		
		hash.Add("x", location.position.x); 
		hash.Add("y", location.position.y);
		hash.Add("time", time);
		hash.Add("easetype", actionType);
		hash.Add("looptype", loopType);
		hash.Add("delay", delayTime);
		hash.Add("oncomplete", onCompleteFunction);
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncompleteparams", parameter);
		
		iTween.MoveTo(obj, hash);
	}
	/// <summary>
	/// Rotates to an absolute z angle in degrees rather than by a relative amount.
	/// </summary>
	void RotateAction(GameObject obj, float amount, float time, iTween.EaseType actionType, 
			iTween.LoopType loopType, float delayTime = 0.0f, string onCompleteFunction = " ", int parameter = 0)
	{
		Hashtable hash = new Hashtable();
		
		hash.Add("z", amount); 
		hash.Add("time", time);
		hash.Add("easetype", actionType);
		hash.Add("looptype", loopType);
		hash.Add("delay", delayTime);
		hash.Add("oncomplete", onCompleteFunction);
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncompleteparams", parameter);
		
		iTween.RotateTo(obj, hash);
	}
	/// <summary>
	/// Scales uniformly to the same factor on all three axes.
	/// </summary>
	void ScaleAction(GameObject obj, float amount, float time, iTween.EaseType actionType, 
			iTween.LoopType loopType, float delayTime = 0.0f, string onCompleteFunction = " ", int parameter = 0)
	{
		Hashtable hash = new Hashtable();
		
		hash.Add("scale", new Vector3(amount, amount, amount)); 
		hash.Add("time", time);
		hash.Add("easetype", actionType);
		hash.Add("looptype", loopType);
		hash.Add("delay", delayTime);
		hash.Add("oncomplete", onCompleteFunction);
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncompleteparams", parameter);
		
		iTween.ScaleTo(obj, hash);
	}

	/// <summary>
	/// Shakes position with a fixed sine ease; no ease type is passed in.
	/// </summary>
	void ShakeAction(GameObject shakeObject, float shakeAmount, float time, iTween.LoopType loopType, 
			float delayTime = 0.0f, string onCompleteFunction = " ", int parameter = 0)
	{
		Hashtable hash = new Hashtable();
		
		hash.Add("amount", new Vector3(shakeAmount, shakeAmount, shakeAmount));
		hash.Add("time", time);
		hash.Add("easetype", iTween.EaseType.easeInOutSine);
		hash.Add("looptype", loopType);
		hash.Add("delay", delayTime);
		hash.Add("oncomplete", onCompleteFunction);
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncompleteparams", parameter);
		
		iTween.ShakePosition(shakeObject, hash);
	}
	void MoveCharacterIn()
	{
		// The grid starts 0.5 s into this 0.7 s move, so the two slides overlap.
		MoveAction(character, characterEndPoint, 0.7f, iTween.EaseType.easeOutQuart, iTween.LoopType.none, 0.0f, " ", 0);
		Invoke("MoveItemsGrid1In", 0.5f);
 
	}
	
	void MoveItemsGrid1In()
	{
		MoveAction(itemsGrid1, gridEndPoint, 0.7f, iTween.EaseType.easeOutQuart, iTween.LoopType.none, 0.0f, " ", 0);
		// The applicators start 0.75 s after the grid, just after its 0.7 s slide ends.
		Invoke("MoveGrid1ApplicatorsIn", 0.75f);
	}
	void MoveGrid1ApplicatorsIn()
	{
		// The end index is inclusive, so applicators 0 to 4 (five in all) are moved in.
		StartCoroutine(MoveGirdApplicatorsIn(0,4));
	}
	
	void MoveItemsGrid1Out()
	{
		MoveAction(itemsGrid1, gridStartPoint, 0.7f, iTween.EaseType.easeOutQuart, iTween.LoopType.none, 0.3f, " ", 0);
	}

	
	void ShowMagicalStarParticle(RectTransform endPoint)
	{
		ParticleManager.instance.ShowStarMagicalParticle(endPoint);	
	}
	
	/// <summary>
	/// With a count of 0 this only enables applicator 0. From 1 to 4 it enables the applicator at
	/// the count and fills the marker of the previous one. At 5 there is no applicator left; the
	/// grid leaves, Next appears and the last marker fills. For example, after the third drop the
	/// count is 3, so applicator 3 is enabled and marker 2 fills.
	/// </summary>
	void EnableGridItem()
	{
		
		if(gridButtonsCount<5)
		{
			// Only the current step's applicator is switched on; later ones stay off until their
			// turn.
			gridButtons[gridButtonsCount].transform.GetChild(0).GetComponent<ApplicatorListener>().enabled = true;
			gridButtons[gridButtonsCount].transform.GetChild(0).GetComponent<ActionManager>().enabled = true;
		}
		if(gridButtonsCount>0)
		{
			if(gridButtonsCount == 5)
			{
				MoveItemsGrid1Out();
				nextButton.SetActive(true);
				// The saved count rises only from exactly 4 to 5, so replaying this level cannot
				// lower or skip progress.
				if(PlayerPrefs.GetInt("unlockedlevels")== 4)
				{
					PlayerPrefs.SetInt("unlockedlevels",5);
					PlayerPrefs.Save();
				}
			}
			gridButtons[gridButtonsCount-1].transform.GetChild(1).gameObject.SetActive(true);
			// Fills in steps of 0.1 every 0.04 s, about 0.4 s in all.
			StartCoroutine(FillAction(gridButtons[gridButtonsCount-1].transform.GetChild(1).GetComponent<Image>(),0.04f));
		}
		
	}

	/// <summary>
	/// Each pass moves one applicator onto its child-1 slot over 0.3 s, waits 0.2 s, then starts a
	/// fresh coroutine for the next index. Once startIndex passes endIndex, EnableGridItem runs
	/// with the count still at 0, which enables the first applicator.
	/// </summary>
	IEnumerator MoveGirdApplicatorsIn(int startIndex, int endIndex)
	{
		if(startIndex <=endIndex)
		{
			MoveAction(gridButtons[startIndex].transform.GetChild(0).gameObject,
					gridButtons[startIndex].transform.GetChild(1).gameObject.GetComponent<RectTransform>(), 
					0.3f, iTween.EaseType.easeOutQuart, iTween.LoopType.none, 0.0f, " ", 0);
			yield return new WaitForSeconds(0.2f);
			startIndex ++;
			StartCoroutine(MoveGirdApplicatorsIn(startIndex,endIndex));
		}
		else
		{
			EnableGridItem();
		}
	}
	
	/// <summary>
	/// Adds 0.1 per pass while the sum stays under 1.1, waits, then restarts itself until
	/// fillAmount equals 1. Image clamps fillAmount to 0..1, so an addition that overshoots lands
	/// on exactly 1. Starting from 0, about ten passes finish the fill.
	/// </summary>
	IEnumerator FillAction(Image img, float time)
	{
		if(img.fillAmount + 0.1f < 1.1f)
		{
			img.fillAmount +=0.1f;
			Debug.Log(img.fillAmount);
		yield return new WaitForSeconds(time);
		
		if(img.fillAmount == 1.0f)
		{
			StopCoroutine(FillAction(img,time));
			Debug.Log("Couroutine is Stopped");
		}
		else
		{
			StartCoroutine(FillAction(img,time));	
		}
		}
	}
	
	void GoToLevelSelectionScene()
	{
		NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
	}

	public void OnBeginDragOfApplicators()
	{
		// Uses the current step index, so visualQueues needs a child for each step the player can
		// drag.
		visualQueues.transform.GetChild(gridButtonsCount).gameObject.SetActive(true);
	}
	public void OnEndDragOfApplicators()
	{
		visualQueues.transform.GetChild(gridButtonsCount).gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The id picks the drop point and the item; id 1 skips the random dress-up sound, and ids 3
	/// and 4 hide the default dress and shoes.
	/// </summary>
	public void OnCollisionOfGridItems(int id)
	{
		if(id != 1)
		{
			SoundManager.instance.PlayRandomDressupSound();
		}
		SoundManager.instance.PlayButtonClickSound();	
		// The cue is hidden before the counter rises, so the cue of the step just finished is the
		// one turned off. The counter then rises before EnableGridItem so that the next applicator
		// is enabled.
		OnEndDragOfApplicators();
		gridButtonsCount ++;
		EnableGridItem();
		ShowMagicalStarParticle(dressUpItemsPoints[id]);

		if(id == 3)
		{
			defaultDress.SetActive(false);
		}
		if(id == 4)
		{
			defaultShoes.SetActive(false);
		}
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
		// Both buttons are hidden so neither can be pressed during the 3 s wait before level
		// selection loads.
		starParticle.SetActive(true);
		nextButton.SetActive(false);
		homeButton.SetActive(false);
		Invoke("GoToLevelSelectionScene",3.0f);
	}
}
