using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DateNightView : MonoBehaviour {

	/// <summary>
	/// Text typed so far by AnimateText; it is rebuilt from empty for each line.
	/// </summary>
	private string textString;
	/// <summary>
	/// Next dialogue line for ShowText. It starts at 1 and goes up after every call, including
	/// calls past 8 that match no case.
	/// </summary>
	private int textCounter;
	/// <summary>
	/// Counts flash-on toggles; ShowFlash stops repeating once it turns the flash off after the
	/// third.
	/// </summary>
	private int flashCounter;
	/// <summary>
	/// Index into backgroundsDataList for the background button; it cycles 1, 2, 0 (see
	/// OnBackgroundButtonClick).
	/// </summary>
	private int backgroundCount;
	public Image background;
	public GameObject backgroundButton;
	public GameObject textBarParent;
	public Text talkingText;
	public GameObject textButton;
	public GameObject characterParent;
	public RectTransform characterEndPoint;
	public GameObject john;
	public RectTransform johnEndPoint;
	public Image characterDress;
	public Image blackImage;
	public GameObject frame;
	public GameObject cameraButton;
	public GameObject menuButtons;
	public RectTransform menuButtonsEndPoint;
	public GameObject flash;
	public GameObject starParticle;
	public GameObject tableBg;

	void Start()
	{
		flashCounter = 0;
		textCounter = 1;
		backgroundCount=0;
		// Waits 0.1 s before the entry animation chain starts.
		Invoke("SetViewContents", 0.1f);
	}

	void Update () {
	}

	/// <summary>
	/// iTween.Stop with no arguments stops every running iTween tween, not only the ones on this
	/// view.
	/// </summary>
	private void OnDestroy() {
		// Stop all i-TWEEN animations
		iTween.Stop();
	}

	/// <summary>
	/// Turns off the typing loop and the scene sounds so they do not keep playing once this view is
	/// disabled.
	/// </summary>
	void OnDisable() {
		SoundManager.instance.PlayTextWritingLoop (false);
		SoundManager.instance.StopSceneSounds ();
	}

	#region Private Functions

	/**
     * Set view default content.
     * E.g Call functions.
     **/ 
	private void SetViewContents() {
		SetCharacter ();
	}

	private void SetCharacter()
	{
		// Uses the clone saved by the dressup scene when one exists. SetParent with false keeps
		// its local values, which are then reset so it sits at the parent's origin at slightly
		// reduced scale.
		if (GameManager.instance.player.GetDressupCharacter () != null) {
			GameObject dressupCharacter = GameManager.instance.player.GetDressupCharacter ();
			dressupCharacter.transform.SetParent (characterParent.transform, false);
			dressupCharacter.transform.localPosition = Vector3.zero;

			dressupCharacter.transform.localScale = new Vector3 (0.98f, 0.98f, 0.98f);
			// SetParent appends the clone as the last sibling, so child 0 is a child the parent
			// already had; hiding it leaves the clone as the visible character.
			characterParent.transform.GetChild(0).gameObject.SetActive(false);

		} else {
			// With no saved character, a random dress is shown instead; the int overload of
			// Random.Range excludes 7, so indices 0 to 6 are used.
			GameManager.instance.selectedItem = GameManager.instance.dressesDataList [UnityEngine.Random.Range(0, 7)] as BaseItem;
			characterDress.sprite = Resources.Load<Sprite>(GameManager.instance.selectedItem.getInGameImageName());
		}

		MoveAction(characterParent, characterEndPoint, 0.7f,iTween.EaseType.easeInOutBack, iTween.LoopType.none);
		Invoke ("MoveJohnIn", 1.5f);
	}

	private void MoveJohnIn()
	{
		MoveAction(john, johnEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
		Invoke ("ShowTextBar", 1f);
	}

	private void ShowTextBar()
	{
		//now open text dialog
		textBarParent.SetActive(true);
		ShowText ();
	}

	private void FlipTextBox()
	{
		// Toggles the first child's y rotation between 0 and 180, so the box is mirrored on each
		// line that calls this.
		if (textBarParent.transform.GetChild(0).localEulerAngles.y == 180) {
			textBarParent.transform.GetChild (0).localEulerAngles = new Vector3 (0f, 0f, 0f);
		} else {
			textBarParent.transform.GetChild (0).localEulerAngles = new Vector3 (0f, 180f, 0f);
		}
	}

	private void ShowCameraButton()
	{
		SoundManager.instance.PlayTextWritingLoop (false);
		textBarParent.SetActive (false);
		cameraButton.SetActive(true);
	}

	private void ShowParticles()
	{
		starParticle.SetActive(true);
		SoundManager.instance.PlayLevelCompleteSound ();
		Invoke ("MoveMenuButtonsIn", 1f);
	}

	private void MoveMenuButtonsIn()
	{
		MoveAction(menuButtons, menuButtonsEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
	}

	private void ScaleAction (GameObject obj, float ScaleFactor, float time, iTween.EaseType type)
	{
		Hashtable tweenParams = new Hashtable ();
		tweenParams.Add ("scale", new Vector3 (ScaleFactor, ScaleFactor, 0));
		tweenParams.Add ("time", time);
		tweenParams.Add ("easetype", type);

		iTween.ScaleTo (obj, tweenParams);
	}

	/// <summary>
	/// The target's world x and y are read once, when this is called, so moving rectPosition
	/// afterwards does not change a tween that is already running.
	/// </summary>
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

	private void ShowBlackImage()
	{
		textBarParent.SetActive(false);
		// Alpha rises by 0.025 every 0.04 s, so a fade from fully transparent takes about 40
		// steps, roughly 1.6 s. At full opacity the background is swapped to list entry 0 while
		// hidden, and the fade-out begins.
		if (blackImage.color.a < 1) {
			blackImage.gameObject.SetActive (true);
			blackImage.color = new Color (0, 0, 0, blackImage.color.a + 0.025F);
			Invoke ("ShowBlackImage", 0.04f);
		} else {
			GameManager.instance.selectedItem = GameManager.instance.backgroundsDataList [0] as BaseItem;
			background.sprite = Resources.Load<Sprite>(GameManager.instance.selectedItem.getInGameImageName());
			RemoveBlackImage ();
		}
	}

	private void RemoveBlackImage()
	{
		// Fades back out at the same rate, then shows the background button and reopens the text
		// bar with the next line.
		if (blackImage.color.a > 0) {
			blackImage.color = new Color (0, 0, 0, blackImage.color.a - 0.025F);
			Invoke ("RemoveBlackImage", 0.04f);
		} else {
			blackImage.gameObject.SetActive (false);
			backgroundButton.SetActive (true);
			ShowTextBar ();
		}
	}

	private void ShowFlash()
	{
		// InvokeRepeating calls this every 0.2 s, and the calls alternate on and off. Starting
		// from 0, the sixth call turns the flash off with the counter at 3 and cancels, giving
		// three flashes in about 1.2 s.
		if (flash.activeSelf == true) {
			flash.SetActive (false);
			if (flashCounter == 3) {
				CancelInvoke ("ShowFlash");
			}
		} else {
			flash.SetActive (true);
			flashCounter++;
		}
	}

	private void ScaleFrame()
	{
		frame.SetActive (true);
		ScaleAction (frame, 1f, 0.5f, iTween.EaseType.easeInOutQuad);
	}

	private IEnumerator AnimateText(string text)
	{
		// Types one character every 0.08 s, so a 20-character line takes 1.6 s. The typing sound
		// is switched off only when the loop finishes, and a coroutine stopped by ShowText never
		// reaches that point.
		textString = string.Empty;
		// total iterations here, just is just equal to length of string
		int i = 0;
		for (; i < (text.Length);) {
			// add next character
			
			textString = textString + text [i++];
			// pass text object the subset 
			talkingText.text = textString;

			// wait for 0.08 seconds
			yield return new WaitForSeconds (0.08f);
		}

		if(i == text.Length)
		{
			SoundManager.instance.PlayTextWritingLoop (false);
		}
	}


	#endregion

	#region Public Function

	/**
     * This function is called on next button click event. 
     **/ 
	public void ShowText()
	{
		// The loop is turned off and on again so the typing sound restarts for each line.
		// StopAllCoroutines in each case ends any line still being typed before the next one
		// starts.
		SoundManager.instance.PlayButtonClickSound ();
		SoundManager.instance.PlayTextWritingLoop (false);
		SoundManager.instance.PlayTextWritingLoop (true);
		switch (textCounter) {
		case 1:
			StopAllCoroutines ();
			StartCoroutine (AnimateText ("OMG Jassica..!! You look fabulous..!!"));
			break;
		case 2:
			StopAllCoroutines ();
			FlipTextBox ();
			StartCoroutine (AnimateText ("Well you are looking handsome as well."));
			break;
		case 3:
			StopAllCoroutines ();
			FlipTextBox ();
			StartCoroutine (AnimateText ("Here!! I have picked a cozy spot for us by the window."));
			break;
		case 4:
			StopAllCoroutines ();
			FlipTextBox ();
			// Hides the next button and moves on by timer instead: the fade starts 2.5s later, and
			// the fade's end shows the background button and the text bar with line 5.
			textButton.SetActive(false);
			StartCoroutine (AnimateText ("Yaayy. Lets go there."));
			Invoke ("ShowBlackImage", 2.5f);
			break;
		case 5:
			StopAllCoroutines ();
			textButton.SetActive(true);
			StartCoroutine (AnimateText ("Its getting late I should get home now."));
			break;
		case 6:
			StopAllCoroutines ();
			FlipTextBox ();
			StartCoroutine (AnimateText ("Sure. Let me drop you to home."));
			break;
		case 7:
			StopAllCoroutines ();
			FlipTextBox ();
			StartCoroutine (AnimateText ("Hmmmm! That will be sooo romantic!"));
			break;
		case 8:
			StopAllCoroutines ();
			FlipTextBox ();
			textButton.SetActive(false);
			StartCoroutine (AnimateText ("My Girl you are!"));
			Invoke ("ShowCameraButton", 2.5f);
			break;
		}
		textCounter++;
	}

	public void OnBackgroundButtonClick ()
	{
		// Increments first, then wraps. Starting at 0, clicks load entries 1, 2, 0, 1 and so on,
		// because reaching 2 resets the counter to -1 and the next click then loads 0.
		backgroundCount++;
		GameManager.instance.selectedItem = GameManager.instance.backgroundsDataList [backgroundCount] as BaseItem;
		background.sprite = Resources.Load<Sprite> (GameManager.instance.selectedItem.getInGameImageName ());
		if (backgroundCount == 2) {
			backgroundCount = -1;
		}
		cameraButton.SetActive (true);
	}

	public void OnCamreButtonClick()
	{
		// The stored level count moves only from 7 to 8, so replaying the scene after a later
		// unlock leaves progress unchanged.
		if (PlayerPrefs.GetInt("unlockedlevels") == 7) {
			PlayerPrefs.SetInt ("unlockedlevels", 8);
			PlayerPrefs.Save ();
		}
		backgroundButton.SetActive (false);
		SoundManager.instance.PlayCameraClickSound();
		cameraButton.SetActive(false);
		// Timeline after the click: flashes begin at once, the frame scales in at 1 s, particles
		// and the level-complete sound come at 1.5 s, and the menu buttons slide in at 2.5 s.
		InvokeRepeating ("ShowFlash",0.001f, 0.2f);
		Invoke ("ScaleFrame", 1f);
		Invoke("ShowParticles", 1.5f);
	}

	public void OnMoreFunButtonClicked()
	{
		GameManager.instance.LogDebug("MoreFun Clicked");
		Application.OpenURL(Constants.MORE_FUN_URL_PLAYSTORE);
	}

	public void OnHomeButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound();
		NavigationManager.instance.ReplaceScene(GameScene.MAINMENU);
	}

	public void OnReplayButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound();
		NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
	}

	#endregion
}
