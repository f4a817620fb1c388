using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LaserTreatmentView : MonoBehaviour
{
	/// <summary>
	/// Text typed so far by AnimateText, rebuilt one character at a time for each line.
	/// </summary>
	string textString;
	/// <summary>
	/// 1-based dialogue index used by ShowText, raised after every call. A value past 11 matches no
	/// case, so such a call only plays the sounds and raises the counter.
	/// </summary>
	int textCounter;
	
	/// <summary>
	/// Frames cycled on monitorText by PlayAnimations.
	/// </summary>
	public List<Sprite> monitorTextSprites;
		
	public RectTransform characterEndPoint1;
	public RectTransform characterEndPoint2;
	public RectTransform doctorStartPoint;
	public RectTransform doctorEndPoint;
	public RectTransform progressBarStartPoint;
	public RectTransform progressBarEndPoint;
	public RectTransform laserGunStartPoint;
	public RectTransform laserGunEndPoint;

	/// <summary>
	/// Swapped in while the gun is dragged, and swapped back for laserGunWithoutLaser when the drag
	/// ends.
	/// </summary>
	public Sprite laserGunWithLaser;
	public Sprite laserGunWithoutLaser;
	
	public Text talkingText;
	
	public Image monitorText;
	public Image bar;
	public Image pimple;
	
	public GameObject textBarParent;
	public GameObject textBarButton;
	public GameObject schoolScene;
	public GameObject laser;
	public GameObject laserPoint;
	public GameObject character;
	public GameObject progressBar;
	public GameObject laserGun;
	public GameObject pimplePopUp;
	public GameObject characterPimple;
	public GameObject smile;
	public GameObject homeButton;
	public GameObject nextButton;
	public GameObject starParticle;
	public GameObject hand;
	public GameObject doctor;

	
	void Start()
	{
		GameManager.instance.currentScene = GameUtils.CURRENTSCENE_LASERTREATMENTVIEW;

		textCounter = 1;
		Invoke("SetViewContents", 0.1f);
	}

	void Update()
	{
	
	}

	void OnDisable()
    {
	    // Both sound loops are switched off before the general stop when the view goes away.
	    SoundManager.instance.PlayTextWritingLoop(false);
	    SoundManager.instance.PlayLaserLoop(false);
		SoundManager.instance.StopSceneSounds();
	
	}

	void SetViewContents()
	{
		
		// Shows the speech box 1 s later; ShowTextBar then calls ShowText with the counter at 1.
		Invoke("ShowTextBar",1.0f);
	}
	
	/// <summary>
	/// Tweens only x and y to the target's world position. The callback named by onCompleteFunction
	/// is sent to this GameObject by name, as ResetProgressBar and
	/// EnableApplicatorListenerOfLaserGun are.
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
	/// Rotates to an absolute z angle in degrees.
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
	/// Scales uniformly on all three axes.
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
	/// Shakes position with a fixed sine ease.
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
	
	void MoveProgressBarIn()
	{
		MoveAction(progressBar, progressBarEndPoint, 0.5f, iTween.EaseType.easeOutQuart, iTween.LoopType.none, 0.0f, " ", 0);		
	}
	
	void MoveProgressBarOut()
	{
		// ResetProgressBar runs only after the slide-out finishes, so the bar empties while
		// hidden.
		MoveAction(progressBar, progressBarStartPoint, 0.3f, iTween.EaseType.easeOutQuart, iTween.LoopType.none, 0.0f, "ResetProgressBar", 0);
	}
	
	void ResetProgressBar()
	{
		bar.fillAmount = 0.0f;
	}
	
	void SetProgressBar(float fillamount)
	{
		// Adds to the current fill rather than setting it; Image keeps the result within 0..1.
		bar.fillAmount = bar.fillAmount + fillamount;
	}
		
	void ShowTextBar()
	{
		textBarParent.SetActive(true);
		ShowText();
	}
	
	/// <summary>
	/// Mirrors the speech box by toggling child 0 between 0 and 180 degrees on y, which moves it to
	/// the other speaker. Each call after the first line flips it once, so the speakers alternate.
	/// </summary>
	void FlipTextBox()
	{
		if(textBarParent.transform.GetChild(0).localEulerAngles.y == 180.0f)
		{
			textBarParent.transform.GetChild(0).localEulerAngles = new Vector3(0.0f,0.0f,0.0f);
		}
		else
		{
			textBarParent.transform.GetChild(0).localEulerAngles = new Vector3(0.0f,180.0f,0.0f);
		}
	}
	
	void StartLaserTreatment()
	{
		schoolScene.SetActive(false);
		textBarParent.SetActive(false);
		MoveAction(character, characterEndPoint1,0.7f, iTween.EaseType.easeOutQuart, iTween.LoopType.none, 0.5f, " ", 0);
		Invoke("MoveDoctorIn",1.5f);
	}
	
	void MoveDoctorIn()
	{
		MoveAction(doctor,doctorEndPoint,0.5f, iTween.EaseType.easeOutBounce, iTween.LoopType.none, 0.0f, " ", 0);
		Invoke("ShowTextBar",1.0f);
	}
	
	void MoveDoctorOut()
	{
		textBarParent.SetActive(false);
		MoveAction(doctor,doctorStartPoint,0.5f, iTween.EaseType.easeOutBounce, iTween.LoopType.none, 1.0f, " ", 0);
		MoveAction(character, characterEndPoint2,0.5f, iTween.EaseType.easeOutBounce, iTween.LoopType.none, 1.0f, " ", 0);
		ScaleAction(character, 1.2f, 0.5f,iTween.EaseType.easeOutBounce, iTween.LoopType.none, 1.0f, " ", 0 );
		Invoke("ShowHand", 1.7f);
	}
	
	void ShowHand()
	{
		hand.SetActive(true);
	}
	
	void ShowLaser()
	{
		laserPoint.SetActive(true);
		// The laser swings after a 2 s delay for 1 s. The monitor starts at 3 s and the popup at 5
		// s, both measured from this call.
		RotateAction(laser, -5.23f, 1.0f, iTween.EaseType.easeOutBounce, iTween.LoopType.none, 2.0f, " ", 0);
		Invoke("ShowMonitorText",3.0f);
		Invoke("EnablePopUp",5.0f);
	}
	
	void ShowMonitorText()
	{
		SoundManager.instance.PlayDangerSound();
		monitorText.gameObject.SetActive(true);
		// Loops through all monitor frames, one every 0.1 s.
		StartCoroutine(PlayAnimations(0,monitorTextSprites.Count,0.1f,monitorText,monitorTextSprites));	
	}
	
	void EnablePopUp()
	{
		pimplePopUp.SetActive(true);
		// The popup grows over 0.25 s after a 1 s delay. The gun is invoked at the same 1 s mark,
		// so both start together.
		ScaleAction(pimplePopUp, 1.0f, 0.25f, iTween.EaseType.easeOutBounce, iTween.LoopType.none, 1.0f, " ", 0);
		Invoke("MoveLaserGunIn", 1.0f);
	}
	
	void MoveLaserGunIn()
	{
		monitorText.gameObject.SetActive(false);
		// The gun's listener is enabled only from the slide's completion callback, so the gun
		// cannot be used while it is still moving in.
		MoveAction(laserGun,laserGunEndPoint,0.5f, iTween.EaseType.easeOutElastic, iTween.LoopType.none, 0.0f, "EnableApplicatorListenerOfLaserGun", 0);
		MoveProgressBarIn();
	}
	
	void EnableApplicatorListenerOfLaserGun()
	{
		laserGun.GetComponent<ApplicatorListener>().enabled = true;
	}

	
	void ShowParticles()
	{
		ParticleManager.instance.ShowStarMagicalParticle(characterPimple.GetComponent<RectTransform>());
		Invoke("ShowNextButton",1.0f);
	}
	
	void ShowNextButton()
	{

		nextButton.SetActive(true);
				// The saved count rises only from exactly 5 to 6, so replays keep progress
				// unchanged.
				if(PlayerPrefs.GetInt("unlockedlevels")== 5)
				{
					PlayerPrefs.SetInt("unlockedlevels",6);
					PlayerPrefs.Save();
				}
	}
	
	void GoToLevelSelectionScene()
	{
		NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
	}
	
	/// <summary>
	/// Restarting the writing loop cuts off any sound still playing. StopAllCoroutines in each case
	/// ends an unfinished AnimateText, so a tap during typing replaces the line; it also stops any
	/// other coroutine on this component. Cases 9 and 11 hide the advance button because the next
	/// stage is started by a timer; case 10 shows the button again.
	/// </summary>
	public void ShowText()
	{
		SoundManager.instance.PlayButtonClickSound();
		SoundManager.instance.PlayTextWritingLoop(false);
		SoundManager.instance.PlayTextWritingLoop(true);
		switch(textCounter)
		{
			case 1:
			StopAllCoroutines();
			StartCoroutine(AnimateText("Hey Jass..!! Where have you been\n& why dressed like this?"));
			break;
			
			case 2:
			StopAllCoroutines();
			FlipTextBox();
			StartCoroutine(AnimateText("Ssshhh! Chris will hear you..!!"));
			break;
			
			case 3:
			StopAllCoroutines();
			FlipTextBox();
			StartCoroutine(AnimateText("But what is going on?"));
			break;
			
			case 4:
			StopAllCoroutines();
			FlipTextBox();
			StartCoroutine(AnimateText("A pimple has grown over my\nforehead & its not going away\nno matter what I do..!!"));
			break;
			
			case 5:
			StopAllCoroutines();
			FlipTextBox();
			StartCoroutine(AnimateText("Yuck..!! That is bad."));
			break;
			
			case 6:
			StopAllCoroutines();
			FlipTextBox();
			StartCoroutine(AnimateText("I know and I dont want Chris to\nsee me like this. Please help\nme get rid of it..!!"));
			break;
			
			case 7:
			StopAllCoroutines();
			FlipTextBox();
			StartCoroutine(AnimateText("Ok. I have heard about treatment\nwhere they remove pimples like\nthese with laser. I think you\nshould go there."));
			break;
			
			case 8:
			StopAllCoroutines();
			FlipTextBox();
			StartCoroutine(AnimateText("Where is it? I wanna go there now."));
			break;
			
			case 9:
			StopAllCoroutines();
			FlipTextBox();
			textBarButton.SetActive(false);
			StartCoroutine(AnimateText("Sure. Come with me."));
			Invoke("StartLaserTreatment",3.0f);
			break;
			
			case 10:
			StopAllCoroutines();
			FlipTextBox();
			textBarButton.SetActive(true);
			StartCoroutine(AnimateText("Hi doc. Maybe laser treatment might\nwork removing this pimple\nforever?"));
			break;
			
			case 11:
			StopAllCoroutines();
			FlipTextBox();
			textBarButton.SetActive(false);
			StartCoroutine(AnimateText("Sure why not. We have special tools.\nStep in front of the machine\nlense please."));
			Invoke("MoveDoctorOut",10.0f);
			break;
		}
		textCounter ++;
	}
	
	public void OnBeginDragOfLaserGun()
	{
		MoveProgressBarIn();
		// SetNativeSize resizes the image to the swapped sprite, since the two gun sprites may
		// differ in size.
		laserGun.GetComponent<Image>().sprite = laserGunWithLaser;
		laserGun.GetComponent<Image>().SetNativeSize();
	}
	
	public void OnEndDragOfLaserGun()
	{
		laserGun.GetComponent<Image>().sprite = laserGunWithoutLaser;
		laserGun.GetComponent<Image>().SetNativeSize();
	}
	
	public void OnLaserClicked()
	{
		SoundManager.instance.PlayButtonClickSound();
		// Disabling the laser's button means ShowLaser and its timers run only once.
		laser.transform.GetChild(0).GetComponent<Button>().enabled = false;
		hand.SetActive(false);
		ShowLaser();
	}
	
	/// <summary>
	/// Each hit while bar + 0.01 stays below 1 adds 0.01 to the bar and lowers the pimple's alpha
	/// by 0.01. Starting at 0, about 99 hits bring the bar to roughly 0.99, and the next hit runs
	/// the finishing branch.
	/// </summary>
	public void OnCollisionOfLaserWithPimple()
	{
		if(bar.fillAmount + 0.01f <1.0f)
		{
			if(!laserGun.transform.GetChild(0).gameObject.activeSelf)
			{
				laserGun.transform.GetChild(0).gameObject.SetActive(true);
			}
			SetProgressBar(0.01f);
			pimple.color = new Color(1.0f,1.0f,1.0f,pimple.color.a - 0.01f);
		}
		else
		{
			laserGun.transform.GetChild(0).gameObject.SetActive(false);
			SoundManager.instance.PlayLaserLoop(false);
			smile.SetActive(true);
			SoundManager.instance.PlayPerfectSound();
			RotateAction(laser, 0.0f, 1.5f, iTween.EaseType.easeOutBounce, iTween.LoopType.none, 0.0f, " ", 0);
			laserPoint.SetActive(false);
			// The gun's collider and listener are switched off before it is tweened back to its
			// start point.
			laserGun.GetComponent<BoxCollider2D>().enabled = false;
			laserGun.GetComponent<ApplicatorListener>().enabled = false;
			MoveAction(laserGun,laserGunStartPoint,0.3f, iTween.EaseType.easeOutQuad, iTween.LoopType.none, 0.15f, " ", 0);
			MoveProgressBarOut();
			StopCoroutine("playAnimations");
			characterPimple.SetActive(false);
			// The popup shrinks away after 0.5 s; its completion callback starts the particles,
			// and the Next button follows 1 s later.
			ScaleAction(pimplePopUp, 0.0f, 0.25f, iTween.EaseType.easeOutBounce, iTween.LoopType.none, 0.5f, "ShowParticles", 0);
		}
	}		
	
	public void OnNextButtonClick()
	{
		SoundManager.instance.PlayLevelCompleteSound();
		SoundManager.instance.PlayButtonClickSound();
		starParticle.SetActive(true);
		nextButton.SetActive(false);
		homeButton.SetActive(false);
		Invoke("GoToLevelSelectionScene",3.0f);
	}
	
	public void OnHomeButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound();
		NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
	}
	
	/// <summary>
	/// Each pass waits, shows frame animationNumber at its native size, and then starts a new
	/// coroutine for the next frame. When the index reaches the total, it wraps to 0 without
	/// showing a frame on that pass, so the loop keeps running as a chain of fresh coroutines. With
	/// an empty list every pass wraps and the list is never indexed.
	/// </summary>
	IEnumerator PlayAnimations(int animationNumber, int totalAnimations, float delayTime, Image animationImage, List<Sprite> animationSprites)
		{
			yield return new WaitForSeconds(delayTime);
			if(animationNumber < totalAnimations)
			{
				animationImage.sprite = animationSprites[animationNumber];
				animationImage.SetNativeSize();
				
				animationNumber++;
				StartCoroutine(PlayAnimations(animationNumber,totalAnimations,delayTime,animationImage,animationSprites));
			}
			else
			{
				animationNumber = 0;
				StartCoroutine(PlayAnimations(animationNumber,totalAnimations,delayTime,animationImage,animationSprites));
			}
	}

	/// <summary>
	/// Appends one character every 0.08 s; for example, a 21-character line takes about 1.7 s. The
	/// writing sound stops only when the whole line is typed. If the line is cut off, the next
	/// ShowText restarts the sound anyway.
	/// </summary>
	IEnumerator AnimateText(string text)
	{
		int i = 0;
		textString = string.Empty;
 		
		while (i < text.Length)
        {
            textString += text[i++];
            talkingText.text = textString;
			yield return new WaitForSeconds(0.08f);
        }
    
        if(i == text.Length)
        {
          SoundManager.instance.PlayTextWritingLoop(false);
        }
	}
}
