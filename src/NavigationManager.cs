/*
 * Shows one screen at a time by instantiating the prefab for the chosen GameScene and destroying
 * the screen shown before it. Start creates the navigation stack and opens launchScene.
 * ReplaceScene and ReplaceSceneWithClear both route through SetGameScene, which pushes every scene
 * it opens. Each frame, Update checks the Escape key, which Android maps to its back button, and
 * uses the top of the stack to pick the previous screen, unless GameManager reports the game is
 * paused.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

public class NavigationManager : MonoBehaviour
{
    public bool ShowDebugLogs;
    /// <summary>
    /// Holds boxed GameScene values. The top is always the scene being shown, because SetGameScene
    /// pushes after every switch and no shown code pops, so the stack grows until
    /// ReplaceSceneWithClear empties it.
    /// </summary>
    public Stack navigationStack;
    public GameScene launchScene;
    /// <summary>
    /// Each of these screen prefabs needs a Canvas on its root, because GetGameSceneInstance sets
    /// that Canvas's camera.
    /// </summary>
    public GameObject GDPR;
    public GameObject mainMenu;
    public GameObject levelSelection;
    public GameObject preparation;
    public GameObject clinic;
    public GameObject boyDressUp;
    public GameObject girlDressUp;
    public GameObject laserTreatment;
    public GameObject makeUp;
    public GameObject dressUp;
    public GameObject dateNight;

    private Dictionary<string, Stack> navigationStacks = new Dictionary<string, Stack>();

    /// <summary>
    /// Holds the live clone of the current screen; it is null until Start opens the first one.
    /// </summary>
    private GameObject runningScene;

    private static NavigationManager _instance;

    public static NavigationManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<NavigationManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    /// <summary>
    /// Uses the same single-instance rule as GameManager: the first copy survives scene loads and
    /// any later copy destroys its GameObject.
    /// </summary>
    void Awake()
    {
        Debug.Log("Awake Called");
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    void Update()
    {
        OnBackKeyPressed();
    }

    // Use this for initialization
    void Start()
    {
        // The stack must exist before SetGameScene pushes onto it, so it is created before the
        // first screen opens.
        runningScene = null;
        navigationStack = new Stack();
        SetGameScene(launchScene);
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    #region Methods

    private void SetGameScene(GameScene scene)
    {
        // Unity destroys the old screen at the end of the frame, so both screens exist until then.
        if (runningScene != null)
        {
            Destroy(runningScene);
        }
        switch (scene)
        {
            case GameScene.GDPR:
                runningScene = GetGameSceneInstance(GDPR);
                break;

            case GameScene.MAINMENU:
                runningScene = GetGameSceneInstance(mainMenu);
                break;

            case GameScene.LEVELSELECTION:
                runningScene = GetGameSceneInstance(levelSelection);
                break;

            case GameScene.PREPARATION:
                runningScene = GetGameSceneInstance(preparation);
                break;

            case GameScene.CLINIC:
                runningScene = GetGameSceneInstance(clinic);
                break;

            case GameScene.BOYDRESSUP:
                runningScene = GetGameSceneInstance(boyDressUp);
                break;

            case GameScene.GIRLDRESSUP:
                runningScene = GetGameSceneInstance(girlDressUp);
                break;

            case GameScene.LASERTREATMENT:
                runningScene = GetGameSceneInstance(laserTreatment);
                break;

            case GameScene.MAKEUP:
                runningScene = GetGameSceneInstance(makeUp);
                break;

            case GameScene.DRESSUP:
                runningScene = GetGameSceneInstance(dressUp);
                break;

            case GameScene.DATENIGHT:
                runningScene = GetGameSceneInstance(dateNight);
                break;
        }
        // Every switch pushes, including back-key switches, so going back adds an entry instead of
        // removing one. For example, MAINMENU then LEVELSELECTION, followed by Escape, leaves
        // MAINMENU, LEVELSELECTION, MAINMENU with MAINMENU on top.
        navigationStack.Push(scene);
        runningScene.SetActive(true);
    }

    /// <summary>
    /// Clones the prefab and restores the prefab's name in place of Unity's "(Clone)" suffix. It
    /// then points the root Canvas at the current main camera, so the prefab root must carry a
    /// Canvas.
    /// </summary>
    private GameObject GetGameSceneInstance(GameObject prefab)
    {
        GameObject obj = Instantiate(prefab);
        obj.name = prefab.name;
        obj.GetComponent<Canvas>().worldCamera = Camera.main;
        return obj;
    }

    public void ReplaceScene(GameScene scene)
    {
        SetGameScene(scene);
    }

    /// <summary>
    /// Empties the history before switching, so afterwards the stack holds only the new scene.
    /// </summary>
    public void ReplaceSceneWithClear(GameScene scene)
    {
        navigationStack.Clear();
        SetGameScene(scene);
    }

    /// <summary>
    /// GetKeyDown is true only on the frame the key goes down, so holding Escape causes just one
    /// switch.
    /// </summary>
    private void OnBackKeyPressed()
    {
        // Handle Android device back button
        if (Input.GetKeyDown(KeyCode.Escape) && !GameManager.instance.isGamePaused)
        {
            // GDPR and MAINMENU have no case, so Escape does nothing on those screens. DRESSUP
            // returns to MAKEUP, LEVELSELECTION to MAINMENU, and every other listed scene to
            // LEVELSELECTION.
            switch ((GameScene)navigationStack.Peek())
            {
                case GameScene.LEVELSELECTION:
                    ReplaceScene(GameScene.MAINMENU);
                    break;

                case GameScene.PREPARATION:
                case GameScene.CLINIC:
                case GameScene.BOYDRESSUP:
                case GameScene.GIRLDRESSUP:
                case GameScene.LASERTREATMENT:
                case GameScene.MAKEUP:
                case GameScene.DATENIGHT:
                    ReplaceScene(GameScene.LEVELSELECTION);
                    break;

                case GameScene.DRESSUP:
                    ReplaceScene(GameScene.MAKEUP);
                    break;
            }
        }
    }

    #endregion Methods
}
