/*
 * Drives the main menu screen: shortly after start it fills the title image in small steps, then
 * pulses it, slides the play, more and rate buttons to their end points, and handles the menu's
 * button clicks. Pressing Escape slides in a quit popup and requests a video ad. The popup's No
 * button slides it back and hides it once that 0.7 s tween ends. flagPopup and the popup's active
 * state together keep Escape from reopening the popup while it is shown or closing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MainView : MonoBehaviour
{
    #region Private variables

    /// <summary>
    /// Cleared when the quit popup opens and set again only by HideQuitPopup, so Escape is ignored
    /// until the popup has fully closed.
    /// </summary>
    private bool flagPopup;

    #endregion Private variables

    #region Public variables
        public RectTransform quitPopupStartPoint;
        public RectTransform quitPopupEndPoint;
        public RectTransform playButtonEndPoint;
        public RectTransform moreButtonEndPoint;
        public RectTransform rateusButtonEndPoint;

        public Image title;
        public GameObject playButton;
        public GameObject moreButton;
        public GameObject quitPopup;
        public GameObject quitPopupBase;
        public GameObject rateusButton;
        public GameObject privacyPolicy;
    #endregion Public variables

    #region Unity Functions
    void Start()
    {
        flagPopup = true;
        // Setup is delayed by 0.1 s. Invoke finds SetViewContents by its string name, so renaming
        // that method means updating this string too.
        Invoke("SetViewContents", 0.1f);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && quitPopup.activeSelf == false && flagPopup)
        {           
            quitPopup.SetActive(true);
            flagPopup = false;
            MoveAction(quitPopupBase, quitPopupEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
            UnityAdsManager.instance.ShowVideoAd();
        }
    }

    /// <summary>
    /// Unity calls this when the view is destroyed.
    /// </summary>
    void OnDestroy()
    {
        // iTween.Stop with no arguments stops every running tween, which also ends the endless
        // ScaleUpTitle/ScaleDownTitle loop whose callbacks target this object.
        iTween.Stop();
    }

    #endregion Unity Functions

    #region Private Functions

    /// <summary>
    /// Starts the title fill only when a title is assigned. The menu buttons move in 1 s later
    /// whether or not the fill has finished, because the two run on separate Invoke timers.
    /// </summary>
    void SetViewContents()
    {      
        if (title != null)
        {          
            FillTitle();           
        }
        Invoke("MoveMenuButtonsIn", 1);
    }

    void MoveMenuButtonsIn()
    {      
         MoveAction(playButton, playButtonEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
         MoveAction(moreButton, moreButtonEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
         MoveAction(rateusButton, rateusButtonEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);        
    }

    /// <summary>
    /// ScaleUpTitle and ScaleDownTitle call each other through iTween's oncomplete, so once started
    /// the title pulses forever: wait 1 s, grow to scale 1 over 0.2 s, shrink to 0.8 over 0.2 s,
    /// then repeat, about 1.4 s per cycle.
    /// </summary>
    void ScaleUpTitle()
    {      
        Hashtable param = new Hashtable();
        param.Add("scale", new Vector3(1f, 1f, 0));
        param.Add("delay", 1);
        param.Add("time", 0.2f);
        param.Add("easetype", iTween.EaseType.easeInCubic);
        param.Add("oncompletetarget", gameObject);
        param.Add("oncomplete", "ScaleDownTitle");
        iTween.ScaleTo(title.gameObject, param);
    }

    void ScaleDownTitle()
    {
        Hashtable param = new Hashtable();
        param.Add("scale", new Vector3(0.8f, 0.8f, 0));
        param.Add("time", 0.2f);
        param.Add("easetype", iTween.EaseType.easeInCubic);
        param.Add("oncompletetarget", gameObject);
        param.Add("oncomplete", "ScaleUpTitle");
        iTween.ScaleTo(title.gameObject, param);
    }

    void HideQuitPopup()
    {
        flagPopup = true;
        quitPopup.SetActive(false);
    }

    /// <summary>
    /// Raises fillAmount by 0.05 every 0.05 s until it reaches 1, then starts the pulse. From an
    /// empty fill that is 20 steps, about 1 s.
    /// </summary>
    void FillTitle()
    {
        if (title.fillAmount < 1)
        {
            title.fillAmount += 0.05f;
            Invoke("FillTitle", 0.05f);
        }
        else
        {
            ScaleUpTitle();
        }
    }

    /// <summary>
    /// Tweens obj to the world x and y of rectPosition. No z is given, so only the position in the
    /// screen plane is animated.
    /// </summary>
    void MoveAction(GameObject obj, RectTransform rectPosition, float time, iTween.EaseType type, iTween.LoopType loopType)
    {
        Hashtable param = new Hashtable();
        param.Add("x", rectPosition.position.x);
        param.Add("y", rectPosition.position.y);
        param.Add("time", time);
        param.Add("easetype", type);
        param.Add("looptype", loopType);
        iTween.MoveTo(obj, param);
    }
    #endregion Private Functions

    #region OnClick functions
    public void OnPlayButtonClicked()
    {
        GameManager.instance.LogDebug("Play Clicked");
        SoundManager.instance.PlayButtonClickSound();            
        NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
    }

    public void OnRateUsButtonClicked()
    {
        GameManager.instance.LogDebug("RateUs Clicked");
        SoundManager.instance.PlayButtonClickSound();
    }

    public void OnMoreFunButtonClicked()
    {
        GameManager.instance.LogDebug("MoreFun Clicked");
        Application.OpenURL(Constants.MORE_FUN_URL_PLAYSTORE);
    }

    public void OnNoAdsButtonClicked()
    {
        GameManager.instance.LogDebug("NoAds Clicked");
    }

    public void OnPrivacyPolicyButtonClicked()
    {
        GameManager.instance.LogDebug("PrivacyPolicy Clicked");
        Application.OpenURL("https://games.example/privacy-policy/");
    }

    public void OnQuitNoButtonClicked()
    {
        GameManager.instance.LogDebug("QuitNo Clicked");
        SoundManager.instance.PlayButtonClickSound();        
        // Slides the popup base back to its start point. HideQuitPopup is delayed by the same 0.7
        // s, so the popup is deactivated and Escape re-armed only after the slide ends.
        MoveAction(quitPopupBase, quitPopupStartPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
        Invoke("HideQuitPopup", 0.7f);       
    }

    public void OnQuitYesButtonClicked()
    {
        GameManager.instance.LogDebug("QuitYes Clicked");
        SoundManager.instance.PlayButtonClickSound();
        Application.Quit();
    }
    #endregion OnClick functions
}
