using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
	/// <summary>
	/// The chat plays over the story splash; then the girl comes in from the left with her face
	/// (eyes, cheeks and lips, each a target with its hidden pattern, and the hidden lens) and the
	/// table of four buttons rises below her. Each button slides its grid in on the right: the
	/// lipstick, cheek shade and eye shade items are dragged to the face carrying their tool, the
	/// lenses are picked.
	/// </summary>
	static GameObject Makeup()
	{
		GameObject root = Screen<MakeupView>("Makeup");
		MakeupView view = root.GetComponent<MakeupView>();
		view.storySplashScene = Img(root, "storySplashScene").gameObject;
		view.talkingText = TextBar(view.storySplashScene, out view.textBarParent, out view.textBarButton, view);
		view.characterEndPoint = Point(root, "characterEndPoint", 300f, 360f);
		view.character = Img(root, "character", -400f, 360f).gameObject;
		view.characterFace = Child(view.character, "characterFace", 0f, 150f);
		GameObject face = Img(view.characterFace, "face").gameObject;
		Box(Img(face, "EyeShade", 0f, 40f).gameObject, 120f, 30f, "EyeShade");
		view.eyeShadePattern = Img(face, "eyeShadePattern", 0f, 40f, false);
		view.lens = Img(face, "lens", 0f, 40f, false);
		Box(Img(face, "CheekShade", 0f, -10f).gameObject, 140f, 30f, "CheekShade");
		view.cheekShadePattern = Img(face, "cheekShadePattern", 0f, -10f, false);
		Box(Img(face, "Lips", 0f, -60f).gameObject, 80f, 30f, "Lips");
		view.lipsPattern = Img(face, "lipsPattern", 0f, -60f, false);

		view.table = Child(root, "table");
		view.tableStartPoint = Point(root, "tableStartPoint", 0f, -400f);
		view.tableItems = Img(view.table, "tableItems", 400f, -200f).gameObject;
		view.tableItemsEndPoint = Point(root, "tableItemsEndPoint", 400f, 80f);
		view.gridsParent = Child(root, "gridsParent");
		view.gridStartPoint = Point(root, "gridStartPoint", 1500f, 360f);
		view.gridEndPoint = Point(root, "gridEndPoint", 1050f, 360f);
		view.itemsGrid = new List<GameObject>();
		view.gridButtons = new List<GameObject>();
		for (int i = 0; i < 4; i++)
		{
			GameObject grid = Img(view.gridsParent, "itemsGrid[" + i + "]", 1500f, 360f).gameObject;
			Btn(grid, "tick[" + i + "]", 150f, 320f, view, "OnGridTickClick", i);
			view.itemsGrid.Add(grid);
			view.gridButtons.Add(Btn(view.tableItems, "gridButtons[" + i + "]", 100f * i - 150f, 0f, view, "OnGridItemClick", i));
		}
		view.lipstickGridItems = MakeupGrid(view, view.itemsGrid[0], "Lipstick", out view.lipstickGridContent, out view.lipstickGridParent);
		view.lipstick = MakeupTool(view.itemsGrid[0], "lipstick", "Lipstick", view.lipsPattern);
		view.cheekShadeGridItems = MakeupGrid(view, view.itemsGrid[1], "CheekShade", out view.cheekShadeGridContent, out view.cheekShadeGridParent);
		view.cheekShadeBrush = MakeupTool(view.itemsGrid[1], "cheekShadeBrush", "CheekShadeBrush", view.cheekShadePattern);
		view.eyeShadeGridItems = MakeupGrid(view, view.itemsGrid[2], "EyeShade", out view.eyeShadeGridContent, out view.eyeShadeGridParent);
		view.eyeShadeBrush = MakeupTool(view.itemsGrid[2], "eyeShadeBrush", "EyeShadeBrush", view.eyeShadePattern);
		view.lensScrollContent = Child(view.itemsGrid[3], "lensScrollContent");
		Img(view.lensScrollContent, "lensHighlight", active: false);
		for (int i = 0; i < 8; i++)
		{
			Btn(view.lensScrollContent, "eyeLens[" + i + "]", 0f, 280f - 80f * i, view, "OnLensGridClicked", i);
		}
		view.currentItem = Img(root, "currentItem", active: false);
		view.starParticle = LevelEnd(root, view, out view.homeButton, out view.nextButton);
		return root;
	}

	/// <summary>
	/// A makeup grid: its scroll content of eight items and the empty parent the dragged part goes
	/// under. A lipstick item is dragged whole; of a shade item only its child 0 is.
	/// </summary>
	static List<GameObject> MakeupGrid(MakeupView view, GameObject grid, string kind, out GameObject content, out GameObject dragParent)
	{
		string name = char.ToLower(kind[0]) + kind.Substring(1);
		content = Child(grid, name + "GridContent");
		dragParent = Child(grid, name + "GridParent");
		List<GameObject> items = new List<GameObject>();
		for (int i = 0; i < 8; i++)
		{
			GameObject item = Img(content, name + "GridItems[" + i + "]", 0f, 280f - 80f * i).gameObject;
			GameObject shade = Img(item, name + "[" + i + "]").gameObject;
			GameObject dragged = kind == "Lipstick" ? item : shade;
			dragged.tag = "Grid" + kind;
			ApplicatorListener listener = Listener(dragged);
			listener.onTouchBegan.AddPersistentListener(view, "OnClick" + kind + "GridItem", i);
			listener.onTouchEnd.AddPersistentListener(view, "OnTouchEnd" + kind + "GridItem", i);
			items.Add(item);
		}
		return items;
	}

	/// <summary>A hidden tool whose contact with its target shows the pattern the view has set.</summary>
	static Image MakeupTool(GameObject parent, string name, string tag, Image pattern)
	{
		GameObject tool = Box(Img(parent, name, active: false).gameObject, 20f, 20f, tag);
		ApplicatorListener listener = Listener(tool);
		listener.onEnterCollider.AddPersistentListener(pattern.gameObject, "SetActive", true);
		listener.onStayingCollider.AddPersistentListener(pattern.gameObject, "SetActive", true);
		return tool.GetComponent<Image>();
	}

	/// <summary>
	/// The girl comes in from the left; her body's child 2 is the head, whose child 6 is the slot
	/// the made-up face goes in. Five buttons slide in on the right, each bringing its grid of
	/// eight items (content child 0 the highlight, child 1 the backing, items from child 2).
	/// </summary>
	static GameObject Dressup()
	{
		GameObject root = Screen<DressupView>("Dressup");
		DressupView view = root.GetComponent<DressupView>();
		view.characterEndPoint = Point(root, "characterEndPoint", 300f, 360f);
		view.character = Img(root, "character", -400f, 360f).gameObject;
		GameObject body = Img(view.character, "body").gameObject;
		view.shoes = Img(body, "shoes", 0f, -280f, false);
		view.dress = Img(body, "dress", 0f, -80f);
		GameObject head = Child(body, "head", 0f, 180f);
		view.necklace = Img(body, "necklace", 0f, 80f, false);
		Img(head, "headSkin");
		view.characterEyes = Img(head, "characterEyes", 0f, 10f).gameObject;
		view.defaultHairs = Img(head, "defaultHairs", 0f, 40f);
		view.hairs = Img(head, "hairs", 0f, 40f, false);
		view.earring = Img(head, "earring", -60f, -20f, false);
		Img(head, "mouth", 0f, -40f);
		Child(head, "faceSlot");
		view.currentItem = Img(root, "currentItem", active: false);
		view.buttonsEndPoint = Point(root, "buttonsEndPoint", 1200f, 360f);
		view.buttonsGrid = Img(root, "buttonsGrid", 1500f, 360f).gameObject;
		view.gridsParent = Child(root, "gridsParent");
		view.gridStartPoint = Point(root, "gridStartPoint", 1500f, 360f);
		view.gridEndPoint = Point(root, "gridEndPoint", 1000f, 360f);
		view.characterEndPoints = new List<RectTransform>();
		view.itemsEndPoints = new List<RectTransform>();
		view.itemsGrid = new List<GameObject>();
		view.scrollContentItems = new List<GameObject>();
		view.gridButtons = new List<GameObject>();
		string[] kinds = { "Dress", "Hair", "Earring", "Necklace", "Shoes" };
		float[] heights = { 280f, 580f, 520f, 440f, 80f };
		for (int i = 0; i < 5; i++)
		{
			view.characterEndPoints.Add(Point(root, "characterEndPoints[" + i + "]", 300f, 360f - (heights[i] - 360f) / 2f));
			view.itemsEndPoints.Add(Point(root, "itemsEndPoints[" + i + "]", i == 2 ? 240f : 300f, heights[i]));
			GameObject grid = Img(view.gridsParent, "itemsGrid[" + i + "]", 1500f, 360f).gameObject;
			Btn(grid, "tick[" + i + "]", 150f, 320f, view, "OnGridTickClick", i);
			GameObject content = Child(grid, "scrollContentItems[" + i + "]");
			Img(content, "highlight", active: false);
			Img(content, "backing");
			for (int j = 0; j < 8; j++)
			{
				Btn(content, kinds[i].ToLower() + "[" + j + "]", 0f, 280f - 80f * j, view, "On" + kinds[i] + "GridClicked", j);
			}
			view.itemsGrid.Add(grid);
			view.scrollContentItems.Add(content);
			view.gridButtons.Add(Btn(view.buttonsGrid, "gridButtons[" + i + "]", 300f, 200f - 100f * i, view, "OnGridItemClick", i));
		}
		view.starParticle = LevelEnd(root, view, out view.homeButton, out view.nextButton);
		return root;
	}

	/// <summary>
	/// The girl (child 0 of her parent the default one, with her dress) comes in from the left and
	/// John from the right; the background, camera and menu buttons wait hidden.
	/// </summary>
	static GameObject DateNight()
	{
		GameObject root = Screen<DateNightView>("DateNight");
		DateNightView view = root.GetComponent<DateNightView>();
		view.background = Img(root, "background", 640f, 360f);
		view.tableBg = Img(root, "tableBg", 640f, 150f).gameObject;
		view.characterEndPoint = Point(root, "characterEndPoint", 400f, 360f);
		view.characterParent = Child(root, "characterParent", -400f, 360f);
		view.characterDress = Img(Img(view.characterParent, "character").gameObject, "characterDress", 0f, -80f);
		view.johnEndPoint = Point(root, "johnEndPoint", 880f, 360f);
		view.john = Img(root, "john", 1700f, 360f).gameObject;
		view.talkingText = TextBar(root, out view.textBarParent, out view.textButton, view);
		view.backgroundButton = Btn(root, "backgroundButton", 1200f, 600f, view, "OnBackgroundButtonClick");
		view.backgroundButton.SetActive(false);
		view.cameraButton = Btn(root, "cameraButton", 1200f, 480f, view, "OnCamreButtonClick");
		view.cameraButton.SetActive(false);
		view.blackImage = Img(root, "blackImage", 640f, 360f, false);
		view.blackImage.color = new Color(0f, 0f, 0f, 0f);
		view.flash = Img(root, "flash", 640f, 360f, false).gameObject;
		view.frame = Img(root, "frame", 640f, 360f, false).gameObject;
		view.frame.transform.localScale = Vector3.zero;
		view.starParticle = Child(root, "starParticle", 640f, 360f, false);
		view.menuButtonsEndPoint = Point(root, "menuButtonsEndPoint", 640f, 100f);
		view.menuButtons = Child(root, "menuButtons", 640f, -200f);
		Btn(view.menuButtons, "homeButton", -200f, 0f, view, "OnHomeButtonClicked");
		Btn(view.menuButtons, "replayButton", 0f, 0f, view, "OnReplayButtonClicked");
		Btn(view.menuButtons, "moreFunButton", 200f, 0f, view, "OnMoreFunButtonClicked");
		return root;
	}
}
