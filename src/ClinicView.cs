/*
 * Runs a single clinic level as a timed chain of steps: character and doctor slide in, two typed
 * lines of dialogue play, then the item grid arrives and the tools are used one after another. The
 * steps are linked by Invoke calls, iTween oncomplete callbacks and collision or click handlers
 * raised from the scene. Each finished step disables its own tool and enables the next one. The
 * shared counters gridButtonsCount, visualQuesCount and faceSoapCount pick which grid button,
 * visual cue or progress state comes next, so the handlers only work in the order the level
 * enables them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClinicView : MonoBehaviour
{
    /// <summary>
    /// visualQuesCount indexes visualQues and gridButtonsCount indexes gridButtons; both only grow.
    /// faceSoapCount counts the soap blobs on the face. textCounter picks the dialogue line in
    /// ShowText.
    /// </summary>
    private int visualQuesCount, gridButtonsCount, faceSoapCount, textCounter;
    /// <summary>
    /// Holds the text AnimateText has typed so far, rebuilt one character at a time.
    /// </summary>
    private string textString;

    //CharacterExpressions
    public List<Sprite> mixtureSprites = new List<Sprite>();

    //ListOfGameObjects

    public List<RectTransform> popUpApplicatorsStartPoints = new List<RectTransform>();

    /// <summary>
    /// Drag cues, shown one at a time by visualQuesCount; it is raised after the shower, steamer,
    /// bowl, mask brush and glass steps.
    /// </summary>
    public List<GameObject> visualQues = new List<GameObject>();

    /// <summary>
    /// Each entry's child 0 is the draggable applicator. EnableGridItem, MoveGirdApplicatorsIn and
    /// the tick code use child 1 as the target and tick image, and use child 2 instead for entry 0.
    /// </summary>
    public List<GameObject> gridButtons = new List<GameObject>();

    /// <summary>
    /// Indexed by the pop-up id 0 to 3, in step with popUpBowlItems and
    /// popUpApplicatorsStartPoints.
    /// </summary>
    public List<GameObject> popUpApplicators = new List<GameObject>();

    public List<GameObject> popUpBowlItems = new List<GameObject>();

    //Transform

    public RectTransform gridStartPoint, gridEndPoint, doctorStartPoint, doctorEndPoint, progressBarStartPoint, progressBarEndPoint, characterEndPoint, characterEndPoint2, showerStartPosition, brushStartPosition, trayStartPoint, trayEndPoint, bowlEndPoint, glassStartPoint, glassEndPoint, cottonStartPoint, cottonEndPoint;

    /// <summary>
    /// The Text that AnimateText writes each partial string into.
    /// </summary>
    public Text talkingText;

    /// <summary>
    /// Swapped by the shower touch handlers, each followed by SetNativeSize so the Image takes the
    /// sprite's own size.
    /// </summary>
    public Sprite showerLong, showerShort;
    /// <summary>
    /// bar is the progress fill; the alpha of sweat, mask and mixture's sprite are changed step by
    /// step by the handlers below.
    /// </summary>
    public Image bar, sweat, mixture, mask;

    //Others
    public BoxCollider2D popUpCollider;

    //GameObject
    public GameObject textBarParent, textBarButton;
    public GameObject soap, shower, steamer, bowl, water, pyodine, pimple1, pimple2, faceSoap, faceSoapParent, character, doctor, characterOpenLips, itemsGrid1, progressBar;

    public GameObject starParticle;
    public GameObject popUpHand, homeButton, nextButton, bowlPopUp, brush, filledBowl, tray, glass, medicine, cotton, blinkingEyes;

    // Use this for initialization
    private void Start()
    {
        // These resets give every scene load the same starting state; textCounter starts at 1 to
        // match the first case in ShowText.
        visualQuesCount = 0;
        gridButtonsCount = 0;
        faceSoapCount = 0;
        textCounter = 1;
        // Tells the shared GameManager which scene is active.
        GameManager.instance.currentScene = GameUtils.CURRENTSCENE_CLINICVIEW;

        // Invoke calls methods by their string name, so renaming any method that is used in Invoke
        // or as an iTween oncomplete breaks the chain without a compile error.
        Invoke("SetViewContents", 0.1f);
        Invoke("ShowMonetizationAd", 0.2f);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    #region iTween Methods

    /// <summary>
    /// Static iTween.Stop() stops every running tween in the scene, so no delayed callback reaches
    /// this component after it is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        iTween.Stop();
    }

    #endregion

    /// <summary>
    /// Turns off each looping sound a step may have left running, so none keeps playing after the
    /// scene closes mid-step.
    /// </summary>
    private void OnDisable()
    {
        SoundManager.instance.PlaySoapLoop(false);
        SoundManager.instance.PlayShowerLoop(false);
        SoundManager.instance.PlaySteamerLoop(false);
        SoundManager.instance.PlayRubSoundLoop(false);
        SoundManager.instance.PlayTextWritingLoop(false);
        SoundManager.instance.StopSceneSounds();
    }

    #region Methods

    private void ShowMonetizationAd()
    {
        // Asks the shared ad wrapper for an interstitial 0.2 s after Start, just after the intro
        // animation has begun.
        ShowCharboostMethods.instance.showCharboostInterstitial(ShowCharboostMethods.TAG_CB_LOCATION_MAIN);
    }

    private void SetViewContents()
    {
        MoveCharacterIn();
    }

    /// <summary>
    /// Wraps iTween.MoveTo in a Hashtable. Only x and y are taken from the target's world position,
    /// so z stays as it is. oncompletetarget is this component, so the callback name is resolved
    /// against ClinicView methods and receives the int parameter.
    /// </summary>
    private void MoveAction(GameObject obj, RectTransform location, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter = 0)
    {
        Hashtable table = new Hashtable();

        table.Add("x", location.position.x);
        table.Add("y", location.position.y);
        table.Add("time", time);
        table.Add("easetype", actionType);
        table.Add("looptype", loopType);
        table.Add("delay", delayTime);
        table.Add("oncomplete", onCompleteFunction);
        table.Add("oncompletetarget", gameObject);
        table.Add("oncompleteparams", parameter);

        iTween.MoveTo(obj, table);
    }

    /// <summary>
    /// Same pattern as MoveAction, but it rotates the object's z angle to the given value.
    /// </summary>
    private void RotateAction(GameObject obj, float amount, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter = 0)
    {
        Hashtable table = new Hashtable();

        table.Add("z", amount);
        table.Add("time", time);
        table.Add("easetype", actionType);
        table.Add("looptype", loopType);
        table.Add("delay", delayTime);
        table.Add("oncomplete", onCompleteFunction);
        table.Add("oncompletetarget", gameObject);
        table.Add("oncompleteparams", parameter);

        iTween.RotateTo(obj, table);
    }

    /// <summary>
    /// Scales the object evenly on all three axes to the given amount. For example, 0 hides the
    /// bowl pop-up and 1 shows it.
    /// </summary>
    private void ScaleAction(GameObject obj, float amount, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter = 0)
    {
        Hashtable table = new Hashtable();

        table.Add("scale", new Vector3(amount, amount, amount));
        table.Add("time", time);
        table.Add("easetype", actionType);
        table.Add("looptype", loopType);
        table.Add("delay", delayTime);
        table.Add("oncomplete", onCompleteFunction);
        table.Add("oncompletetarget", gameObject);
        table.Add("oncompleteparams", parameter);

        iTween.ScaleTo(obj, table);
    }

    /// <summary>
    /// Shakes the position with linear easing, using the same callback fields as the other helpers.
    /// </summary>
    private void ShakeAction(GameObject shakeObject, float shakeAmount, float time, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter = 0)
    {
        Hashtable table = new Hashtable();

        table.Add("amount", new Vector3(shakeAmount, shakeAmount, shakeAmount));
        table.Add("time", time);
        table.Add("easetype", iTween.EaseType.linear);
        table.Add("looptype", loopType);
        table.Add("delay", delayTime);
        table.Add("oncomplete", onCompleteFunction);
        table.Add("oncompletetarget", gameObject);
        table.Add("oncompleteparams", parameter);

        iTween.ShakePosition(shakeObject, table);
    }

    private void MoveCharacterIn()
    {
        // The doctor follows 1 s later, after this 0.7 s tween has finished.
        MoveAction(character, characterEndPoint, 0.7f, iTween.EaseType.easeInOutQuad, iTween.LoopType.none);
        Invoke("MoveDoctorIn", 1);
    }

    private void MoveDoctorIn()
    {
        MoveAction(doctor, doctorEndPoint, 0.7f, iTween.EaseType.easeInQuad, iTween.LoopType.none);
        // The text bar opens 1.2 s later, just after the doctor's 0.7 s move.
        Invoke("ShowTextBar", 1.2f);
    }

    private void ShowTextBar()
    {
        textBarParent.SetActive(true);
        ShowText();
    }

    /// <summary>
    /// Mirrors the speech bubble (child 0) by toggling its y rotation between 0 and 180.
    /// </summary>
    private void FlipTextBox()
    {
        if (textBarParent.transform.GetChild(0).localEulerAngles.y == 180)
        {
            textBarParent.transform.GetChild(0).localEulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            textBarParent.transform.GetChild(0).localEulerAngles = new Vector3(0, 180, 0);
        }
    }

    private void MoveDoctorOut()
    {
        // Doctor and character tweens share a 1 s delay and take 0.5 s. The grid is scheduled at
        // 1.5 s, when both have ended, and the lips close at 1.2 s, while the character is still
        // moving.
        textBarParent.SetActive(false);
        Invoke("ResetOpenLips", 1.2f);
        MoveAction(doctor, doctorStartPoint, 0.5f, iTween.EaseType.easeInQuad, iTween.LoopType.none, 1);
        MoveAction(character, characterEndPoint2, 0.5f, iTween.EaseType.easeInQuad, iTween.LoopType.none, 1);
        ScaleAction(character, 1.3f, 0.5f, iTween.EaseType.easeInQuad, iTween.LoopType.none, 1);
        Invoke("MoveItemsGrid1In", 1.5f);
    }

    private void ResetOpenLips()
    {
        characterOpenLips.SetActive(false);
    }

    private void MoveItemsGrid1In()
    {
        MoveAction(itemsGrid1, gridEndPoint, 0.7f, iTween.EaseType.easeInOutQuad, iTween.LoopType.none);
        // The applicators start moving in at 0.75 s, just after the grid's 0.7 s slide.
        Invoke("MoveGrid1ApplicatorsIn", 0.75f);
    }

    private void MoveGrid1ApplicatorsIn()
    {
        // Indexes 0 to 4 are inclusive, so five grid buttons are animated.
        StartCoroutine(MoveGirdApplicatorsIn(0, 4));
    }

    private void MoveItemsGrid1Out()
    {
        MoveAction(itemsGrid1, gridStartPoint, 0.7f, iTween.EaseType.easeInOutQuad, iTween.LoopType.none);
    }

    /// <summary>
    ///  After item's collision it shows magical star particle
    /// </summary>
    private void ShowMagicalStarParticle()
    {
        // With gridButtonsCount at 0 no step has been finished yet, so there is nothing to
        // celebrate; child 1 of character is used as the particle anchor.
        if (gridButtonsCount > 0)
        {
            ParticleManager.instance.ShowStarMagicalParticle(character.transform.GetChild(1).GetComponent<RectTransform>());
        }
    }

    /// <summary>
    /// Enables the grid item, to drag
    /// </summary>
    private void EnableGridItem()
    {
        // Index 0 to 4 is the next grid button; from 5 on, the enabling is skipped and only the
        // tick logic below runs.
        if (gridButtonsCount < 5)
        {
            // Moving it to the last sibling draws it above the other grid buttons while it is
            // dragged.
            gridButtons[gridButtonsCount].transform.SetAsLastSibling();
            gridButtons[gridButtonsCount].transform.GetChild(0).GetComponent<ApplicatorListener>().enabled = true;
            gridButtons[gridButtonsCount].transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
            gridButtons[gridButtonsCount].transform.GetChild(0).GetComponent<ActionManager>().enabled = true;
        }

        // A count above 0 means the previous button's step is done. Its tick is shown and filled
        // by FillAction, using child 2 for button 0 and child 1 for the others.
        if (gridButtonsCount > 0)
        {
            if (gridButtonsCount != 5)
            {
                // The particle is held back 0.5 s so it appears after the tick starts filling.
                Invoke("ShowMagicalStarParticle", 0.5f);
            }

            if (gridButtonsCount == 1)
            {
                gridButtons[gridButtonsCount - 1].transform.GetChild(2).gameObject.SetActive(true);
                StartCoroutine(FillAction(gridButtons[gridButtonsCount - 1].transform.GetChild(2).GetComponent<Image>(), 0.04f));
            }
            else
            {
                gridButtons[gridButtonsCount - 1].transform.GetChild(1).gameObject.SetActive(true);
                StartCoroutine(FillAction(gridButtons[gridButtonsCount - 1].transform.GetChild(1).GetComponent<Image>(), 0.04f));
            }
        }
    }

    private void MoveProgressBarIn()
    {
        MoveAction(progressBar, progressBarEndPoint, 0.5f, iTween.EaseType.easeInOutQuad, iTween.LoopType.none);
    }

    private void MoveProgressBarOut()
    {
        // ResetProgressBar runs only when the 0.3 s slide-out ends, so the bar empties while
        // hidden.
        MoveAction(progressBar, progressBarStartPoint, 0.3f, iTween.EaseType.easeInOutQuad, iTween.LoopType.none, 0, "ResetProgressBar");
    }

    private void ResetProgressBar()
    {
        bar.fillAmount = 0;
    }

    private void SetProgressBar(float fillamount)
    {
        // This adds to the fill and does not set it. Unity's Image clamps fillAmount to 0 to 1, so
        // extra increments stop at full.
        bar.fillAmount += fillamount;
    }

    /// <summary>
    /// Replaces with the LevelSelectionScene, after
    /// completing this level.
    /// </summary>
    private void GoToLevelSelectionScene()
    {
        NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
    }

    #region Special case functions and Methods

    private void ShowPimple2()
    {
        SoundManager.instance.PlayPimplePopSound();
        // pimple2 grows to 0.15 over 1 s, and ChangeLips runs as it finishes.
        ScaleAction(pimple2, 0.15f, 1, iTween.EaseType.easeInQuad, iTween.LoopType.none);
        Invoke("ChangeLips", 1);
    }

    private void ChangeLips()
    {
        SoundManager.instance.PlayOhNoSound();
        MoveItemsGrid1Out();
        characterOpenLips.SetActive(true);
        nextButton.SetActive(true);

        // Level 3 is unlocked only when this level was the last one unlocked, so replaying it
        // never lowers the stored value. Save writes it to disk at once.
        if (PlayerPrefs.GetInt("unlockedlevels") == 2)
        {
            PlayerPrefs.SetInt("unlockedlevels", 3);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Called as the oncomplete of the bowl pop-up scale with parameter 0, then again by
    /// OnCollisionOfPopUpApplicators with id + 1. This walks the pop-up tools from 0 to 3.
    /// </summary>
    private void SetPopUpColliders(int id)
    {
        popUpCollider.enabled = true;
        bowlPopUp.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        popUpApplicators[id].GetComponent<BoxCollider2D>().enabled = true;
        popUpApplicators[id].GetComponent<ApplicatorListener>().enabled = true;
    }

    private void EnableMedicineApplicator()
    {
        medicine.GetComponent<ActionManager>().enabled = true;
        medicine.GetComponent<ApplicatorListener>().enabled = true;
    }

    private void EnablePyodine()
    {
        ShowMagicalStarParticle();
        pyodine.GetComponent<ActionManager>().enabled = true;
        pyodine.GetComponent<Button>().enabled = true;
    }

    private void EnableCotton()
    {
        cotton.GetComponent<ActionManager>().enabled = true;
        cotton.GetComponent<ApplicatorListener>().enabled = true;
    }

    /// <summary>
    /// Button 3's tick is set here directly, because gridButtonsCount is no longer raised after the
    /// steamer step.
    /// </summary>
    private void ShowTickOnGlass()
    {
        gridButtons[3].transform.GetChild(1).gameObject.SetActive(true);
        StartCoroutine(FillAction(gridButtons[3].transform.GetChild(1).GetComponent<Image>(), 0.04f));
    }

    /// <summary>
    /// Calls itself until the mask is transparent, fading mask and sweat by 0.005 each call. From
    /// alpha 1 this takes about 200 calls, and each Invoke runs no sooner than the next frame.
    /// After that the water glass is enabled.
    /// </summary>
    private void RemoveMask()
    {
        if (mask.color.a > 0)
        {
            mask.color = new Color(1, 1, 1, mask.color.a - (0.005f));
            sweat.color = new Color(1, 1, 1, sweat.color.a - (0.005f));
            Invoke("RemoveMask", 0.005f);
        }
        else
        {
            ShowMagicalStarParticle();
            water.GetComponent<ActionManager>().enabled = true;
            water.GetComponent<Button>().enabled = true;
        }
    }

    private void ResetLips()
    {
        characterOpenLips.SetActive(false);
    }

    #endregion

    #endregion

    #region OnClick Methods

    public void ShowText()
    {
        SoundManager.instance.PlayButtonClickSound();
        SoundManager.instance.PlayTextWritingLoop(false);
        SoundManager.instance.PlayTextWritingLoop(true);
        // Each call shows the line for the current textCounter and then raises it. Calls after the
        // second match no case and only play the sounds.
        switch (textCounter)
        {
            case 1:
                {
                    // This stops every coroutine this component runs, including an unfinished
                    // AnimateText, so two typings can't write into textString at once.
                    StopAllCoroutines();
                    StartCoroutine(AnimateText("Hi doc. Please help me. I want to\nget rid of this pimple..!!"));
                }
                break;

            case 2:
                {
                    StopAllCoroutines();
                    FlipTextBox();
                    // The bar button is hidden so the dialogue can't go further. The doctor leaves
                    // 6 s later; typing the 32 characters takes about 2.56 s, at 0.08 s each.
                    textBarButton.SetActive(false);
                    StartCoroutine(AnimateText("Sure!\nLet me take care for you.."));
                    Invoke("MoveDoctorOut", 6f);
                }
                break;
        }
        textCounter++;
    }

    public void onTouchBeganApplicator()
    {
        // Only the first two grid steps, soap (count 0) and steamer (count 1), bring the progress
        // bar in on touch.
        if (gridButtonsCount == 0 || gridButtonsCount == 1)
        {
            MoveProgressBarIn();
        }
        visualQues[visualQuesCount].SetActive(true);
    }

    public void OnTouchBeginShower()
    {
        // While held, the long sprite and child 0 are shown; OnTouchEndShower reverses both.
        shower.GetComponent<Image>().sprite = showerLong;
        shower.GetComponent<Image>().SetNativeSize();
        shower.transform.GetChild(0).gameObject.SetActive(true);
        visualQues[visualQuesCount].SetActive(true);
    }

    public void OnTouchEndShower()
    {
        shower.GetComponent<Image>().sprite = showerShort;
        shower.GetComponent<Image>().SetNativeSize();
        shower.transform.GetChild(0).gameObject.SetActive(false);
        visualQues[visualQuesCount].SetActive(false);
    }

    public void onTouchEndApplicator()
    {
        visualQues[visualQuesCount].SetActive(false);
    }

    /// <summary>
    ///  Spawns face soap at the contact point on each collision
    ///  and at a particular amount shows star magical particle
    /// </summary>
    public void OnCollisionSoapWithFaceDirt()
    {
        iTween.Pause(blinkingEyes);
        blinkingEyes.transform.localScale = Vector3.one;
        // Each soap contact below 70 blobs adds one at the contact point stored by GameManager. 70
        // × 0.0143 ≈ 1.0, so the bar is full when the 70th blob lands.
        if (faceSoapCount < 70)
        {
            Vector3 point = GameManager.instance.contact.point;
            GameObject obj = Instantiate(faceSoap, point, Quaternion.identity);
            // The blob starts at scale 0 and springs to 1 over 0.1 s. Setting the parent with
            // worldPositionStays true keeps it at the contact point.
            obj.transform.localScale = new Vector3(0, 0, 0);
            ScaleAction(obj, 1, 0.1f, iTween.EaseType.spring, iTween.LoopType.none);
            obj.transform.SetParent(faceSoapParent.transform, true);
            faceSoapCount++;
            SetProgressBar(0.0143f);
        }
        else
        {
            // The next contact after 70 ends the soap step: the soap is reset and hidden, the bar
            // slides out, and the shower appears.
            SoundManager.instance.PlaySoapLoop(false);
            soap.GetComponent<ApplicatorListener>().enabled = false;
            soap.GetComponent<BoxCollider2D>().enabled = false;
            soap.transform.localPosition = new Vector3(0, 0, 0);
            soap.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            MoveProgressBarOut();
            onTouchEndApplicator();
            soap.SetActive(false);
            shower.SetActive(true);
            ParticleManager.instance.ShowStarMagicalParticle(character.transform.GetChild(1).GetComponent<RectTransform>());
        }
    }

    /// <summary>
    /// Removes face soap when shower collides on faceSoap
    /// </summary>
    public void OnCollisionOfShower()
    {
        // Each shower contact takes one from the blob count. At exactly 0, the wash step ends,
        // both counters rise, and EnableGridItem enables grid button 1 and ticks button 0.
        faceSoapCount--;
        if (faceSoapCount == 0)
        {
            iTween.Resume(blinkingEyes);
            shower.transform.position = showerStartPosition.position;
            shower.GetComponent<ApplicatorListener>().enabled = false;
            shower.GetComponent<BoxCollider2D>().enabled = false;
            SoundManager.instance.PlayShowerLoop(false);
            gridButtonsCount++;
            OnTouchEndShower();
            visualQuesCount++;
            shower.transform.localScale = Vector3.one;
            EnableGridItem();
        }
    }

    /// <summary>
    /// Fills the progress bar a little on each collision of pimple with steamer
    /// </summary>
    public void OnCollisionOfSteamer()
    {
        // Each contact adds 0.005 to the bar and to the sweat alpha while that keeps the bar below
        // 1, which is about 199 contacts from empty. The first contact that would reach 1 ends the
        // steamer step instead.
        if ((bar.fillAmount + 0.005) < 1)
        {
            bar.fillAmount += (0.005f);
            sweat.color = new Color(1, 1, 1, sweat.color.a + (0.005f));
        }
        else
        {
            steamer.transform.localPosition = Vector3.zero;
            steamer.transform.GetChild(0).gameObject.SetActive(false);
            steamer.GetComponent<ApplicatorListener>().enabled = false;
            steamer.GetComponent<BoxCollider2D>().enabled = false;
            steamer.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            SoundManager.instance.PlaySteamerLoop(false);
            onTouchEndApplicator();
            // The count becomes 2, so EnableGridItem enables the bowl on button 2 and ticks button
            // 1.
            gridButtonsCount++;
            visualQuesCount++;
            MoveProgressBarOut();
            EnableGridItem();
        }
    }

    /// <summary>
    ///  Shows the bowl pop up through iTween Scaling
    ///  and then enables its options
    /// </summary>
    public void OnCollisionOfBowl()
    {
        bowl.GetComponent<ApplicatorListener>().enabled = false;
        bowl.GetComponent<BoxCollider2D>().enabled = false;
        onTouchEndApplicator();
        visualQuesCount++;
        bowlPopUp.SetActive(true);
        // When the pop-up reaches full scale, iTween calls SetPopUpColliders with the default
        // parameter 0, which opens the first pop-up tool.
        ScaleAction(bowlPopUp, 1, 0.25f, iTween.EaseType.easeInQuad, iTween.LoopType.none, 0, "SetPopUpColliders");
    }

    public void OnBeginDragOfMaskBrush()
    {
        visualQues[visualQuesCount].SetActive(true);
        MoveProgressBarIn();
    }

    /// <summary>
    /// Increases mask alpha on the face while brush
    /// collides on it.
    /// </summary>
    public void OnCollisionMaskBrushWithFace()
    {
        // Each contact adds 0.01 to the bar and to the mask alpha, so about 100 contacts fill it.
        // visualQues[3] is the brush cue, shown on begin drag while visualQuesCount is 3.
        SetProgressBar(0.01f);
        mask.color = new Color(1, 1, 1, mask.color.a + (0.01f));
        visualQues[3].SetActive(false);
        if (bar.fillAmount == 1)
        {
            brush.GetComponent<ApplicatorListener>().enabled = false;
            brush.GetComponent<BoxCollider2D>().enabled = false;
            mask.color = new Color(1, 1, 1, 1);
            MoveAction(brush, brushStartPosition, 0.25f, iTween.EaseType.easeInQuad, iTween.LoopType.none);
            Invoke("ShowMagicalStarParticle", 0.5f);
            MoveProgressBarOut();
            onTouchEndApplicator();
            visualQuesCount++;
            // The filled bowl moves away 0.35 s in, and the mask starts fading 1.5 s in through
            // RemoveMask, which then enables the water glass.
            MoveAction(filledBowl, bowlEndPoint, 0.5f, iTween.EaseType.easeInOutSine, iTween.LoopType.none, 0.35f);
            Invoke("RemoveMask", 1.5f);
            gridButtons[2].transform.GetChild(1).gameObject.SetActive(true);
            StartCoroutine(FillAction(gridButtons[2].transform.GetChild(1).GetComponent<Image>(), 0.04f));
        }
    }

    public void OnWaterGlassClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        water.GetComponent<ActionManager>().enabled = false;
        iTween.Pause(water);
        water.GetComponent<Button>().enabled = false;
        // The tray comes in and then enables the medicine, which continues the chain in
        // OnCollisionOfPills.
        MoveAction(tray, trayEndPoint, 0.5f, iTween.EaseType.easeOutExpo, iTween.LoopType.none, 0, "EnableMedicineApplicator");
    }

    public void OnPyodineClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        pyodine.GetComponent<Button>().enabled = false;
        pyodine.GetComponent<ActionManager>().enabled = false;
        iTween.Pause(pyodine);
        // When the cotton reaches its end point, EnableCotton lets it be dragged.
        MoveAction(cotton, cottonEndPoint, 0.25f, iTween.EaseType.easeOutExpo, iTween.LoopType.none, 0, "EnableCotton");
    }

    /// <summary>
    /// On Begin Drag of cotton shows a visual 
    /// question that where to drag.
    /// </summary>
    public void OnBeginDragOfCotton()
    {
        MoveProgressBarIn();
        visualQues[visualQuesCount].SetActive(true);
    }

    /// <summary>
    /// On Stay Collision of cotton, pimple visibility decreases
    /// and progressbar increases. After completion of progress
    /// bar, pimple disappears
    /// </summary>
    public void OnStayCollisionOfCotton()
    {
        // Each contact adds 0.02 to the bar and removes 0.02 of pimple1's alpha, so about 50
        // contacts clear it.
        SetProgressBar(0.02f);
        pimple1.GetComponent<Image>().color = new Color(1, 1, 1, pimple1.GetComponent<Image>().color.a - (0.02f));
        visualQues[visualQuesCount].SetActive(false);
        if (bar.fillAmount == 1)
        {
            SoundManager.instance.PlayRubSoundLoop(false);
            cotton.GetComponent<ApplicatorListener>().enabled = false;
            cotton.GetComponent<BoxCollider2D>().enabled = false;
            MoveAction(cotton, cottonEndPoint, 0.25f, iTween.EaseType.easeInQuad, iTween.LoopType.none);
            Invoke("ShowMagicalStarParticle", 0.5f);
            MoveProgressBarOut();
            onTouchEndApplicator();
            // The cotton goes to cottonEndPoint in 0.25 s, then to cottonStartPoint after a 0.35 s
            // delay. ShowPimple2 at 1 s leads to ChangeLips, which ends the level.
            MoveAction(cotton, cottonStartPoint, 0.5f, iTween.EaseType.easeInOutSine, iTween.LoopType.none, 0.35f);
            Invoke("ShowPimple2", 1);
            gridButtons[4].transform.GetChild(1).gameObject.SetActive(true);
            StartCoroutine(FillAction(gridButtons[4].transform.GetChild(1).GetComponent<Image>(), 0.04f));
        }
    }

    /// <summary>
    /// On Begin Drag of hand, the mixture sprites are played
    /// one after another
    /// </summary>
    public void OnBeginDragOfHand()
    {
        // The sprites are played over (count + 1) × 0.5 s; PlayAnimations then closes the pop-up
        // and enables the brush.
        StartCoroutine(PlayAnimations(0, mixtureSprites.Count, 0.5f, mixture, mixtureSprites));
    }

    public void OnEndDragOfHand()
    {
        popUpHand.GetComponent<ApplicatorListener>().enabled = false;
    }

    /// <summary>
    /// Enables colliders of the next popUp applicator,
    /// after the dragging occurrence of a particular item.
    /// </summary>
    /// <param name="id"> The unique id is passed </param>
    public void OnCollisionOfPopUpApplicators(int id)
    {
        // The matching bowl item grows in. Tools 1 and 3 are scaled back to 1 after 0.4 s. Every
        // tool but 2 is moved and turned back to its start point after the same delay.
        ScaleAction(popUpBowlItems[id], 1, 0.35f, iTween.EaseType.easeOutExpo, iTween.LoopType.none);
        if (id == 1 || id == 3)
        {
            ScaleAction(popUpApplicators[id], 1, 0.01f, iTween.EaseType.easeInQuad, iTween.LoopType.none, 0.4f);
        }
        if (id != 2)
        {
            MoveAction(popUpApplicators[id], popUpApplicatorsStartPoints[id], 0.1f, iTween.EaseType.easeInQuad, iTween.LoopType.none, 0.4f);
            RotateAction(popUpApplicators[id], 0, 0.1f, iTween.EaseType.easeInQuad, iTween.LoopType.none, 0.4f);
        }
        // Tools 0 to 2 each enable the next one; after tool 3 the mixing hand is shown instead.
        if (id != 3)
        {
            SetPopUpColliders(id + 1);
        }
        else
        {
            popUpHand.SetActive(true);
            popUpHand.GetComponent<ApplicatorListener>().enabled = true;
        }
    }

    /// <summary>
    /// On collision of the pills the character opens
    /// the lips and the glass gets enabled.
    /// </summary>
    public void OnCollisionOfPills()
    {
        characterOpenLips.SetActive(true);
        medicine.GetComponent<ApplicatorListener>().enabled = false;
        // Giving the pill enables the glass. The lips stay open for 0.15 s and are then closed by
        // ResetLips.
        glass.GetComponent<ActionManager>().enabled = true;
        glass.GetComponent<ApplicatorListener>().enabled = true;
        medicine.SetActive(false);
        onTouchEndApplicator();
        Invoke("ResetLips", 0.15f);
    }

    /// <summary>
    /// Plays the drinking and moves the glass and tray back
    /// </summary>
    public void OnCollisionOfGlass()
    {
        glass.GetComponent<ApplicatorListener>().enabled = false;
        glass.transform.position = glassEndPoint.position;
        SoundManager.instance.PlayDrinkingSound();
        onTouchEndApplicator();
        visualQuesCount++;
        // The glass returns after a 2 s delay and its tick starts at 2.25 s. The tray leaves after
        // 4 s and then calls EnablePyodine, which starts the cotton step.
        Invoke("ShowTickOnGlass", 2.25f);
        MoveAction(glass, glassStartPoint, 0.25f, iTween.EaseType.easeInQuad, iTween.LoopType.none, 2f);
        MoveAction(tray, trayStartPoint, 0.3f, iTween.EaseType.easeInOutSine, iTween.LoopType.none, 4, "EnablePyodine");
    }

    /// <summary>
    /// OnClick of Home Button from ClinicView Scene.
    /// </summary>
    public void OnHomeButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
    }

    /// <summary>
    /// On Click of Next Button , it shows Level Complete Particle
    /// and After completion ,  moves to level selection scene.
    /// </summary>
    public void OnNextButtonClick()
    {
        SoundManager.instance.PlayLevelCompleteSound();
        SoundManager.instance.PlayButtonClickSound();
        starParticle.SetActive(true);
        nextButton.SetActive(false);
        homeButton.SetActive(false);
        // The 3 s delay lets the star particle and the level-complete sound play before the scene
        // is replaced.
        Invoke("GoToLevelSelectionScene", 3f);
    }

    #endregion

    #region IEnumerators

    /// <summary>
    /// Moves the applicator (child 0) of each button from startIndex to endIndex onto its target,
    /// 0.2 s apart, by starting a new coroutine for the next index. Once past endIndex,
    /// EnableGridItem runs with gridButtonsCount at 0 and enables the first button.
    /// </summary>
    private IEnumerator MoveGirdApplicatorsIn(int startIndex, int endIndex)
    {
        if (startIndex <= endIndex)
        {
            if (startIndex == 0)
            {
                MoveAction(gridButtons[startIndex].transform.GetChild(0).gameObject, gridButtons[startIndex].transform.GetChild(2).gameObject.GetComponent<RectTransform>(), 0.3f, iTween.EaseType.easeInOutQuad, iTween.LoopType.none);
            }
            else
            {
                MoveAction(gridButtons[startIndex].transform.GetChild(0).gameObject, gridButtons[startIndex].transform.GetChild(1).gameObject.GetComponent<RectTransform>(), 0.3f, iTween.EaseType.easeInOutQuad, iTween.LoopType.none);
            }

            yield return new WaitForSeconds(0.2f);

            startIndex++;
            StartCoroutine(MoveGirdApplicatorsIn(startIndex, endIndex));
        }
        else
        {
            EnableGridItem();
        }
    }

    /// <summary>
    /// Adds 0.1 to the image fill every time seconds, by starting a new coroutine, until the fill
    /// reaches 1. From 0 that is ten steps, about 0.4 s with the 0.04 s used by the callers.
    /// </summary>
    private IEnumerator FillAction(Image img, float time)
    {
        if ((img.fillAmount + 0.1f) < 1.1f)
        {
            img.fillAmount += 0.1f;
            Debug.Log(img.fillAmount);
            yield return new WaitForSeconds(time);
            if (img.fillAmount == 1)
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

    /// <summary>
    /// Waits delayTime, then shows the next sprite and restarts itself with the next index. After
    /// the last sprite and one more wait, it closes the bowl pop-up, resets the bowl, shows the
    /// filled bowl and enables the brush.
    /// </summary>
    private IEnumerator PlayAnimations(int animationNumber, int totalAnimations, float delayTime, Image animationImage, List<Sprite> animationSprites)
    {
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
            popUpHand.SetActive(false);
            bowl.transform.localPosition = Vector3.zero;
            bowl.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
            filledBowl.SetActive(true);
            ScaleAction(bowlPopUp, 0, 0.2f, iTween.EaseType.easeInQuad, iTween.LoopType.none);
            brush.GetComponent<ApplicatorListener>().enabled = true;
            brush.GetComponent<ActionManager>().enabled = true;
            animationNumber = 0;
            StopCoroutine(PlayAnimations(animationNumber, totalAnimations, delayTime, animationImage, animationSprites));
        }
    }

    /// <summary>
    /// Types text into talkingText one character every 0.08 s. The writing sound stops only if the
    /// loop finishes; if the coroutine is stopped early, this point is never reached.
    /// </summary>
    private IEnumerator AnimateText(string text)
    {
        textString = string.Empty;
        for (int i = 0; i < text.Length; i++)
        {
            textString += text[i];
            talkingText.text = textString;
            yield return new WaitForSeconds(0.08f);
        }
        if (textString == text)
        {
            SoundManager.instance.PlayTextWritingLoop(false);
        }
    }

    #endregion
}
