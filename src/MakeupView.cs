/*
 * Runs the makeup level: a scripted dialogue is typed out in a text bar, then the character and
 * table slide in and the player applies lipstick, cheek shade, eye shade and lenses from item
 * grids that slide in and out. Each category marks its own slot in NextArr, and ShowNext reveals
 * the next button once the marked slots match the number of grid buttons. Steps are chained
 * through Invoke by string name and through iTween moves, so the timing values depend on each
 * other: for example, grid tweens take 0.3 s and the table buttons stay disabled for 0.31 s.
 * Finishing hands a clone of the made-up face to the player and loads the dressup scene 3 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MakeupView : MonoBehaviour
{
    #region Private variables
        /// <summary>
        /// Guards MoveCurrentItem: cleared while a lens animation runs and set again at its end, so
        /// another lens animation cannot start until then.
        /// </summary>
        private bool flagBtnClick;
        /// <summary>
        /// Reset to zero at the start of every ShowNext call, so it only holds the result of the
        /// latest check.
        /// </summary>
        private int nextCount;

        /// <summary>
        /// One slot per makeup category, set to countOne when that category is used: index
        /// countZero is lipstick, countOne cheek shade, countTwo eye shade and countThree lens.
        /// </summary>
        private int[] NextArr;
        /// <summary>
        /// Text typed so far by AnimateText, restarted from empty for each new line.
        /// </summary>
        string textString;
        /// <summary>
        /// Selects the dialogue line ShowText plays next. It advances on every call, including
        /// calls past the last case.
        /// </summary>
        int textCounter;
    #endregion Private variables

    #region Public variables
        public GameObject storySplashScene;
        public GameObject textBarParent;
        public GameObject textBarButton;
        public Text talkingText;

        public GameObject character;
        public GameObject characterFace;
        public RectTransform characterEndPoint;

        public List<GameObject> lipstickGridItems;
        public GameObject lipstickGridContent;
        public GameObject lipstickGridParent;
        public Image lipstick;
        public Image lipsPattern;

        public List<GameObject> cheekShadeGridItems;
        public GameObject cheekShadeGridContent;
        public GameObject cheekShadeGridParent;
        public Image cheekShadeBrush;
        public Image cheekShadePattern;

        public List<GameObject> eyeShadeGridItems;
        public GameObject eyeShadeGridContent;
        public GameObject eyeShadeGridParent;
        public Image eyeShadeBrush;
        public Image eyeShadePattern;

        public Image lens;
        public GameObject lensScrollContent;
        public Image currentItem;

        public GameObject table;
        public RectTransform tableStartPoint;
        public GameObject tableItems;
        public RectTransform tableItemsEndPoint;
        public List<GameObject> itemsGrid;
        public GameObject gridsParent;
        public RectTransform gridStartPoint;
        public RectTransform gridEndPoint;
        public List<GameObject> gridButtons;

        public GameObject starParticle;

        public GameObject homeButton;
        public GameObject nextButton;

        /// <summary>
        /// The grid last opened by OnGridItemClick. OnGridTickClick leaves it set, so the next grid
        /// click sends it to gridStartPoint again even if it is already there.
        /// </summary>
        GameObject currentSelectedGrid;
    #endregion Public variables

    #region Unity Functions
    void Start ()
    {
        textCounter = Constants.countOne;
        nextCount = Constants.countZero;
        NextArr = new int[4];
        flagBtnClick = true;
        GameManager.instance.currentScene = GameUtils.CURRENTSCENE_MAKEUPVIEW;
        // Both calls run 0.2 s after start, by string name through Invoke. SetViewContents is what
        // shows the first dialogue line.
        Invoke("SetViewContents", 0.2f);
        Invoke("ShowMonetizationAd", 0.2f);
    }

	void Update ()
    {
		
	}

    /// <summary>
    /// Unity calls this when the view is destroyed; it stops every running iTween.
    /// </summary>
    void OnDestroy()
    {      
        iTween.Stop();
    }

    /// <summary>
    /// Turns off the typing loop and the scene sounds whenever this view is disabled. Unity also
    /// disables a component before destroying it, so this runs when the scene is replaced too.
    /// </summary>
    void OnDisable()
    {
        SoundManager.instance.PlayTextWritingLoop(false);
        SoundManager.instance.StopSceneSounds();
    }

    #endregion Unity Functions

    void ShowMonetizationAd()
    {
        ShowCharboostMethods.instance.showCharboostInterstitial(ShowCharboostMethods.TAG_CB_LOCATION_GAMEOVER);       
    }

    #region Private Functions
    void SetViewContents()
    {      
        ShowTextBar();
    }

    void ShowTextBar()
    {
        textBarParent.SetActive(true);
        ShowText();
    }
    /// <summary>
    /// Toggles the text bar's first child between 0 and 180 degrees around y, mirroring the bubble.
    /// ShowText calls it for every line after the first, so the bubble switches sides with each
    /// line.
    /// </summary>
    void FlipTextBox()
    {
        if (textBarParent.transform.GetChild(0).localEulerAngles.y == 180f)
        {
            textBarParent.transform.GetChild(0).localEulerAngles = new Vector3(Constants.valueZero,Constants.valueZero, Constants.valueZero);
        }
        else
        {
            textBarParent.transform.GetChild(0).localEulerAngles = new Vector3(Constants.valueZero, 180f, Constants.valueZero);
        }
    }
    void ShowMakeupScene()
    {
        storySplashScene.SetActive(false);
        MoveCharacterIn();        
    }

    /// <summary>
    /// The table items start moving 0.5 s into the character's 0.7 s slide, so the two tweens
    /// overlap.
    /// </summary>
    void MoveCharacterIn()
    {      
        MoveAction(character, characterEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
        Invoke("MoveTableItemsIn", 0.5f);
    }

    void MoveTableItemsIn()
    {      
        MoveAction(tableItems, tableItemsEndPoint, 0.7f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
    }

    void MoveCurrentGridOut()
    {
        if (currentSelectedGrid != null)
        {
            MoveAction(currentSelectedGrid, gridStartPoint, 0.3f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
        }
    }

    /// <summary>
    /// Buttons stay disabled for 0.31 s, just past the 0.3 s grid tweens started by the click
    /// handlers, so a grid cannot be sent somewhere new while it is still moving.
    /// </summary>
    void DisableTableItems()
    {
        for (int i = Constants.countZero; i < gridButtons.Count; i++)
        {
            gridButtons[i].GetComponent<Button>().enabled = false;
        }
        Invoke("EnableTableItems", 0.31f);
    }

    void EnableTableItems()
    {
        for (int i = Constants.countZero; i < gridButtons.Count; i++)
        {
            gridButtons[i].GetComponent<Button>().enabled = true;
        }
    }

    /// <summary>
    /// Counts NextArr slots equal to countOne over gridButtons.Count entries and shows the next
    /// button only when all of them are set. It never hides the button again.
    /// </summary>
    void ShowNext()
    {
        nextCount = Constants.countZero;
        for (int i = Constants.countZero; i < gridButtons.Count; i++)
        {
            if (NextArr[i] == Constants.countOne)
            {
                nextCount++;
            }
        }

        if (nextCount == gridButtons.Count)
        {
            nextButton.SetActive(true);
        }
    }

    void GoToDressupScene()
    {
        NavigationManager.instance.ReplaceScene(GameScene.DRESSUP);
    }

    void MoveAction(GameObject obj,RectTransform rectPosition,float time,iTween.EaseType type,iTween.LoopType loopType)
    {
        Hashtable param = new Hashtable();
        param.Add("x", rectPosition.position.x);
        param.Add("y", rectPosition.position.y);
        param.Add("time", time);
        param.Add("easetype", type);
        param.Add("looptype", loopType);
        iTween.MoveTo(obj, param);
    }

    void ScaleAction(GameObject obj, float ScaleFactor, float time, iTween.EaseType type)
    {
        Hashtable param = new Hashtable();
        param.Add("scale", new Vector3(ScaleFactor, ScaleFactor, 0));
        param.Add("time", time);
        param.Add("easetype", type);
        iTween.ScaleTo(obj, param);
    }

    /// <summary>
    /// Animates a chosen item from its thumbnail onto the face, then applies it. Child ItemTag + 1
    /// is used, so tag 0 maps to child 1 of lensScrollContent. The copy starts at scale zero, then
    /// moves to the target and grows over 0.5 s while the thumbnail dips to valuePointEight and
    /// back. The waits add up to 0.58 s, so both tweens have ended before ReplaceImage takes the
    /// sprite.
    /// </summary>
    IEnumerator MoveCurrentItem(Image ReplaceImage,int ClickItem, int ItemTag)
    {
        if (flagBtnClick)
        {
            SoundManager.instance.PlayButtonClickSound();
            flagBtnClick = false;
            NextArr[ClickItem] = Constants.countOne;
            currentItem.transform.position = lensScrollContent.transform.GetChild(ItemTag + 1).position;
            currentItem.gameObject.SetActive(true);
            currentItem.GetComponent<Image>().SetNativeSize();
            currentItem.transform.localScale = Vector3.zero;

            MoveAction(currentItem.gameObject, lens.GetComponent<RectTransform>(), 0.5f, iTween.EaseType.linear, iTween.LoopType.none);

            ScaleAction(currentItem.gameObject, Constants.valueOne, 0.5f, iTween.EaseType.easeInOutQuad);
            ScaleAction(lensScrollContent.transform.GetChild(ItemTag + 1).gameObject, Constants.valuePointEight, 0.05f, iTween.EaseType.easeInOutSine);
            yield return new WaitForSeconds(0.07f);
            ScaleAction(lensScrollContent.transform.GetChild(ItemTag + 1).gameObject, Constants.valueOne, 0.05f, iTween.EaseType.easeInOutSine);
            yield return new WaitForSeconds(0.51f);

            ReplaceImage.sprite = currentItem.sprite;
            ReplaceImage.gameObject.SetActive(true);
            ReplaceImage.SetNativeSize();
            ParticleManager.instance.ShowStarMagicalParticle(ReplaceImage.GetComponent<RectTransform>());
            currentItem.transform.localScale = Vector3.zero;
            currentItem.gameObject.SetActive(false);
            // This also stops any dialogue line that AnimateText is still typing.
            StopAllCoroutines();
            flagBtnClick = true;
            ShowNext();
        }
    }
    #endregion Private Functions

    #region Private Functions
    /// <summary>
    /// Appends one character every 0.08 s, so a 40-character line takes about 3.2 s. Once the whole
    /// line is shown, it turns the typing loop off.
    /// </summary>
    IEnumerator AnimateText(string text)
    {
        int i = 0;
        textString = string.Empty;

        // Add next character until the string is fully displayed
        while (i < text.Length)
        {
            this.textString += text[i++];
            talkingText.text = textString;
            yield return new WaitForSeconds(0.08f);
        }

        if(i == text.Length)
        {
            SoundManager.instance.PlayTextWritingLoop(false);
        }
    }

    /// <summary>
    /// Plays the dialogue line selected by textCounter, then advances the counter. The typing loop
    /// is switched off and on again to restart it. StopAllCoroutines cancels any line still typing,
    /// so two coroutines never write to talkingText at once. The last case hides the text bar
    /// button and opens the makeup scene 5 s later. Calls after that match no case and only play
    /// sounds.
    /// </summary>
    public void ShowText()
    {
        SoundManager.instance.PlayButtonClickSound();
        SoundManager.instance.PlayTextWritingLoop(false);
        SoundManager.instance.PlayTextWritingLoop(true);
        switch (textCounter)
        {
            case Constants.countOne:
                StopAllCoroutines();
                StartCoroutine(AnimateText("Hi Jassica. Where have you been?\nI have been looking all over for you..!!"));
                break;
            case Constants.countTwo:
                StopAllCoroutines();
                FlipTextBox();
                StartCoroutine(AnimateText("Ah sorry about that. I was away on vacations out of town."));
                break;
            case Constants.countThree:
                StopAllCoroutines();
                FlipTextBox();
                StartCoroutine(AnimateText("So do you have any plans for tonight?\nMaybe we could have dinner?"));
                break;
            case Constants.countFour:
                StopAllCoroutines();
                FlipTextBox();
                StartCoroutine(AnimateText("Awww..!! Sure I would love to..!!"));
                break;
            case Constants.countFive:
                StopAllCoroutines();
                FlipTextBox();
                textBarButton.SetActive(false);
                StartCoroutine(AnimateText("Miss you. Will be waiting for you."));
                Invoke("ShowMakeupScene", 5f);
                break;
        }
        textCounter++;
    }

    #endregion Private Functions

    #region OnClick functions
    /// <summary>
    /// Sends the previous grid back out and brings the chosen one in, both over 0.3 s, then locks
    /// the table buttons until those tweens end.
    /// </summary>
    public void OnGridItemClick(int itemTag)
    {
        MoveCurrentGridOut();
        SoundManager.instance.PlayButtonClickSound();
        MoveAction(itemsGrid[itemTag], gridEndPoint, 0.3f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
        currentSelectedGrid = itemsGrid[itemTag];
        DisableTableItems();
    }   

    public void OnGridTickClick(int itemTag)
    {
        SoundManager.instance.PlayButtonClickSound();
        MoveAction(itemsGrid[itemTag], gridStartPoint, 0.3f, iTween.EaseType.easeInOutBack, iTween.LoopType.none);
        DisableTableItems();
    }

    /// <summary>
    /// Marks the lipstick slot and shows the picked lipstick. selectedlips is first read from the
    /// lipstick list for the lipstick sprite, then overwritten from the lips list for the pattern,
    /// so it ends up holding the lips entry. The grid item is turned transparent and moved under
    /// lipstickGridParent. The lipstick is placed at the origin of the first child of that parent's
    /// first child.
    /// </summary>
    public void OnClickLipstickGridItem(int itemTag)
    {
        NextArr[Constants.countZero] = Constants.countOne;
        ShowNext();
        GameManager.instance.selectedlips = GameManager.instance.makeupLipstickDataList[itemTag] as BaseItem;
        lipstick.sprite = Resources.Load<Sprite>(GameManager.instance.selectedlips.getInGameImageName());
        GameManager.instance.selectedlips = GameManager.instance.makeupLipsDataList[itemTag] as BaseItem;
        lipsPattern.sprite = Resources.Load<Sprite>(GameManager.instance.selectedlips.getInGameImageName());
        lipstickGridItems[itemTag].GetComponent<Image>().color = Vector4.zero;
        lipstickGridItems[itemTag].transform.SetParent(lipstickGridParent.transform,false);
        lipstickGridItems[itemTag].transform.GetChild(0).GetComponent<Image>().color = Vector4.zero;
        lipstick.transform.SetParent(lipstickGridParent.transform.GetChild(0).GetChild(0),false);
        lipstick.transform.localPosition = Vector3.zero;
        lipstick.gameObject.SetActive(true);
    }

    /// <summary>
    /// Reverses OnClickLipstickGridItem: the colors go back to opaque white, the item returns to
    /// the grid content and the lipstick is hidden.
    /// </summary>
    public void OnTouchEndLipstickGridItem(int itemTag)
    {
        lipstickGridItems[itemTag].GetComponent<Image>().color = Vector4.one;
        lipstickGridItems[itemTag].transform.GetChild(0).GetComponent<Image>().color = Vector4.one;
        lipstickGridItems[itemTag].transform.SetParent(lipstickGridContent.transform, false);
        lipstick.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlike the lipstick, only the grid item's first child moves, into cheekShadeGridParent, and
    /// the brush is parented to that parent's first child. OnTouchEndCheekShadeGridItem returns
    /// whatever is child 0 of cheekShadeGridParent, so the moved child must still be in that place
    /// when the touch ends.
    /// </summary>
    public void OnClickCheekShadeGridItem(int itemTag)
    {
        NextArr[Constants.countOne] = Constants.countOne;
        ShowNext();
        GameManager.instance.selectedlips = GameManager.instance.cheekShadeDataList[itemTag] as BaseItem;
        cheekShadePattern.sprite = Resources.Load<Sprite>(GameManager.instance.selectedlips.getInGameImageName());
        cheekShadeGridItems[itemTag].transform.GetChild(0).GetComponent<Image>().color = Vector4.zero;
        cheekShadeGridItems[itemTag].transform.GetChild(0).SetParent(cheekShadeGridParent.transform,false);
        cheekShadeBrush.transform.SetParent(cheekShadeGridParent.transform.GetChild(0),false);
        cheekShadeBrush.transform.localPosition = Vector3.zero;
        cheekShadeBrush.gameObject.SetActive(true);
    }

    public void OnTouchEndCheekShadeGridItem(int itemTag)
    {       
        cheekShadeGridParent.transform.GetChild(0).SetParent(cheekShadeGridItems[itemTag].transform,false);
        cheekShadeGridItems[itemTag].transform.GetChild(0).GetComponent<Image>().color = Vector4.one;
        cheekShadeBrush.gameObject.SetActive(false);
    }

    /// <summary>
    /// Follows the same steps as the cheek shade handler, using selectedItem and the eye shade
    /// grid. Its touch-end handler likewise returns child 0 of eyeShadeGridParent to the grid item.
    /// </summary>
    public void OnClickEyeShadeGridItem(int itemTag)
    {
        NextArr[Constants.countTwo] = Constants.countOne;
        ShowNext();
        GameManager.instance.selectedItem = GameManager.instance.eyeShadeDataList[itemTag] as BaseItem;
        eyeShadePattern.sprite = Resources.Load<Sprite>(GameManager.instance.selectedItem.getInGameImageName());
        eyeShadeGridItems[itemTag].transform.GetChild(0).GetComponent<Image>().color = Vector4.zero;
        eyeShadeGridItems[itemTag].transform.GetChild(0).SetParent(eyeShadeGridParent.transform, false);
        eyeShadeBrush.transform.SetParent(eyeShadeGridParent.transform.GetChild(0), false);
        eyeShadeBrush.transform.localPosition = Vector3.zero;
        eyeShadeBrush.gameObject.SetActive(true);
    }

    public void OnTouchEndEyeShadeGridItem(int itemTag)
    {
        eyeShadeGridParent.transform.GetChild(0).SetParent(eyeShadeGridItems[itemTag].transform, false);
        eyeShadeGridItems[itemTag].transform.GetChild(0).GetComponent<Image>().color = Vector4.one;
        eyeShadeBrush.gameObject.SetActive(false);
    }

    /// <summary>
    /// The lens slot is marked and ShowNext runs before the busy check, so a tap during a running
    /// lens animation still counts. Only the sprite change and the animation are skipped.
    /// </summary>
    public void OnLensGridClicked(int itemTag)
    {
        NextArr[Constants.countThree] = Constants.countOne;
        ShowNext();
        if (flagBtnClick)
        {            
            GameManager.instance.selectedItem = GameManager.instance.eyelensDataList[itemTag] as BaseItem;
            currentItem.sprite = Resources.Load<Sprite>(GameManager.instance.selectedItem.getInGameImageName());
            StartCoroutine(MoveCurrentItem(lens, Constants.countThree, itemTag));
        } 
    }

    public void OnHomeButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
    }

    /// <summary>
    /// Slides the grids and table out, plays the finish effects and hands a clone of
    /// characterFace's first child to the player. The dressup scene loads 3 s later.
    /// </summary>
    public void OnNextButtonClick()
    {
        SoundManager.instance.PlayButtonClickSound();
        MoveAction(gridsParent, gridStartPoint, 0.5f, iTween.EaseType.easeInOutBack,iTween.LoopType.none);
        MoveAction(table, tableStartPoint, 0.5f, iTween.EaseType.easeInOutQuad, iTween.LoopType.none);
        starParticle.SetActive(true);
        nextButton.SetActive(false);
        homeButton.SetActive(false);
        SoundManager.instance.PlayLevelCompleteSound();
        GameManager.instance.player.SetMakeupCharacter(Instantiate(characterFace.transform.GetChild(0).gameObject,characterFace.transform.localPosition, Quaternion.identity));
        Invoke("GoToDressupScene", 3f);
    }
    #endregion OnClick functions
}
