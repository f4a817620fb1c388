/*
 * Builds the object trees of the grooming and clinic screens and fills each view's fields with the
 * objects it drives. Each builder makes the root with Screen, places the characters, targets and
 * tools, and wires drag and click events to the view's methods by name, so those names must match
 * the view's methods. Grid tools come from CareGridTool, which leaves their drag handler, collider
 * and idle animation switched off, and are then handed to CareGridButton, whose slot position
 * depends on how many buttons the list already holds. The view turns each part on when its step
 * comes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
	/// <summary>
	/// The boy walks in from the left with his targets on him (lips, both cheeks, the arrow on his
	/// shirt, the rough hair, the pimple); the grid of five tools slides in on the right: toothbrush,
	/// wipes, new shirt, comb, hand. The magnifying glass waits below the screen.
	/// </summary>
	static GameObject Preparation()
	{
		GameObject root = Screen<PreparationView>("Preparation");
		PreparationView view = root.GetComponent<PreparationView>();
		view.characterEndPoint = Point(root, "characterEndPoint", 350f, 360f);
		// The boy starts at x -300, left of the screen, and stops at characterEndPoint, x 350;
		// every target below is his child, so it moves with him.
		view.character = Img(root, "character", -300f, 360f).gameObject;
		view.oldShirt = Img(view.character, "oldShirt", 0f, -220f).gameObject;
		// The new shirt sits at the same spot as the old one but starts hidden, so the view can
		// swap them.
		view.shirt = Img(view.character, "shirt", 0f, -220f, false).gameObject;
		// The arrow is kept in no view field, so only its Arrow tag and its box identify it.
		Box(Img(view.character, "Arrow", 0f, -250f).gameObject, 80f, 80f, "Arrow");
		// Box returns the object it was given, so GetComponent<Image> reads the Image that Img
		// created; the dirt images below are stored the same way.
		view.roughHair = Box(Img(view.character, "roughHair", 0f, 230f).gameObject, 100f, 60f, "RoughHairs").GetComponent<Image>();
		view.leftFaceDirt = Box(Img(view.character, "leftFaceDirt", -110f, 60f).gameObject, 60f, 60f, "LeftFaceDirt").GetComponent<Image>();
		view.rightFaceDirt = Box(Img(view.character, "rightFaceDirt", 110f, 60f).gameObject, 60f, 60f, "RightFaceDirt").GetComponent<Image>();
		Box(Img(view.character, "Lips", 0f, -60f).gameObject, 80f, 40f, "Lips");
		view.badBreath = Img(view.character, "badBreath", 0f, -100f);
		view.foamParticles = Child(view.character, "foamParticles", 0f, -60f, false);
		view.characterOpenLips = Img(view.character, "characterOpenLips", 0f, -60f, false).gameObject;
		// Only pimple1 gets a box and the Pimple tag; pimple2 has no box and starts at scale zero,
		// invisible until the view grows it.
		view.pimple1 = Box(Img(view.character, "pimple1", 60f, 140f).gameObject, 40f, 40f, "Pimple");
		view.pimple2 = Img(view.character, "pimple2", -60f, 140f).gameObject;
		view.pimple2.transform.localScale = Vector3.zero;
		// Five hidden cues, one for each of the five grid tools.
		view.visualQues = CareCues(root, 5);
		// CareBarAndGrid returns the grid and writes the bar and the slide points straight into
		// the view's fields through its out parameters.
		GameObject grid = view.itemsGrid1 = CareBarAndGrid(root, out view.progressBarStartPoint, out view.progressBarEndPoint, out view.progressBar,
			out view.bar, out view.gridStartPoint, out view.gridEndPoint);
		view.gridButtons = new List<GameObject>();
		// Each tool is made first and then passed to CareGridButton, which moves it under the next
		// button; the five buttons land at y 240, 120, 0, -120 and -240 in this order. The
		// toothbrush reports staying on a target and leaving it.
		view.toothBrush = CareGridButton(view.gridButtons, grid, CareGridTool(grid, "toothBrush", "ToothBrush", 50f, view, stay: "OnCollisionOfToothBrushWithLips", exit: "OnExitCollisionOfToothBrush"));
		// A hidden child of the toothbrush, kept for the view to show.
		Img(view.toothBrush, "brushingToothBrush", active: false);
		view.wipes = CareGridButton(view.gridButtons, grid, CareGridTool(grid, "wipes", "Wipes", 50f, view, stay: "OnCollisionOfWipes"));
		view.wipesDust = Img(Img(view.wipes, "openWipes", active: false).gameObject, "wipesDust");
		// Alpha 0 keeps the dust invisible even though it is active.
		view.wipesDust.color = new Color(1f, 1f, 1f, 0f);
		view.shirtButton = CareGridButton(view.gridButtons, grid, CareGridTool(grid, "shirtButton", "Shirt", 50f, view, enter: "OnCollisionShirt"));
		view.hairBrush = CareGridButton(view.gridButtons, grid, CareGridTool(grid, "hairBrush", "Comb", 50f, view, stay: "OnCollisionOfHairBrush"));
		Img(view.hairBrush, "combingHairBrush", active: false);
		// The hand, like the shirt, reports only entering a target.
		view.hand = CareGridButton(view.gridButtons, grid, CareGridTool(grid, "hand", "PimpleHand", 50f, view, enter: "OnCollisionOfHand"));
		view.magnifyingGlassStartPoint = Point(root, "magnifyingGlassStartPoint", 700f, -300f);
		view.magnifyingGlassEndPoint = Point(root, "magnifyingGlassEndPoint", 700f, 360f);
		// The glass starts at its start point, x 700 y -300, below the screen, and rises to y 360.
		view.magnifyingGlass = Img(root, "magnifyingGlass", 700f, -300f).gameObject;
		// Clicking the pimple in the glass calls OnHandClicked; the button stays hidden until the
		// view shows it.
		view.magnifyingGlassPimple = Btn(view.magnifyingGlass, "magnifyingGlassPimple", 0f, 0f, view, "OnHandClicked");
		view.magnifyingGlassPimple.SetActive(false);
		view.magnifyingGlassHand = Img(view.magnifyingGlass, "magnifyingGlassHand", 60f, -60f, false).gameObject;
		view.handClosed = new Sprite { name = "handClosed" };
		view.pimpleAnimationSprites = CareSprites("pimplePop", 5);
		// LevelEnd fills the home and next buttons and returns the star particle.
		view.starParticle = LevelEnd(root, view, out view.homeButton, out view.nextButton);
		return root;
	}

	/// <summary>
	/// The patient walks in from the left and the doctor from the right; after their chat the grid
	/// slides in: soap with the shower beside it (the shower at child 1, the tick at child 2),
	/// steamer, bowl, water, pyodine. The bowl pop-up, the tray with the pills and the glass, and
	/// the cotton wait off stage; foam blobs are copies of the FaceSoap prefab.
	/// </summary>
	static GameObject Clinic()
	{
		GameObject root = Screen<ClinicView>("Clinic");
		ClinicView view = root.GetComponent<ClinicView>();
		view.characterEndPoint = Point(root, "characterEndPoint", 400f, 330f);
		view.characterEndPoint2 = Point(root, "characterEndPoint2", 350f, 360f);
		// The patient starts at x -300 and has two stops: characterEndPoint at x 400 y 330 and
		// characterEndPoint2 at x 350 y 360.
		view.character = Img(root, "character", -300f, 330f).gameObject;
		Img(view.character, "body", 0f, -200f);
		Box(Img(view.character, "Face", 0f, 40f).gameObject, 120f, 80f, "Face");
		view.blinkingEyes = Img(view.character, "blinkingEyes", 0f, 60f).gameObject;
		// Unlike the animations made by CareIdle, this ActionManager is left enabled.
		view.blinkingEyes.AddComponent<ActionManager>().actionType = iTweenActionType.BLINKEYE;
		view.sweat = Img(view.character, "sweat", 0f, 40f);
		// Sweat and mask start at alpha 0: present but invisible, and the mask already carries its
		// FaceMask box.
		view.sweat.color = new Color(1f, 1f, 1f, 0f);
		view.mask = Box(Img(view.character, "mask", 0f, 150f).gameObject, 120f, 60f, "FaceMask").GetComponent<Image>();
		view.mask.color = new Color(1f, 1f, 1f, 0f);
		view.faceSoapParent = Child(view.character, "faceSoapParent");
		Box(Img(view.character, "Lips", 0f, -60f).gameObject, 80f, 40f, "Lips");
		view.characterOpenLips = Img(view.character, "characterOpenLips", 0f, -60f).gameObject;
		view.pimple1 = Box(Img(view.character, "pimple1", 90f, 120f).gameObject, 40f, 40f, "Pimple");
		view.pimple2 = Img(view.character, "pimple2", -90f, 120f).gameObject;
		view.pimple2.transform.localScale = Vector3.zero;
		// The FaceSoap template comes from Engine.Prefab, not from the screen; it gets a 40 by 40
		// box and an Image.
		view.faceSoap = Box(Engine.Prefab("faceSoap"), 40f, 40f, "FaceSoap");
		view.faceSoap.AddComponent<Image>();
		view.doctorStartPoint = Point(root, "doctorStartPoint", 1500f, 360f);
		view.doctorEndPoint = Point(root, "doctorEndPoint", 900f, 360f);
		view.doctor = Img(root, "doctor", 1500f, 360f).gameObject;
		// TextBar writes the text bar parent and button through out parameters and returns the
		// talking text.
		view.talkingText = TextBar(root, out view.textBarParent, out view.textBarButton, view);
		// Six cues here, one more than the Preparation screen's five.
		view.visualQues = CareCues(root, 6);
		GameObject grid = view.itemsGrid1 = CareBarAndGrid(root, out view.progressBarStartPoint, out view.progressBarEndPoint, out view.progressBar,
			out view.bar, out view.gridStartPoint, out view.gridEndPoint);
		view.gridButtons = new List<GameObject>();
		// The shower is made on the grid; CareGridButton then moves it under the soap's button as
		// child 1, after the soap at child 0, with the tick added at child 2.
		view.shower = Box(Img(grid, "shower", active: false).gameObject, 50f, 50f, "Shower");
		Img(view.shower, "showerWater", active: false);
		// This listener is switched back on at once, so the shower's events are live from the
		// start while every other CareListener stays off.
		CareListener(view.shower, view, "OnTouchBeginShower", "OnTouchEndShower", "OnCollisionOfShower").enabled = true;
		view.soap = CareGridButton(view.gridButtons, grid, CareGridTool(grid, "soap", "Soap", 60f, view, stay: "OnCollisionSoapWithFaceDirt"), view.shower);
		// The soap is drawn at 0.8 scale, the steamer at 0.5 and the bowl at 0.25; each box, sized
		// in CareGridTool, scales with its object.
		view.soap.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		view.showerStartPosition = Point(root, "showerStartPosition", 1150f, 600f);
		view.showerLong = new Sprite { name = "showerLong" };
		view.showerShort = new Sprite { name = "showerShort" };
		view.steamer = CareGridButton(view.gridButtons, grid, CareGridTool(grid, "steamer", "Steamer", 100f, view, stay: "OnCollisionOfSteamer"));
		view.steamer.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		Img(view.steamer, "steam", active: false);
		view.bowl = CareGridButton(view.gridButtons, grid, CareGridTool(grid, "bowl", "Bowl", 200f, view, enter: "OnCollisionOfBowl"));
		view.bowl.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		// Water and pyodine are click buttons, not drag tools, but take their grid slots the same
		// way.
		view.water = CareGridButton(view.gridButtons, grid, Btn(grid, "water", 200f, 0f, view, "OnWaterGlassClicked"));
		view.pyodine = CareGridButton(view.gridButtons, grid, Btn(grid, "pyodine", 200f, 0f, view, "OnPyodineClicked"));
		foreach (GameObject button in new[] { view.water, view.pyodine })
		{
			// Their Button starts disabled, so Host.Look leaves them out of the clickable list
			// until the view enables it.
			button.GetComponent<Button>().enabled = false;
			CareIdle(button);
		}
		// The bowl's end point is a tagged box at the same spot as the hidden filled bowl.
		view.bowlEndPoint = (RectTransform)Box(Child(root, "bowlEndPoint", 700f, 150f), 80f, 80f, "BowlEndPoint").transform;
		view.filledBowl = Img(root, "filledBowl", 700f, 150f, false).gameObject;
		view.brushStartPosition = Point(root, "brushStartPosition", 850f, 150f);
		view.brush = Box(Img(root, "brush", 850f, 150f).gameObject, 40f, 40f, "MaskBrush");
		CareIdle(view.brush);
		CareListener(view.brush, view, "OnBeginDragOfMaskBrush", "onTouchEndApplicator", stay: "OnCollisionMaskBrushWithFace");
		view.bowlPopUp = Img(root, "bowlPopUp", 800f, 400f, false).gameObject;
		// The pop-up starts both inactive and at scale zero.
		view.bowlPopUp.transform.localScale = Vector3.zero;
		GameObject popUpBowl = Box(Img(view.bowlPopUp, "popUpCollider", 0f, -50f).gameObject, 120f, 80f, "Bowl");
		view.popUpCollider = popUpBowl.GetComponent<BoxCollider2D>();
		// The pop-up bowl carries the same Bowl tag as the grid bowl, but its collider starts off.
		view.popUpCollider.enabled = false;
		view.mixture = Img(popUpBowl, "mixture");
		Img(popUpBowl, "popUpArrow", 0f, 80f, false);
		view.mixtureSprites = CareSprites("mixture", 4);
		// Parallel arrays: item i has name popUpItems[i], tag popUpTags[i] and place (popUpX[i],
		// popUpY[i]); gel at (-180, 120) and pills at (60, 160), so the four form an arch.
		string[] popUpItems = { "gel", "cream", "pills", "bottle" }, popUpTags = { "Gel", "Cream", "Pills", "Bottle" };
		float[] popUpX = { -180f, -60f, 60f, 180f }, popUpY = { 120f, 160f, 160f, 120f };
		for (int i = 0; i < 4; i++)
		{
			// Each applicator's bowl item starts at scale zero.
			view.popUpBowlItems.Add(Img(popUpBowl, "popUpBowlItems[" + i + "]").gameObject);
			view.popUpBowlItems[i].transform.localScale = Vector3.zero;
			view.popUpApplicatorsStartPoints.Add(Point(view.bowlPopUp, "popUpApplicatorsStartPoints[" + i + "]", popUpX[i], popUpY[i]));
			GameObject applicator = Box(Img(view.bowlPopUp, popUpItems[i], popUpX[i], popUpY[i]).gameObject, 40f, 40f, popUpTags[i]);
			applicator.GetComponent<BoxCollider2D>().enabled = false;
			// Only the stay event is wired, with the index as its argument, so the view can tell
			// gel 0, cream 1, pills 2 and bottle 3 apart.
			CareListener(applicator, view, null, null, "OnCollisionOfPopUpApplicators", argument: i);
			view.popUpApplicators.Add(applicator);
		}
		view.popUpHand = Img(view.bowlPopUp, "popUpHand", 150f, -60f, false).gameObject;
		// The hand gets its Hand tag directly and no box, and only its begin and end drag events.
		view.popUpHand.tag = "Hand";
		CareListener(view.popUpHand, view, "OnBeginDragOfHand", "OnEndDragOfHand");
		view.trayStartPoint = Point(root, "trayStartPoint", 550f, -200f);
		view.trayEndPoint = Point(root, "trayEndPoint", 550f, 80f);
		// The tray starts at y -200, below the screen, and rises to y 80, carrying the pills and
		// the glass as its children.
		view.tray = Img(root, "tray", 550f, -200f).gameObject;
		view.medicine = Box(Img(view.tray, "medicine", -60f, 0f).gameObject, 40f, 40f, "Pills");
		CareIdle(view.medicine);
		CareListener(view.medicine, view, "onTouchBeganApplicator", "onTouchEndApplicator", "OnCollisionOfPills");
		view.glassStartPoint = Point(view.tray, "glassStartPoint", 60f, 0f);
		view.glass = Box(Img(view.tray, "glass", 60f, 0f).gameObject, 40f, 40f, "Glass");
		CareIdle(view.glass);
		CareListener(view.glass, view, "onTouchBeganApplicator", "onTouchEndApplicator", "OnCollisionOfGlass");
		// The glass end point hangs on the root, not on the tray, so it stays put while the tray
		// moves.
		view.glassEndPoint = Point(root, "glassEndPoint", 390f, 290f);
		view.cottonStartPoint = Point(root, "cottonStartPoint", 600f, 800f);
		view.cottonEndPoint = Point(root, "cottonEndPoint", 600f, 640f);
		// The cotton waits at y 800, above the screen, and comes down to y 640.
		view.cotton = Box(Img(root, "cotton", 600f, 800f).gameObject, 40f, 40f, "Cotton");
		CareIdle(view.cotton);
		CareListener(view.cotton, view, "OnBeginDragOfCotton", "onTouchEndApplicator", stay: "OnStayCollisionOfCotton");
		view.starParticle = LevelEnd(root, view, out view.homeButton, out view.nextButton);
		return root;
	}

	#region Grooming and clinic parts

	/// <summary>The empty progress bar above the screen, and the tool grid off its right edge.</summary>
	static GameObject CareBarAndGrid(GameObject root, out RectTransform progressBarStartPoint, out RectTransform progressBarEndPoint,
		out GameObject progressBar, out Image bar, out RectTransform gridStartPoint, out RectTransform gridEndPoint)
	{
		// The bar rests at y 800 and slides down to y 680; the grid rests at x 1500 and slides in
		// to x 1150.
		progressBarStartPoint = Point(root, "progressBarStartPoint", 640f, 800f);
		progressBarEndPoint = Point(root, "progressBarEndPoint", 640f, 680f);
		progressBar = Img(root, "progressBar", 640f, 800f).gameObject;
		bar = Img(progressBar, "bar");
		// fillAmount 0 shows the bar empty.
		bar.fillAmount = 0f;
		gridStartPoint = Point(root, "gridStartPoint", 1500f, 360f);
		gridEndPoint = Point(root, "gridEndPoint", 1150f, 360f);
		return Img(root, "itemsGrid1", 1500f, 360f).gameObject;
	}

	/// <summary>The hints shown while a tool is dragged, hidden until then.</summary>
	static List<GameObject> CareCues(GameObject root, int count)
	{
		List<GameObject> cues = new List<GameObject>();
		for (int i = 0; i < count; i++)
		{
			// All cues share the spot (640, 500) and start hidden.
			cues.Add(Img(root, "visualQues[" + i + "]", 640f, 500f, false).gameObject);
		}
		return cues;
	}

	static List<Sprite> CareSprites(string name, int count)
	{
		List<Sprite> sprites = new List<Sprite>();
		for (int i = 0; i < count; i++)
		{
			// Named from the prefix and index: pimplePop0 to pimplePop4 for a count of 5.
			sprites.Add(new Sprite { name = name + i });
		}
		return sprites;
	}

	/// <summary>
	/// The next grid button, below the last, with these children (child 0 the tool, resting right
	/// of its slot to slide in) and, after them, the tick: fillAmount 0, hidden, and the tool's slot.
	/// Returns the tool.
	/// </summary>
	static GameObject CareGridButton(List<GameObject> gridButtons, GameObject grid, params GameObject[] children)
	{
		// The position uses the count before adding: the first button sits at y 240, the third at
		// 0.
		GameObject button = Img(grid, "gridButtons[" + gridButtons.Count + "]", 0f, 240f - 120f * gridButtons.Count).gameObject;
		gridButtons.Add(button);
		foreach (GameObject child in children)
		{
			// SetParent with false keeps each child's local position, so a tool made at x 200 on
			// the grid rests 200 right of its button.
			child.transform.SetParent(button.transform, false);
		}
		// Made after the children, the tick always comes last among the button's children.
		Img(button, "tick", active: false).fillAmount = 0f;
		// children must hold at least one object; the first is returned.
		return children[0];
	}

	/// <summary>A grid tool whose drag handler, box and idle animation the view enables in turn.</summary>
	static GameObject CareGridTool(GameObject grid, string name, string tag, float size, MonoBehaviour view, string enter = null, string stay = null, string exit = null)
	{
		// x 200 places the tool right of its slot; size sets both sides of its box.
		GameObject tool = Box(Img(grid, name, 200f).gameObject, size, size, tag);
		tool.GetComponent<BoxCollider2D>().enabled = false;
		CareIdle(tool);
		CareListener(tool, view, "onTouchBeganApplicator", "onTouchEndApplicator", enter, stay, exit);
		return tool;
	}

	/// <summary>The idle animation, off until the view enables it.</summary>
	static void CareIdle(GameObject go) => go.AddComponent<ActionManager>().enabled = false;

	/// <summary>
	/// A disabled drag handler with all five events, each calling the view's method of that name
	/// (none where null), with the argument given.
	/// </summary>
	static ApplicatorListener CareListener(GameObject tool, MonoBehaviour view, string began, string end, string enter = null, string stay = null, string exit = null, object argument = null)
	{
		ApplicatorListener listener = Listener(tool);
		listener.enabled = false;
		// Each event is paired with its method name; a null name skips that event, and the same
		// argument goes to every event that is wired.
		foreach ((Button.ButtonClickedEvent clicked, string method) in new[] { (listener.onTouchBegan, began), (listener.onTouchEnd, end),
			(listener.onEnterCollider, enter), (listener.onStayingCollider, stay), (listener.onExitCollider, exit) })
		{
			if (method != null) clicked.AddPersistentListener(view, method, argument);
		}
		return listener;
	}

	#endregion
}
