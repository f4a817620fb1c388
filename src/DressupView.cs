/*
 * Runs the dress-up level: the character and a grid of category buttons slide in, each category
 * opens its own item panel, and picking an item flies a copy of it onto the character. NextArr
 * records which slots have been filled, indexed as the click handlers pass them: 0 dress, 1 hair,
 * 2 earring, 3 necklace, 4 shoes. Once every slot is set, ShowNext shows the next button and
 * unlocks a level. flagBtnClick works as a lock so only one item animation runs at a time. The
 * next button saves a clone of the finished character in the player for the following scene and
 * then returns to level selection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class DressupView : MonoBehaviour {

	public GameObject character;
	public RectTransform characterEndPoint;
	public GameObject characterEyes;
	public Image dress;
	public Image defaultHairs;
	public Image hairs;
	public Image earring;
	public Image necklace;
	public Image shoes;

	public List<RectTransform> characterEndPoints;
	/// <summary>
	/// False while MoveCurrentItem is animating. The click handlers check it before loading a
	/// sprite, so clicks during an animation leave currentItem untouched.
	/// </summary>
	private bool flagBtnClick;
	public Image currentItem;
	public GameObject buttonsGrid;
	public RectTransform buttonsEndPoint;
	public List<GameObject> itemsGrid;
	public List<GameObject> scrollContentItems;
	public List<RectTransform> itemsEndPoints;
	public GameObject gridsParent;
	public RectTransform gridStartPoint;
	public RectTransform gridEndPoint;
	public List<GameObject> gridButtons;
	public GameObject starParticle;
	public GameObject homeButton;
	public GameObject nextButton;
	/// <summary>
	/// Recounted from zero on every ShowNext call; holds the number of filled slots.
	/// </summary>
	int nextCount;
	/// <summary>
	/// One entry per slot index passed by the click handlers; 1 means an item has been applied.
	/// </summary>
	int[] NextArr ;

	void Start()
	{
		nextCount = 0;
		// Slot 1 (hair) starts marked, so hair is not needed to finish, while each of the other
		// four slots must be chosen once.
		NextArr = new int[]{ 0,1,0,0,0};
		flagBtnClick = true;
		Invoke ("SetViewContents", 0.2f);
	}

	void Update()
	{
	}

	private void OnDestroy() {
		// Stop all i-TWEEN animations
		iTween.Stop();
	}

	void OnDisable() {
		SoundManager.instance.StopSceneSounds ();
	}

	#region Private Functions

	/**
     * Set view default content.
     * E.g Call functions.
     **/ 
	private void SetViewContents() {
		// Order: the character starts moving first, the grid follows at 0.5 s, and the item
		// buttons start at 1.25 s.
		MoveCharacterIn ();
		SetCharacter ();
	}

	private void SetCharacter()
	{
		if (GameManager.instance.player.GetMakeupCharacter () != null) {
			GameObject makeupCharacter = GameManager.instance.player.GetMakeupCharacter ();
			// A saved makeup character is placed under a fixed nested child of the character (path
			// 0, 2, 6). That node is then made the first sibling, which draws it behind its
			// siblings in UI order, and the separate eyes object is hidden.
			makeupCharacter.transform.SetParent (character.transform.GetChild(0).GetChild(2).GetChild(6), false);
			makeupCharacter.transform.localPosition = Vector3.zero;
			character.transform.GetChild(0).GetChild(2).GetChild(6).SetAsFirstSibling ();
			characterEyes.SetActive (false);
		} 

		// A random dress from indices 0 to 6 (the int Random.Range excludes 7) is shown whether or
		// not a makeup character exists.
		GameManager.instance.selectedItem = GameManager.instance.dressesDataList [UnityEngine.Random.Range(0, 7)] as BaseItem;
		dress.sprite = Resources.Load<Sprite>(GameManager.instance.selectedItem.getInGameImageName());
	}

	private void MoveCharacterIn()
	{
		MoveAction (character, characterEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
		Invoke ("MoveItemsGridIn", 0.5f);
	}

	private void MoveItemsGridIn()
	{
		MoveAction (buttonsGrid, gridEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
		Invoke("MoveGridApplicatorsIn", 0.75f);
	}

	private void MoveGridApplicatorsIn()
	{
		StartCoroutine(MoveGirdApplicatorsIn (0, 4));
	}
		
	private void MoveItemsGridOut()
	{
		MoveAction(buttonsGrid, gridStartPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
		nextButton.SetActive (true);
	}

	private void MoveAndScaleCharacter(int itemTag)
	{
		// Moves the character to the end point for the category at itemTag and scales it: tag 1 to
		// 1.1, tag 2 to 1.2 with a shorter 0.2 s tween, any other tag back to 1. OnNextButtonClick
		// passes 3 for the reset.
		MoveAction (character, characterEndPoints[itemTag], 0.25f, iTween.EaseType.easeInOutQuad, iTween.LoopType.none);
		switch (itemTag) {
		case 1:
			ScaleAction (character, 1.1f, 0.25f, iTween.EaseType.easeInOutQuad);
			break;
		case 2:
			ScaleAction (character, 1.2f, 0.2f, iTween.EaseType.easeInOutQuad);
			break;
		default:
			ScaleAction (character, 1f, 0.25f, iTween.EaseType.easeInOutQuad);
			break;
		}
	}

	void ShowNext()
	{
		nextCount = 0;
		// Counts marked slots among the first DRESSUPVIEW_ITEMS entries, so the constant must not
		// exceed NextArr's five entries. Starting from {0,1,0,0,0}, choosing a dress, earring,
		// necklace and shoes brings the count to five.
		for (int i = 0; i < GameUtils.DRESSUPVIEW_ITEMS; i++) {
			if (NextArr [i] == 1) {
				nextCount++;
			}
		}
		if (nextCount == GameUtils.DRESSUPVIEW_ITEMS) {
			nextButton.SetActive (true);
			// Level 7 is unlocked only when the stored value is exactly 6, so finishing again
			// later does not change progress.
			if(PlayerPrefs.GetInt("unlockedlevels") == 6)
			{
				PlayerPrefs.SetInt ("unlockedlevels", 7);
				PlayerPrefs.Save ();
			}
		}
	}

	private void GoToLevelSelectionScene()
	{
		NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
	}


	/**
     * Animation Library
     **/
	private void MoveAction(GameObject obj, RectTransform rectPosition, float time, iTween.EaseType type, iTween.LoopType loopType)
	{
		Hashtable tweenParams = new Hashtable ();
		tweenParams.Add ("x", rectPosition.position.x);
		tweenParams.Add ("y", rectPosition.position.y);
		tweenParams.Add ("time", time);
		tweenParams.Add ("easetype", type);
		tweenParams.Add ("looptype", loopType);
		//Animate It With itween Library
		iTween.MoveTo(obj,tweenParams);
	}

	private void ScaleAction (GameObject obj, float ScaleFactor, float time, iTween.EaseType type)
	{
		Hashtable tweenParams = new Hashtable ();
		tweenParams.Add ("scale", new Vector3 (ScaleFactor, ScaleFactor, 0));
		tweenParams.Add ("time", time);
		tweenParams.Add ("easetype", type);

		iTween.ScaleTo (obj, tweenParams);
	}

	IEnumerator MoveGirdApplicatorsIn(int startIndex, int endIndex )
	{
		// Moves gridButtons[startIndex] to buttonsEndPoint's x while keeping its own y, waits 0.2
		// s, then starts a fresh coroutine for the next index. With 0 and 4, five buttons arrive
		// 0.2 s apart, and the chain ends once startIndex passes endIndex.
		if (startIndex <= endIndex) {
			Hashtable tweenParams = new Hashtable ();
			tweenParams.Add ("x", buttonsEndPoint.position.x);
			tweenParams.Add ("y", gridButtons [startIndex].GetComponent<RectTransform> ().position.y);
			tweenParams.Add ("time", 0.3f);
			tweenParams.Add ("easetype", iTween.EaseType.easeInOutBack);
			tweenParams.Add ("looptype", iTween.LoopType.none);

			//Animate It With itween Library
			iTween.MoveTo (gridButtons [startIndex], tweenParams);
			yield return new WaitForSeconds (0.2f);
			startIndex++;
			StartCoroutine (MoveGirdApplicatorsIn (startIndex, endIndex));
		} 
	}

	IEnumerator MoveCurrentItem( Image ReplaceImage,int  ClickItem ,int ItemTag)
	{
		// The lock is taken at once, so a second click during the roughly 0.57 s animation does
		// nothing.
		if (flagBtnClick == true) {
			SoundManager.instance.PlayButtonClickSound ();
			flagBtnClick = false;
		// The slot is marked as filled at the start, before the item reaches the character.
		NextArr[ClickItem] = 1;
		// The item buttons start at child index 2 of the scroll content, so child ItemTag + 2 is
		// the clicked button. currentItem starts there at zero scale and grows to full size while
		// flying to the slot's end point over 0.5 s.
		currentItem.transform.position = scrollContentItems [ClickItem].transform.GetChild (ItemTag+2).position;
		currentItem.gameObject.SetActive (true);
		currentItem.GetComponent<Image> ().SetNativeSize ();
		currentItem.transform.localScale = Vector3.zero;
		MoveAction (currentItem.gameObject, itemsEndPoints [ClickItem], 0.5f, iTween.EaseType.linear, iTween.LoopType.none);
		ScaleAction (currentItem.gameObject, 1f, 0.5f, iTween.EaseType.easeInOutQuad);
		// The clicked button shrinks to 0.8 and, after 0.06 s, returns to 1 as a press effect;
		// child 0 is moved onto it to mark the selection.
		ScaleAction (scrollContentItems [ClickItem].transform.GetChild (ItemTag + 2).gameObject, 0.8f, 0.05f, iTween.EaseType.easeInOutSine);
		scrollContentItems [ClickItem].transform.GetChild (0).gameObject.SetActive (true);
		scrollContentItems [ClickItem].transform.GetChild (0).position = scrollContentItems [ClickItem].transform.GetChild (ItemTag + 2).position;
		yield return new WaitForSeconds (0.06f);
		ScaleAction (scrollContentItems [ClickItem].transform.GetChild (ItemTag + 2).gameObject, 1f, 0.05f, iTween.EaseType.easeInOutSine);
		// The 0.06 s and 0.51 s waits add up to more than the 0.5 s flight, so the sprite is
		// copied to the target image only after currentItem has arrived.
		yield return new WaitForSeconds (0.51f);
		ReplaceImage.sprite = currentItem.sprite;
		ReplaceImage.gameObject.SetActive (true);
		// Choosing a hairstyle hides the default hair so both are not shown together.
		if (ClickItem == 1) {
			defaultHairs.gameObject.SetActive (false);
		}

		SoundManager.instance.PlayRandomDressupSound();
		ParticleManager.instance.ShowStarMagicalParticle (ReplaceImage.GetComponent<RectTransform>());
		currentItem.transform.localScale = Vector3.zero;
		currentItem.gameObject.SetActive (false);
		StopAllCoroutines ();
		// Releases the lock before ShowNext so the next item click is accepted.
		flagBtnClick = true;

		ShowNext ();
		}
	}
	#endregion

	#region Public Function

	/**************Grid Buttons****************/

		public void OnGridItemClick(int itemTag)
	{
		SoundManager.instance.PlayButtonClickSound ();
		// Slides this category's item panel in and moves the character to frame that category.
		MoveAction (itemsGrid [itemTag], gridEndPoint, 0.3f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);

		MoveAndScaleCharacter (itemTag);
	}

	public void OnGridTickClick(int itemTag)
	{
		SoundManager.instance.PlayButtonClickSound ();
		// The tick slides the panel back to the start point; the character keeps its current
		// position and scale.
		MoveAction (itemsGrid [itemTag], gridStartPoint, 0.3f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
	}


	/**************Scroll Buttons****************/

	public void OnDressGridClicked(int itemTag)
	{
		// Each scroll handler loads the chosen item's sprite into currentItem and passes the image
		// to fill and its slot index; the dress uses slot 0.
		if (flagBtnClick == true) {
			GameManager.instance.selectedItem = GameManager.instance.dressesDataList [itemTag] as BaseItem;
			currentItem.sprite = Resources.Load<Sprite> (GameManager.instance.selectedItem.getInGameImageName ());
			StartCoroutine (MoveCurrentItem (dress, 0, itemTag));
		}
	}

	public void OnHairGridClicked(int itemTag)
	{
		if (flagBtnClick == true) {
			GameManager.instance.selectedItem = GameManager.instance.hairsDataList [itemTag] as BaseItem;
			currentItem.sprite = Resources.Load<Sprite> (GameManager.instance.selectedItem.getInGameImageName ());
			StartCoroutine (MoveCurrentItem (hairs, 1, itemTag));
		}
	}

	public void OnEarringGridClicked(int itemTag)
	{
		if (flagBtnClick == true) {
			GameManager.instance.selectedItem = GameManager.instance.earringsDataList [itemTag] as BaseItem;
			currentItem.sprite = Resources.Load<Sprite> (GameManager.instance.selectedItem.getInGameImageName ());
			StartCoroutine (MoveCurrentItem (earring, 2, itemTag));
		}
	}

	public void OnNecklaceGridClicked(int itemTag)
	{
		if (flagBtnClick == true) {
			GameManager.instance.selectedItem = GameManager.instance.necklaceDataList [itemTag] as BaseItem;
			currentItem.sprite = Resources.Load<Sprite> (GameManager.instance.selectedItem.getInGameImageName ());
			StartCoroutine (MoveCurrentItem (necklace, 3, itemTag));
		}
	}

	public void OnShoesGridClicked(int itemTag)
	{
		if (flagBtnClick == true) {
			GameManager.instance.selectedItem = GameManager.instance.shoesDataList [itemTag] as BaseItem;
			currentItem.sprite = Resources.Load<Sprite> (GameManager.instance.selectedItem.getInGameImageName ());
			StartCoroutine (MoveCurrentItem (shoes, 4, itemTag));
		}
	}

	public void OnHomeButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound ();
		NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
	}

	public void OnNextButtonClick()
	{
		// The clone is made before the reset animations below, so it keeps the character's current
		// pose. Instantiate takes the character's local position as the clone's world position.
		GameManager.instance.player.SetDressupCharacter(Instantiate (character, character.transform.localPosition, Quaternion.identity));
		SoundManager.instance.PlayButtonClickSound ();

		// Slides the panels out, returns the character to end point 3 at scale 1, and leaves the
		// scene after 3 s.
		MoveAction(gridsParent, gridStartPoint, 0.5f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
		MoveAndScaleCharacter (3);
		starParticle.SetActive(true);
		nextButton.SetActive (false);
		homeButton.SetActive (false);
		SoundManager.instance.PlayLevelCompleteSound ();
		Invoke ("GoToLevelSelectionScene",3f);
	}
	#endregion
}
