/*
 * Drags a UI tool with the pointer and turns its drag and 2D collision callbacks into UnityEvents,
 * picking each response from GameManager.instance.currentScene and the tags of this object and of
 * what it touches. OnBeginDrag and OnEndDrag apply and undo per-tool visuals and sounds and raise
 * onTouchBegan and onTouchEnd, and OnEndDrag also returns the tool to the pose cached in Start.
 * OnCollisionStay2D mostly just sets isStayingInCollider. OnDrag turns that flag into an
 * onStayingCollider event and clears it. OnCollisionEnter2D raises onEnterCollider and often locks
 * the tool after a drop.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drag handler for every care tool. The tool's tag and GameManager.instance.currentScene decide
/// what happens on each drag and collision event, so tags here must match exactly, including case.
/// </summary>
public class ApplicatorListener : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
    /// <summary>
    /// Touch began listener
    /// </summary>
    public Button.ButtonClickedEvent onTouchBegan;

    /// <summary>
    /// Touch end listener
    /// </summary>
    public Button.ButtonClickedEvent onTouchEnd;

    /// <summary>
    /// On entering collider listener
    /// </summary>
    public Button.ButtonClickedEvent onEnterCollider;

    /// <summary>
    /// On exiting collider listener
    /// </summary>
    public Button.ButtonClickedEvent onExitCollider;

    /// <summary>
    /// On staying in collider listener
    /// </summary>
    public Button.ButtonClickedEvent onStayingCollider;

    /// <summary>
    /// RectTransform reference
    /// </summary>
    private RectTransform rectTransform;

    /// <summary>
    /// Image reference
    /// </summary>
    private Image image;

    /// <summary>
    /// Particle reference
    /// </summary>
    private ParticleSystem particle;

    /// <summary>
    /// Check for whether touch is staying in collider
    /// </summary>
    private bool isStayingInCollider;

    /// <summary>
    /// Starting position of applicator
    /// </summary>
    private Vector3 startPosition;

    /// <summary>
    /// Starting rotation of applicator
    /// </summary>
    private Vector3 startRotation;

    /// <summary>
    /// Starting scale of applicator
    /// </summary>
    private Vector3 startScale;

    /// <summary>
    /// Caches the resting pose once, so the pose in effect on the first Start becomes the one
    /// OnEndDrag restores after every drag; moving the tool in the editor or by code after Start
    /// does not change where it snaps back to.
    /// </summary>
    private void Start() {
        rectTransform = gameObject.GetComponent<RectTransform>();
        startPosition = rectTransform.localPosition;
        // Rotation is cached from eulerAngles, which is world rotation, while position is cached
        // as localPosition; OnEndDrag restores each through the same property it was read from.
        startRotation = rectTransform.eulerAngles;
        startScale = rectTransform.localScale;
        image = gameObject.GetComponent<Image>();
    }

    /// <summary>
    /// Runs once when the EventSystem starts a drag on this object; the shared steps (tween pause
    /// and click sound) run for every tag, and the scene and tag switch below adds tool-specific
    /// setup before raising onTouchBegan.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData) {
        // Pauses any iTween animation running on this object, such as an idle bounce, so the tween
        // does not fight the pointer-driven position set in OnDrag.
        iTween.Pause(gameObject);
        SoundManager.instance.PlayButtonClickSound();
        // Scenes without a case here, and tags without a branch in a case, get only the pause and
        // click sound and raise no onTouchBegan.
        switch (GameManager.instance.currentScene) {
            case GameUtils.CURRENTSCENE_PREPARATIONVIEW:
                if (gameObject.tag.Equals("ToothBrush")) {
                    // Vector4.zero converts to a fully transparent Color, which hides the tool's
                    // own image while first child 0 is shown in its place; OnEndDrag sets the
                    // colour back to Vector4.one (opaque white).
                    image.color = Vector4.zero;
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    // Starts a looping rub sound that plays for the whole drag; the matching
                    // PlayRubSoundLoop(false) call is in the ToothBrush branch of OnEndDrag.
                    SoundManager.instance.PlayRubSoundLoop(true);
                    
                    // The event fields are public and set in the Inspector, so each Invoke is
                    // guarded against a field that was never assigned.
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Wipes")) {
                    // Wipes use the same hide-image, show-child and rub-loop setup as ToothBrush,
                    // and OnEndDrag undoes it in the same way.
                    image.color = Vector4.zero;
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    SoundManager.instance.PlayRubSoundLoop(true);

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }
                else if (gameObject.tag.Equals("Shirt")) {
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }
                else if (gameObject.tag.Equals("Comb")) {
                    // Unlike ToothBrush and Wipes, the comb keeps its own image visible while
                    // child 0 is shown, and is enlarged to 1.2; OnEndDrag puts the scale back to
                    // Vector3.one.
                    transform.GetChild(0).gameObject.SetActive(true);
                    SoundManager.instance.PlayRubSoundLoop(true);
                    transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("PimpleHand")) {
                    // Shirt in this scene and PimpleHand raise only the event; their responses
                    // come from collisions with Arrow and Pimple in OnCollisionEnter2D.
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }
                break;

            case GameUtils.CURRENTSCENE_CLINICVIEW:
                if (gameObject.tag.Equals("Soap")) {
                    // Starts the soap loop for the length of the drag; OnEndDrag stops it.
                    SoundManager.instance.PlaySoapLoop(true);
                    // The soap is held at 0.8 while dragged and OnEndDrag also sets 0.8, so its
                    // size does not change between drag and rest.
                    transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Shower")) {
                    // Scale pairs for this scene, drag then drop: Shower 0.6 then 1, Steamer 0.8
                    // then 0.5, Bowl 0.4 then 0.25, so a Steamer or Bowl grows while held and
                    // shrinks on release.
                    transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    SoundManager.instance.PlayShowerLoop(true);

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Steamer")) {
                    transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    // Shows the steamer's first child during the drag; OnEndDrag hides it again
                    // together with stopping the steamer loop.
                    transform.GetChild(0).gameObject.SetActive(true);
                    SoundManager.instance.PlaySteamerLoop(true);

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Bowl")) {
                    transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Gel")) {
                    // Moving the tool to the last sibling makes the UI draw it on top of the other
                    // children of its parent while it is carried.
                    gameObject.transform.SetAsLastSibling();
                    // Tilts the tool by -50 degrees around Z while it is held; on release
                    // OnEndDrag first restores startRotation and then this scene's Gel branch sets
                    // the angles to zero.
                    transform.eulerAngles = new Vector3(0.0f, 0.0f, -50.0f);

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Cream")) {
                    gameObject.transform.SetAsLastSibling();
                    // A Y scale of -1 flips the image vertically, combined with the same -50
                    // degree tilt as Gel; Bottle below does the same, and OnEndDrag resets both to
                    // scale 1 and angle 0.
                    transform.localScale = new Vector3(1.0f, -1.0f, 1.0f);
                    transform.eulerAngles = new Vector3(0.0f, 0.0f, -50.0f);

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Bottle")) {
                    gameObject.transform.SetAsLastSibling();
                    transform.localScale = new Vector3(1.0f, -1.0f, 1.0f);
                    transform.eulerAngles = new Vector3(0.0f, 0.0f, -50.0f);

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }



                else if (gameObject.tag.Equals("Hand")) {
                    // Hand, MaskBrush, Glass and Pills need no drag-start visuals beyond raising
                    // the event; Pills only moves to the top of the draw order.
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("MaskBrush")) {
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Pills")) {
                    gameObject.transform.SetAsLastSibling();

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Glass")) {
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Cotton")) {
                    // Cotton plays the same rub loop as the preparation tools; the Cotton branch
                    // of OnEndDrag stops it.
                    SoundManager.instance.PlayRubSoundLoop(true);
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                break;

            case GameUtils.CURRENTSCENE_BOYDRESSUPVIEW:
                if (gameObject.tag.Equals("Cream")) {
                    // Shrinks the cream to 0.8 while held; OnEndDrag in this scene sets it back to
                    // Vector3.one.
                    transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    // Disables the iTween and ActionManager components on this object, which makes
                    // GetComponent throw if either is missing; nothing in this class enables them
                    // again.
                    GetComponent<iTween>().enabled = false;
                    GetComponent<ActionManager>().enabled = false;

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Spray")) {
                    // Spray, Glasses, Shirt and Shoes repeat the component shutdown without a
                    // scale change.
                    GetComponent<iTween>().enabled = false;
                    GetComponent<ActionManager>().enabled = false;

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }


                else if (gameObject.tag.Equals("Glasses")) {
                    GetComponent<iTween>().enabled = false;
                    GetComponent<ActionManager>().enabled = false;

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Shirt")) {
                    GetComponent<iTween>().enabled = false;
                    GetComponent<ActionManager>().enabled = false;

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Shoes")) {
                    GetComponent<iTween>().enabled = false;
                    GetComponent<ActionManager>().enabled = false;

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }
                break;

            case GameUtils.CURRENTSCENE_GIRLDRESSUPVIEW:
                // Each girl dress-up tag gets the same iTween and ActionManager shutdown as the
                // boy dress-up items, with no visual change.
                if (gameObject.tag.Equals("HeadScarf")) {
                    GetComponent<iTween>().enabled = false;
                    GetComponent<ActionManager>().enabled = false;

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Nose")) {
                    GetComponent<iTween>().enabled = false;
                    GetComponent<ActionManager>().enabled = false;

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }


                else if (gameObject.tag.Equals("Glasses")) {
                    GetComponent<iTween>().enabled = false;
                    GetComponent<ActionManager>().enabled = false;

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Shirt")) {
                    GetComponent<iTween>().enabled = false;
                    GetComponent<ActionManager>().enabled = false;

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }

                else if (gameObject.tag.Equals("Shoes")) {
                    GetComponent<iTween>().enabled = false;
                    GetComponent<ActionManager>().enabled = false;

                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }
                break;


            case GameUtils.CURRENTSCENE_LASERTREATMENTVIEW:
                if (gameObject.tag.Equals("LaserGun")) {
                    // The laser loop runs for the whole drag and is stopped in OnEndDrag; the
                    // pimple hit itself is handled through the staying flag in OnCollisionStay2D
                    // and OnDrag.
                    SoundManager.instance.PlayLaserLoop(true);
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }
                break;

            case GameUtils.CURRENTSCENE_MAKEUPVIEW:
                // Drag start in this scene checks the Grid-prefixed tags, while collisions in this
                // scene check Lipstick, EyeShadeBrush and CheekShadeBrush, so one object matches
                // only one of the two sets.
                if (gameObject.tag.Equals("GridLipstick")) {
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }
                else if (gameObject.tag.Equals("GridCheekShade")) {
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }
                else if (gameObject.tag.Equals("GridEyeShade")) {
                    if (onTouchBegan != null)
                        onTouchBegan.Invoke();
                }
                break;
        }
    }

    /// <summary>
    /// Runs when the drag ends; the shared steps clear the staying flag and return the tool to its
    /// cached spot, then the scene and tag switch undoes the setup made in OnBeginDrag and raises
    /// onTouchEnd.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData) {
        // Clearing here keeps a stay from the final drag frame from carrying into the next drag.
        isStayingInCollider = false;
        // Every drag ends with the tool back at its start position and rotation, whatever it
        // touched. Tools locked by OnCollisionEnter2D are disabled in that callback, before any
        // later drag end could reach them.
        rectTransform.localPosition = startPosition;
        rectTransform.eulerAngles = startRotation;
        switch (GameManager.instance.currentScene) {
            case GameUtils.CURRENTSCENE_PREPARATIONVIEW:
                if (gameObject.tag.Equals("ToothBrush")) {
                    SoundManager.instance.PlayRubSoundLoop(false);
                    // Restores an opaque white tint so the image hidden at drag start is visible
                    // again, and hides child 0 that stood in for it.
                    image.color = Vector4.one;
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);

                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Wipes")) {
                    image.color = Vector4.one;
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    SoundManager.instance.PlayRubSoundLoop(false);
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Shirt")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                else if (gameObject.tag.Equals("Comb")) {
                    SoundManager.instance.PlayRubSoundLoop(false);
                    transform.GetChild(0).gameObject.SetActive(false);
                    // Returns the comb from the 1.2 drag scale to normal size.
                    transform.localScale = Vector3.one;

                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("PimpleHand")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                break;

            case GameUtils.CURRENTSCENE_CLINICVIEW:
                if (gameObject.tag.Equals("Soap")) {
                    SoundManager.instance.PlaySoapLoop(false);
                    // The soap stays at the 0.8 scale it had during the drag.
                    transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Shower")) {
                    transform.localScale = Vector3.one;
                    SoundManager.instance.PlayShowerLoop(false);
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                else if (gameObject.tag.Equals("Steamer")) {
                    // The steamer rests at 0.5 after having been 0.8 while dragged.
                    transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    transform.GetChild(0).gameObject.SetActive(false);
                    SoundManager.instance.PlaySteamerLoop(false);
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Bowl")) {
                    // The bowl rests at 0.25 after having been 0.4 while dragged.
                    transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Hand")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                else if (gameObject.tag.Equals("MaskBrush")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                else if (gameObject.tag.Equals("Pills")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Glass")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Cotton")) {
                    SoundManager.instance.PlayRubSoundLoop(false);
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Gel")) {
                    // Gel, Cream and Bottle reset their tilt and flip here but raise no
                    // onTouchEnd, unlike the other tools in this scene.
                    transform.eulerAngles = new Vector3(0, 0, 0);
                    transform.localScale = new Vector3(1, 1, 1);
                }

                else if (gameObject.tag.Equals("Cream")) {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                    transform.localScale = new Vector3(1, 1, 1);
                }

                else if (gameObject.tag.Equals("Bottle")) {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                    transform.localScale = new Vector3(1, 1, 1);
                }
                
                break;

            case GameUtils.CURRENTSCENE_BOYDRESSUPVIEW:
                if (gameObject.tag.Equals("Cream")) {
                    // Restores full size after the 0.8 drag scale set at drag start.
                    transform.localScale = Vector3.one;

                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Spray")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }


                else if (gameObject.tag.Equals("Glasses")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Shirt")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Shoes")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                break;

            case GameUtils.CURRENTSCENE_GIRLDRESSUPVIEW:
                // Girl dress-up items only raise onTouchEnd; the shared reset above already moved
                // them back.
                if (gameObject.tag.Equals("HeadScarf")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Nose")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }


                else if (gameObject.tag.Equals("Glasses")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Shirt")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }

                else if (gameObject.tag.Equals("Shoes")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                break;


            case GameUtils.CURRENTSCENE_LASERTREATMENTVIEW:
                if (gameObject.tag.Equals("LaserGun")) {
                    // Stops the laser loop started at drag start before raising onTouchEnd.
                    SoundManager.instance.PlayLaserLoop(false);
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                break;

            case GameUtils.CURRENTSCENE_MAKEUPVIEW:
                // Uses the same Grid-prefixed tags as OnBeginDrag.
                if (gameObject.tag.Equals("GridLipstick")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                else if (gameObject.tag.Equals("GridCheekShade")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                else if (gameObject.tag.Equals("GridEyeShade")) {
                    if (onTouchEnd != null)
                        onTouchEnd.Invoke();
                }
                break;
        }
    }

    /// <summary>
    /// Called for each pointer move during a drag; it moves the tool, then turns a stay recorded
    /// since the last call into one onStayingCollider event.
    /// </summary>
    public void OnDrag(PointerEventData eventData) {
        // Reads Input.mousePosition, not eventData, and converts it with the main camera; the
        // mouse position's z is 0, so the converted point sits at the camera's depth.
        rectTransform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Forces z back to 0 so the dragged tool stays on the z = 0 plane.
        rectTransform.position = new Vector3(rectTransform.position.x, rectTransform.position.y, 0.0f);
        // The flag is set only by OnCollisionStay2D, so this fires only when a stay was recorded
        // since the previous drag call.
        if (isStayingInCollider) {
            switch (GameManager.instance.currentScene) {
                // Only ToothBrush, Wipes and Comb turn the flag into an event in this scene,
                // matching the tags that OnCollisionStay2D sets it for.
                case GameUtils.CURRENTSCENE_PREPARATIONVIEW:
                    if (gameObject.tag == "ToothBrush") {
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }

                    else if (gameObject.tag == "Wipes") {
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }

                    else if (gameObject.tag == "Comb") {
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }
                    break;

                // Soap and Steamer on Face, MaskBrush on FaceMask and Cotton on Pimple are the
                // clinic stays that reach here.
                case GameUtils.CURRENTSCENE_CLINICVIEW:
                    if (gameObject.tag == "Soap") {
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }

                    else if (gameObject.tag == "Steamer") {
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }

                    else if (gameObject.tag == "MaskBrush") {
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }

                    else if (gameObject.tag == "Cotton") {
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }
                    break;


                // The makeup scene has no case here because its stay branch in OnCollisionStay2D
                // raises onStayingCollider directly.
                case GameUtils.CURRENTSCENE_LASERTREATMENTVIEW:
                    if (gameObject.tag == "LaserGun") {
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }
                    break;
            }
        }
        // Clears the flag after each drag call. Example: with three pointer moves between two
        // physics steps that report a stay, only the first move raises onStayingCollider and the
        // other two find the flag false.
        isStayingInCollider = false;
    }

    /// <summary>
    /// Fires once when this tool's collider starts touching another; each scene case pairs the
    /// other object's tag with this tool's tag and raises onEnterCollider only for those pairs.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision) {
        switch (GameManager.instance.currentScene) {
            case GameUtils.CURRENTSCENE_PREPARATIONVIEW:
                // The Shirt reacts only to an Arrow-tagged object in this scene.
                if (collision.gameObject.tag == "Arrow") {
                    if (gameObject.tag == "Shirt") {
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }
                }

                // This is a separate if rather than an else, but its tags differ from the Arrow
                // and Shirt pair, so at most one of the two checks passes.
                if (collision.gameObject.tag == "Pimple" && gameObject.tag == "PimpleHand") {
                    if (onEnterCollider != null)
                        onEnterCollider.Invoke();
                }
                break;

            case GameUtils.CURRENTSCENE_CLINICVIEW:
                // When the shower reaches the FaceSoap object, that object is removed and the
                // enter event is raised.
                if (collision.gameObject.tag == "FaceSoap") {
                    if (gameObject.tag == "Shower") {
                        // Destroy takes effect at the end of the frame, so deactivating first
                        // hides the soap and stops its collisions at once.
                        collision.gameObject.SetActive(false);
                        Destroy(collision.gameObject);
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }
                }

                else if (collision.gameObject.tag == "BowlEndPoint") {
                    if (gameObject.tag == "Bowl") {
                        // Snaps the bowl to the end point's world position, so it rests on the
                        // target rather than where the pointer let go.
                        transform.position = collision.transform.position;
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }
                }

                else if (collision.gameObject.tag == "Bowl") {
                    // Gel, Cream and Bottle reaching the Bowl play the apply sound, then disable
                    // their collider and this listener, which makes the tool stop taking drag
                    // events and new collisions.
                    if (gameObject.tag == "Gel") {
                        SoundManager.instance.PlayCreamApplySound();
                        gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.GetComponent<ApplicatorListener>().enabled = false;
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }

                    else if (gameObject.tag == "Cream") {
                        SoundManager.instance.PlayCreamApplySound();
                        gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.GetComponent<ApplicatorListener>().enabled = false;
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }

                    // Pills and Bottle use plain if statements rather than else-if, but each
                    // compares a different tag, so only one branch can run per collision.
                    if (gameObject.tag == "Pills") {
                        // Deactivates the whole pill object before turning off its collider and
                        // listener; it is hidden from then on.
                        gameObject.SetActive(false);
                        gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.GetComponent<ApplicatorListener>().enabled = false;
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }

                    if (gameObject.tag == "Bottle") {
                        SoundManager.instance.PlayCreamApplySound();
                        gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.GetComponent<ApplicatorListener>().enabled = false;
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }
                }

                else if (collision.gameObject.tag == "Lips") {
                    if (gameObject.tag == "Pills") {
                        // Places the pill on the lips object's position before raising the event.
                        transform.position = collision.transform.position;
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }

                    else if (gameObject.tag == "Glass") {
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }
                }
                break;

            case GameUtils.CURRENTSCENE_BOYDRESSUPVIEW:
                if (collision.gameObject.tag == "FaceDirt") {
                    // Dropping the cream on FaceDirt locks it the same way as the clinic tools on
                    // the Bowl, by disabling this listener and its collider.
                    if (gameObject.tag == "Cream") {
                        gameObject.GetComponent<ApplicatorListener>().enabled = false;
                        gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }
                }

                else if (collision.gameObject.tag == "LeftSmell") {
                    if (gameObject.tag == "Spray") {
                        // Disables the smell object's collider, so each side can be sprayed only
                        // once.
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }
                }

                else if (collision.gameObject.tag == "RightSmell") {
                    if (gameObject.tag == "Spray") {
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        // The right side raises onStayingCollider instead of onEnterCollider,
                        // which lets the Inspector tell a right-side spray from a left-side one.
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }
                }

                else if(collision.gameObject.tag == gameObject.tag) {
                    // Shows the slot's own Image, so the worn item appears there.
                    collision.transform.GetComponent<Image>().enabled = true;
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    gameObject.GetComponent<ApplicatorListener>().enabled = false;
                    // Zeroes the local position to put the tool at its parent's origin; since this
                    // listener is now disabled, no later drag end moves it back.
                    transform.localPosition = Vector3.zero;
                    if (onEnterCollider != null)
                        onEnterCollider.Invoke();
                }
                break;

            case GameUtils.CURRENTSCENE_GIRLDRESSUPVIEW:
                // Girl dress-up uses only the same-tag slot rule that boy dress-up uses.
                if (collision.gameObject.tag == gameObject.tag) {
                    collision.transform.GetComponent<Image>().enabled = true;
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    gameObject.GetComponent<ApplicatorListener>().enabled = false;
                    transform.localPosition = Vector3.zero;
                    if (onEnterCollider != null)
                        onEnterCollider.Invoke();
                }
                break;


            case GameUtils.CURRENTSCENE_MAKEUPVIEW:
                // Each makeup tool reacts only to its own target: Lipstick on Lips, EyeShadeBrush
                // on EyeShade, CheekShadeBrush on CheekShade.
                if (collision.gameObject.tag == "Lips") {
                    if (gameObject.tag == "Lipstick") {
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }
                } else if (collision.gameObject.tag == "EyeShade") {
                    if (gameObject.tag == "EyeShadeBrush") {
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }
                } else if (collision.gameObject.tag == "CheekShade") {
                    if (gameObject.tag == "CheekShadeBrush") {
                        if (onEnterCollider != null)
                            onEnterCollider.Invoke();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Called while the two colliders keep touching; for most scenes it only records the contact in
    /// isStayingInCollider, and OnDrag later turns that into an event.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision) {
        switch (GameManager.instance.currentScene) {
            case GameUtils.CURRENTSCENE_PREPARATIONVIEW:
                if (collision.gameObject.tag == "Lips") {
                    if (gameObject.tag == "ToothBrush") {
                        // Only ToothBrush on Lips, Wipes on the two face dirt tags and Comb on
                        // RoughHairs set the flag in this scene.
                        isStayingInCollider = true;
                    }
                }

                else if (collision.gameObject.tag == "LeftFaceDirt") {
                    if (gameObject.tag == "Wipes") {
                        // Records which side the wipe is cleaning in GameManager, with "left" or
                        // "right" matching the tag touched.
                        GameManager.instance.faceDirtPosition = "left";
                        isStayingInCollider = true;
                    }
                }

                else if (collision.gameObject.tag == "RightFaceDirt") {
                    if (gameObject.tag == "Wipes") {
                        GameManager.instance.faceDirtPosition = "right";
                        isStayingInCollider = true;
                    }
                }

                else if (collision.gameObject.tag == "RoughHairs") {
                    if (gameObject.tag == "Comb") {
                        isStayingInCollider = true;
                    }
                }
                break;

            case GameUtils.CURRENTSCENE_CLINICVIEW:
                if (collision.gameObject.tag == "Face") {
                    if (gameObject.tag == "Soap") {
                        // Stores the first contact point of this step in
                        // GameManager.instance.contact, overwriting the one from the previous
                        // step.
                        GameManager.instance.contact = collision.contacts[0];
                        isStayingInCollider = true;
                    } else if (gameObject.tag == "Steamer") {
                        // Steamer only sets the flag, with no contact data.
                        isStayingInCollider = true;
                    }
                }

                else if (collision.gameObject.tag == "FaceMask") {
                    if (gameObject.tag == "MaskBrush") {
                        isStayingInCollider = true;
                    }
                }

                else if (collision.gameObject.tag == "Pimple") {
                    if (gameObject.tag == "Cotton") {
                        isStayingInCollider = true;
                    }
                }
                break;


            case GameUtils.CURRENTSCENE_LASERTREATMENTVIEW:
                if (collision.gameObject.tag == "Pimple") {
                    if (gameObject.tag == "LaserGun") {
                        // LaserGun sets the flag only while it touches a Pimple.
                        isStayingInCollider = true;
                    }
                }
                break;


            case GameUtils.CURRENTSCENE_MAKEUPVIEW:
                // In this scene the event fires here on every stay step, not through OnDrag, so it
                // keeps firing while the colliders touch even if the pointer does not move.
                if (collision.gameObject.tag == "EyeShade") {
                    if (gameObject.tag == "EyeShadeBrush") {
                        isStayingInCollider = true;
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }
                } else if (collision.gameObject.tag == "CheekShade") {
                    if (gameObject.tag == "CheekShadeBrush") {
                        isStayingInCollider = true;
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }
                } else if (collision.gameObject.tag == "Lips") {
                    if (gameObject.tag == "Lipstick") {
                        isStayingInCollider = true;
                        if (onStayingCollider != null)
                            onStayingCollider.Invoke();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Runs when this tool stops touching another collider, for any scene.
    /// </summary>
    private void OnCollisionExit2D(Collision2D collision) {
        if (gameObject.tag == "ToothBrush") {
            if (collision.gameObject.tag == "Lips") {
                // Raises onExitCollider when the toothbrush leaves the Lips.
                onExitCollider.Invoke();
            }
        }

        else if (gameObject.tag == "LaserGun") {
            if (collision.gameObject.tag == "Pimple") {
                // When the laser leaves a pimple, its first child is hidden.
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        // Clears the flag so a drag after leaving the collider raises no staying event.
        isStayingInCollider = false;
    }
}
