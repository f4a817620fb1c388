using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene the engine would load: the persistent managers, created in the engine's order, and
/// the eleven screen prefabs, kept out of the scene until NavigationManager instantiates them.
/// Each prefab holds a blank placeholder object for every field of its view, named after the
/// field (list elements name[i]). The screen is 1280 by 720: characters and targets on the left,
/// tool grids on the right.
/// </summary>
public static partial class Scene
{
	public static void Load()
	{
		Boot<GameManager>("GameManager", manager => manager.ShowDebugLogs = true);
		Boot<NavigationManager>("NavigationManager", navigation =>
		{
			navigation.ShowDebugLogs = true;
			navigation.launchScene = GameScene.MAINMENU;
			navigation.GDPR = Screen<Canvas>("GDPR");
			navigation.mainMenu = MainMenu();
			navigation.levelSelection = LevelSelection();
			navigation.preparation = Preparation();
			navigation.clinic = Clinic();
			navigation.boyDressUp = BoyDressUp();
			navigation.girlDressUp = GirlDressUp();
			navigation.laserTreatment = LaserTreatment();
			navigation.makeUp = Makeup();
			navigation.dressUp = Dressup();
			navigation.dateNight = DateNight();
		});
		Boot<SoundManager>("SoundManager", sound =>
		{
			sound.gameObject.AddComponent<AudioSource>();
			foreach (System.Reflection.FieldInfo field in typeof(SoundManager).GetFields())
			{
				if (field.FieldType == typeof(AudioClip))
				{
					field.SetValue(sound, new AudioClip { name = field.Name });
				}
				else if (field.FieldType == typeof(AudioSource))
				{
					AudioSource source = Child(sound.gameObject, field.Name).AddComponent<AudioSource>();
					source.clip = new AudioClip { name = field.Name };
					source.loop = true;
					field.SetValue(sound, source);
				}
			}
		});
		Boot<ParticleManager>("ParticleManager", particles =>
		{
			particles.starParticle = Engine.Prefab("starParticle");
			particles.starMagicalParticle = Engine.Prefab("starMagicalParticle");
		});
		Boot<UnityAdsManager>("UnityAdsManager", ads =>
		{
			ads.googlePlaystoreID = "1234567";
			ads.appleAppstoreID = "7654321";
			ads.testMode = true;
			ads.showDebugLogs = true;
		});
		Boot<ShowAdmobMethods>("ShowAdmobMethods", admob =>
		{
			admob.AndroidBannerID = "ca-app-pub-0000000000000000/1000000001";
			admob.AndroidInterstitialID = "ca-app-pub-0000000000000000/1000000002";
			admob.AndroidRewardedVideoID = "ca-app-pub-0000000000000000/1000000003";
			admob.setupBanner = true;
			admob.setupInterstitial = true;
			admob.setupRewardedVideo = true;
		});
		Boot<ShowCharboostMethods>("ShowCharboostMethods", chartboost =>
		{
			chartboost.setupLoadScreen = true;
			chartboost.setupMainMenu = true;
			chartboost.setupGameScreen = true;
			chartboost.setupGameOver = true;
			chartboost.setupPauseMenu = true;
			chartboost.setupQuitMenu = true;
			chartboost.setupRewardedVideo = true;
		});
		Boot<Camera>("Main Camera", camera => camera.tag = "MainCamera");
	}

	/// <summary>
	/// A scene object whose script has its Inspector values before it wakes, as a loaded scene's
	/// scripts do.
	/// </summary>
	public static T Boot<T>(string name, Action<T> setup) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T script = go.AddComponent<T>();
		setup(script);
		go.SetActive(true);
		return script;
	}

	/// <summary>A screen prefab: its root with a Canvas and its view script.</summary>
	static GameObject Screen<T>(string name) where T : Component, new()
	{
		GameObject root = Engine.Prefab(name);
		root.AddComponent<Canvas>();
		root.AddComponent<T>();
		return root;
	}

	#region Placeholders

	public static GameObject Child(GameObject parent, string name, float x = 0f, float y = 0f, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.SetActive(active);
		return go;
	}

	public static RectTransform Point(GameObject parent, string name, float x, float y) =>
		(RectTransform)Child(parent, name, x, y).transform;

	public static Image Img(GameObject parent, string name, float x = 0f, float y = 0f, bool active = true)
	{
		GameObject go = Child(parent, name, x, y, active);
		return go.AddComponent<Image>();
	}

	/// <summary>A button whose onClick calls the target's method, as a scene wires it.</summary>
	public static GameObject Btn(GameObject parent, string name, float x, float y, UnityEngine.Object target, string method, object argument = null)
	{
		GameObject go = Img(parent, name, x, y).gameObject;
		go.AddComponent<Button>().onClick.AddPersistentListener(target, method, argument);
		return go;
	}

	/// <summary>A box collider of that size, and a tag.</summary>
	public static GameObject Box(GameObject go, float width, float height, string tag = null)
	{
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>A level's Home button, its Next button and its stars, both hidden until the level ends.</summary>
	public static GameObject LevelEnd(GameObject root, UnityEngine.Object view, out GameObject homeButton, out GameObject nextButton)
	{
		homeButton = Btn(root, "homeButton", 60f, 660f, view, "OnHomeButtonClicked");
		nextButton = Btn(root, "nextButton", 640f, 80f, view, "OnNextButtonClick");
		nextButton.SetActive(false);
		return Child(root, "starParticle", 640f, 360f, false);
	}

	/// <summary>A tool's drag handler, its five events empty, as the engine deserialises them.</summary>
	public static ApplicatorListener Listener(GameObject tool)
	{
		ApplicatorListener listener = tool.AddComponent<ApplicatorListener>();
		listener.onTouchBegan = new Button.ButtonClickedEvent();
		listener.onTouchEnd = new Button.ButtonClickedEvent();
		listener.onEnterCollider = new Button.ButtonClickedEvent();
		listener.onExitCollider = new Button.ButtonClickedEvent();
		listener.onStayingCollider = new Button.ButtonClickedEvent();
		return listener;
	}

	/// <summary>The speech bubble: child 0 is the bubble the views flip, and the text sits in it.</summary>
	public static Text TextBar(GameObject parent, out GameObject textBarParent, out GameObject textBarButton, UnityEngine.Object view)
	{
		textBarParent = Child(parent, "textBarParent", 640f, 620f, false);
		GameObject bubble = Img(textBarParent, "bubble").gameObject;
		Text text = Child(bubble, "talkingText").AddComponent<Text>();
		textBarButton = Btn(textBarParent, "textBarButton", 200f, -60f, view, "ShowText");
		return text;
	}

	#endregion

	#region Main menu and level map

	static GameObject MainMenu()
	{
		GameObject root = Screen<MainView>("MainMenu");
		MainView view = root.GetComponent<MainView>();
		view.quitPopupStartPoint = Point(root, "quitPopupStartPoint", 640f, -400f);
		view.quitPopupEndPoint = Point(root, "quitPopupEndPoint", 640f, 360f);
		view.playButtonEndPoint = Point(root, "playButtonEndPoint", 640f, 300f);
		view.moreButtonEndPoint = Point(root, "moreButtonEndPoint", 440f, 150f);
		view.rateusButtonEndPoint = Point(root, "rateusButtonEndPoint", 840f, 150f);
		view.title = Img(root, "title", 640f, 560f);
		view.title.fillAmount = 0f;
		view.playButton = Btn(root, "playButton", 640f, -200f, view, "OnPlayButtonClicked");
		view.moreButton = Btn(root, "moreButton", 440f, -200f, view, "OnMoreFunButtonClicked");
		view.rateusButton = Btn(root, "rateusButton", 840f, -200f, view, "OnRateUsButtonClicked");
		RateUs rateUs = view.rateusButton.AddComponent<RateUs>();
		rateUs.AndroidBundleID = "com.examplestudio.doctorgame";
		view.rateusButton.GetComponent<Button>().onClick.AddPersistentListener(rateUs, "OnClick");
		view.privacyPolicy = Btn(root, "privacyPolicy", 1200f, 40f, view, "OnPrivacyPolicyButtonClicked");
		view.quitPopup = Child(root, "quitPopup", active: false);
		view.quitPopupBase = Img(view.quitPopup, "quitPopupBase", 640f, -400f).gameObject;
		Btn(view.quitPopupBase, "quitYesButton", -100f, -80f, view, "OnQuitYesButtonClicked");
		Btn(view.quitPopupBase, "quitNoButton", 100f, -80f, view, "OnQuitNoButtonClicked");
		return root;
	}

	/// <summary>
	/// Each heart starts hidden at scale 0 with its Button disabled; child 0 is the heart shown
	/// until the level was the last played, child 1 the lock, child 2 the newest-level marker.
	/// </summary>
	static GameObject LevelSelection()
	{
		GameObject root = Screen<LevelSelectionView>("LevelSelection");
		LevelSelectionView view = root.GetComponent<LevelSelectionView>();
		view.levels = new System.Collections.Generic.List<GameObject>();
		for (int i = 0; i < 7; i++)
		{
			GameObject level = Btn(root, "levels[" + i + "]", 160f + 160f * i, 360f, view, "OnLevelButtonClicked", i);
			level.SetActive(false);
			level.transform.localScale = Vector3.zero;
			level.GetComponent<Button>().enabled = false;
			Img(level, "heart");
			Img(level, "lock");
			Img(level, "newest", active: false);
			view.levels.Add(level);
		}
		view.blackScreen = Img(root, "blackScreen", 640f, 360f);
		view.blackScreen.color = new Color(0f, 0f, 0f, 1f);
		Btn(root, "homeButton", 60f, 660f, view, "OnHomeButtonClicked");
		return root;
	}

	#endregion
}
