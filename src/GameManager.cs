/*
 * Keeps game-wide state alive across scene loads in a single GameManager component, reached
 * through the static instance property. On Start it resets the pause and level flags, creates a
 * fresh Player and fills each catalogue field from the matching DataProvider method, so those
 * ArrayList fields are null until Start has run. The other fields hold shared values such as
 * selected items and the pause flag, which NavigationManager reads before handling the back key.
 */
using System.Collections;


using UnityEngine;
public class GameManager : MonoBehaviour
{
    public bool ShowDebugLogs;
    //Arrays
    public ArrayList makeupLipsDataList;
    public ArrayList makeupLipstickDataList;
    public ArrayList cheekShadeDataList;
    public ArrayList eyeShadeDataList;
    public ArrayList eyelensDataList;
    public ArrayList dressesDataList;
    public ArrayList hairsDataList;
    public ArrayList earringsDataList;
    public ArrayList necklaceDataList;
    public ArrayList shoesDataList;
    public ArrayList backgroundsDataList;

    [HideInInspector]
    public bool isGameFirstLoop;
    public Player player;
    [HideInInspector]
    public string currentScene;
    [HideInInspector]
    public string faceDirtPosition;
    [HideInInspector]
    public bool isGamePaused;
    [HideInInspector]
    public ContactPoint2D contact;
    [HideInInspector]
    public int lastLevelPlayed;
    [HideInInspector]
    public bool showLevelSelectionAd;
    public BaseItem selectedItem;
    public BaseItem selectedlips;

    private static GameManager _instance;

    /// <summary>
    /// When accessed before any Awake has set _instance, this searches the loaded objects for a
    /// GameManager and marks the one it finds to survive scene loads.
    /// </summary>
    public static GameManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    /// <summary>
    /// The first copy to wake keeps itself and survives scene loads. Any later copy destroys its
    /// whole GameObject, so only one GameManager stays.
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
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("Start Called");
        isGamePaused = false;
        isGameFirstLoop = true;
        // Only the first touch is reported, so two fingers cannot drive input at the same time.
        Input.multiTouchEnabled = false;
        showLevelSelectionAd = false;
        lastLevelPlayed = -1;
        // This goes through the instance property, which Awake has already pointed at this object;
        // the Player is replaced each time Start runs.
        instance.player = null;
        instance.player = new Player();
        // The lists are built here rather than in Awake, so a component that reads them in its own
        // Awake finds null.
        SetData();
    }

    void OnEnable()
    {
        Debug.Log("OnEnable Called");
    }

    void OnDisable()
    {
        Debug.Log("OnDisable Called");
    }

    #region Methods

    void SetData()
    {
        makeupLipstickDataList = DataProvider.GetMakeupLipstickDataList();
        makeupLipsDataList = DataProvider.GetMakeupLipsDataList();
        eyeShadeDataList = DataProvider.GetEyeShadeDataList();
        cheekShadeDataList = DataProvider.GetCheekShadeDataList();
        eyelensDataList = DataProvider.GetEyeLensDataList();
        dressesDataList = DataProvider.GetDressesDataList();
        hairsDataList = DataProvider.GetHairsDataList();
        earringsDataList = DataProvider.GetEarringsDataList();
        necklaceDataList = DataProvider.GetNecklaceDataList();
        shoesDataList = DataProvider.GetShoesDataList();
        backgroundsDataList = DataProvider.GetBackgroundsDataList();
    }

    #region Debug Methods

    /// <summary>
    /// Output appears only when ShowDebugLogs is ticked in the Inspector, and the prefix marks
    /// which manager logged it.
    /// </summary>
    public void LogDebug(string message)
    {
        if (ShowDebugLogs)
        {
            Debug.Log("GameManager >> " + message);
        }
    }

    /// <summary>
    /// Uses the same ShowDebugLogs gate as LogDebug but logs an error; it is private, so only this
    /// class can call it.
    /// </summary>
    void LogErrorDebug(string message)
    {
        if (ShowDebugLogs)
        {
            Debug.LogError("GameManager >> " + message);
        }
    }

    #endregion Debug Methods

    #endregion Methods
}
