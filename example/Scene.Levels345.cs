/*
 * Builds the object trees of the boy and girl dress-up screens and the laser treatment screen,
 * filling each view's fields. The dress-up builders hang hidden, tagged slots and the cream and
 * smell targets on the character, and make each grid button through DressUpGridButton, which
 * returns the tool's disabled listener with only its begin and end drag events wired; the caller
 * then adds that tool's collision handler. The laser builder wires its gun's listener by hand the
 * same way. Each builder ends with LevelEnd for the home and next buttons and the star particle.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
	/// <summary>
	/// The boy walks in from the left with the face dirt, the two smells and the three hidden
	/// dress-up slots on him; the grid of five tools slides in on the right.
	/// </summary>
	static GameObject BoyDressUp()
	{
		GameObject root = Screen<BoyDressUpView>("BoyDressUp");
		BoyDressUpView view = root.GetComponent<BoyDressUpView>();
		view.characterEndPoint = Point(root, "characterEndPoint", 400f, 360f);
		// The boy starts at x -300 and stops at characterEndPoint, x 400.
		view.character = Img(root, "character", -300f, 360f).gameObject;
		view.defaultDress = Img(view.character, "defaultDress").gameObject;
		view.defaultShoes = Img(view.character, "defaultShoes", 0f, -250f).gameObject;
		view.dirt = Box(Img(view.character, "dirt", 0f, 150f).gameObject, 60f, 60f, "FaceDirt").GetComponent<Image>();
		view.leftSmell = Box(Img(view.character, "leftSmell", -150f, 0f).gameObject, 60f, 60f, "LeftSmell").GetComponent<Image>();
		view.rightSmell = Box(Img(view.character, "rightSmell", 150f, 0f).gameObject, 60f, 60f, "RightSmell").GetComponent<Image>();
		view.sprayParticle = Point(view.character, "sprayParticle", 0f, 0f);
		view.creamEndPoints = new System.Collections.Generic.List<RectTransform>();
		view.creamDrop = new System.Collections.Generic.List<GameObject>();
		view.dressUpItemsEndPoints = new System.Collections.Generic.List<RectTransform>();
		// Three cream drops and their end points at x -30, 0 and 30, y 150; the drops start at
		// scale zero.
		for (int i = 0; i < 3; i++)
		{
			view.creamEndPoints.Add(Point(view.character, "creamEndPoints[" + i + "]", 30f * i - 30f, 150f));
			GameObject drop = Img(view.character, "creamDrop[" + i + "]", 30f * i - 30f, 150f).gameObject;
			drop.transform.localScale = Vector3.zero;
			view.creamDrop.Add(drop);
		}
		// Parallel arrays: glasses at y 250, shirt at 0, shoes at -250; the same names and tags
		// are reused for the grid tools below.
		string[] items = { "glasses", "shirt", "shoes" }, tags = { "Glasses", "Shirt", "Shoes" };
		float[] heights = { 250f, 0f, -250f };
		for (int i = 0; i < 3; i++)
		{
			// Each slot keeps its box and tag, but its Image is disabled, so it is an invisible
			// target.
			Box(Img(view.character, items[i] + "Slot", 0f, heights[i]).gameObject, 60f, 60f, tags[i]).GetComponent<Image>().enabled = false;
			view.dressUpItemsEndPoints.Add(Point(view.character, "dressUpItemsEndPoints[" + i + "]", 0f, heights[i]));
		}
		// Five hidden cues, one for each grid tool.
		view.visualQueues = DressUpCues(root);
		view.gridStartPoint = Point(root, "gridStartPoint", 1500f, 360f);
		// The grid rests at x 1500 and slides in to x 1100.
		view.gridEndPoint = Point(root, "gridEndPoint", 1100f, 360f);
		view.itemsGrid1 = Img(root, "itemsGrid1", 1500f, 360f).gameObject;
		view.gridButtons = new System.Collections.Generic.List<GameObject>();
		// Buttons are made in grid order: cream first at y 240, then spray, glasses, shirt and
		// shoes down to y -240.
		ApplicatorListener cream = DressUpGridButton(view, view.gridButtons, view.itemsGrid1, "cream", "Cream");
		cream.onEnterCollider.AddPersistentListener(view, "OnCollisionOfCream");
		view.cream = cream.gameObject;
		ApplicatorListener spray = DressUpGridButton(view, view.gridButtons, view.itemsGrid1, "spray", "Spray");
		// The spray reports entering a target to one handler and staying on one to another.
		spray.onEnterCollider.AddPersistentListener(view, "OnCollisionOfSprayWithLeftSmell");
		spray.onStayingCollider.AddPersistentListener(view, "OnCollisionOfSprayWithRightSmell");
		Img(spray.gameObject, "sprayMist", active: false);
		view.spray = spray.gameObject;
		for (int i = 0; i < 3; i++)
		{
			// The three clothes share one handler, passed no argument.
			DressUpGridButton(view, view.gridButtons, view.itemsGrid1, items[i], tags[i]).onEnterCollider.AddPersistentListener(view, "OnCollisionOfGlassesDressAndShoes");
		}
		view.starParticle = LevelEnd(root, view, out view.homeButton, out view.nextButton);
		return root;
	}

	/// <summary>
	/// The girl walks in from the left with the five hidden dress-up slots on her; the grid of five
	/// items slides in on the right, each reporting its id, 0 to 4, in the order they are put on.
	/// </summary>
	static GameObject GirlDressUp()
	{
		GameObject root = Screen<GirlDressUpView>("GirlDressUp");
		GirlDressUpView view = root.GetComponent<GirlDressUpView>();
		view.characterEndPoint = Point(root, "characterEndPoint", 400f, 360f);
		view.character = Img(root, "character", -300f, 360f).gameObject;
		view.defaultDress = Img(view.character, "defaultDress", 0f, -50f).gameObject;
		view.defaultShoes = Img(view.character, "defaultShoes", 0f, -280f).gameObject;
		view.visualQueues = DressUpCues(root);
		view.gridStartPoint = Point(root, "gridStartPoint", 1500f, 360f);
		view.gridEndPoint = Point(root, "gridEndPoint", 1100f, 360f);
		view.itemsGrid1 = Img(root, "itemsGrid1", 1500f, 360f).gameObject;
		view.gridButtons = new System.Collections.Generic.List<GameObject>();
		view.dressUpItemsPoints = new System.Collections.Generic.List<RectTransform>();
		string[] items = { "headScarf", "nose", "glasses", "shirt", "shoes" }, tags = { "HeadScarf", "Nose", "Glasses", "Shirt", "Shoes" };
		float[] heights = { 300f, 100f, 200f, -50f, -280f };
		// Heights follow the item order, not the body: nose at y 100 comes before glasses at 200.
		for (int i = 0; i < 5; i++)
		{
			Box(Img(view.character, items[i] + "Slot", 0f, heights[i]).gameObject, 60f, 60f, tags[i]).GetComponent<Image>().enabled = false;
			view.dressUpItemsPoints.Add(Point(view.character, "dressUpItemsPoints[" + i + "]", 0f, heights[i]));
			// Passing i lets the one handler tell the items apart: headScarf 0, nose 1, glasses 2,
			// shirt 3, shoes 4.
			DressUpGridButton(view, view.gridButtons, view.itemsGrid1, items[i], tags[i]).onEnterCollider.AddPersistentListener(view, "OnCollisionOfGridItems", i);
		}
		view.starParticle = LevelEnd(root, view, out view.homeButton, out view.nextButton);
		return root;
	}

	/// <summary>The visual cues shown while a tool is held: one child a step.</summary>
	static GameObject DressUpCues(GameObject root)
	{
		GameObject cues = Child(root, "visualQueues");
		// Five hidden children, visualQueue0 to visualQueue4.
		for (int i = 0; i < 5; i++) Img(cues, "visualQueue" + i, active: false);
		return cues;
	}

	/// <summary>
	/// A grid button: child 0 the tool, waiting off the grid with its tag, box, ApplicatorListener
	/// and ActionManager, both off until the view enables its step; child 1 the tick, empty and
	/// hidden, which is also the tool's place in the grid.
	/// </summary>
	static ApplicatorListener DressUpGridButton(MonoBehaviour view, System.Collections.Generic.List<GameObject> gridButtons, GameObject grid, string name, string tag)
	{
		// The position uses the count before the button is added: y 240 for the first, 120 for the
		// second.
		GameObject button = Img(grid, "gridButtons[" + gridButtons.Count + "]", 0f, 240f - 120f * gridButtons.Count).gameObject;
		// The tool waits at x 400 inside its button with an 80 by 80 box.
		GameObject tool = Box(Img(button, name, 400f, 0f).gameObject, 80f, 80f, tag);
		// Made second, the tick is child 1 of the button.
		Image tick = Img(button, "tick", active: false);
		tick.fillAmount = 0f;
		gridButtons.Add(button);
		// The idle animation starts off, and so does the listener below.
		tool.AddComponent<ActionManager>().enabled = false;
		ApplicatorListener listener = Listener(tool);
		listener.enabled = false;
		listener.onTouchBegan.AddPersistentListener(view, "OnBeginDragOfApplicators");
		listener.onTouchEnd.AddPersistentListener(view, "OnEndDragOfApplicators");
		return listener;
	}

	/// <summary>
	/// The school scene covers the clinic until the chat moves on; the doctor waits off the right
	/// edge, the laser gun below it, the pimple in its pop-up shrunk to nothing.
	/// </summary>
	static GameObject LaserTreatment()
	{
		GameObject root = Screen<LaserTreatmentView>("LaserTreatment");
		LaserTreatmentView view = root.GetComponent<LaserTreatmentView>();
		view.laser = Img(root, "laser", 640f, 600f).gameObject;
		// Clicking laserButton calls OnLaserClicked.
		Btn(view.laser, "laserButton", 0f, 0f, view, "OnLaserClicked");
		view.laserPoint = Img(view.laser, "laserPoint", 0f, -60f, false).gameObject;
		view.monitorText = Img(root, "monitorText", 1000f, 600f, false);
		view.monitorTextSprites = new System.Collections.Generic.List<Sprite>();
		for (int i = 0; i < 3; i++) view.monitorTextSprites.Add(new Sprite { name = "monitorTextSprites[" + i + "]" });
		// Made after the laser and the monitor, the school scene is a later sibling and draws over
		// them.
		view.schoolScene = Img(root, "schoolScene", 640f, 360f).gameObject;
		view.characterEndPoint1 = Point(root, "characterEndPoint1", 450f, 300f);
		view.characterEndPoint2 = Point(root, "characterEndPoint2", 640f, 300f);
		// The character starts at x 300 and has two stops, x 450 and x 640.
		view.character = Img(root, "character", 300f, 300f).gameObject;
		view.characterPimple = Img(view.character, "characterPimple", 0f, 150f).gameObject;
		view.smile = Img(view.character, "smile", 0f, 100f, false).gameObject;
		view.doctorStartPoint = Point(root, "doctorStartPoint", 1500f, 300f);
		view.doctorEndPoint = Point(root, "doctorEndPoint", 1000f, 300f);
		view.doctor = Img(root, "doctor", 1500f, 300f).gameObject;
		view.hand = Img(root, "hand", 700f, 560f, false).gameObject;
		view.pimplePopUp = Img(root, "pimplePopUp", 640f, 400f, false).gameObject;
		// The pop-up starts hidden and at scale zero; its pimple is a tagged 60 by 60 box.
		view.pimplePopUp.transform.localScale = Vector3.zero;
		view.pimple = Box(Img(view.pimplePopUp, "pimple").gameObject, 60f, 60f, "Pimple").GetComponent<Image>();
		// The bar starts at y -100, below the screen, rises to y 60, and shows empty.
		view.progressBarStartPoint = Point(root, "progressBarStartPoint", 640f, -100f);
		view.progressBarEndPoint = Point(root, "progressBarEndPoint", 640f, 60f);
		view.progressBar = Img(root, "progressBar", 640f, -100f).gameObject;
		view.bar = Img(view.progressBar, "bar");
		view.bar.fillAmount = 0f;
		view.laserGunStartPoint = Point(root, "laserGunStartPoint", 1500f, 150f);
		view.laserGunEndPoint = Point(root, "laserGunEndPoint", 1000f, 150f);
		view.laserGunWithLaser = new Sprite { name = "laserGunWithLaser" };
		view.laserGunWithoutLaser = new Sprite { name = "laserGunWithoutLaser" };
		// The gun starts at x 1500 and slides in to x 1000; its beam is a hidden child.
		view.laserGun = Box(Img(root, "laserGun", 1500f, 150f).gameObject, 80f, 80f, "LaserGun");
		Img(view.laserGun, "laserBeam", active: false);
		// The listener starts off; its stay event drives OnCollisionOfLaserWithPimple.
		ApplicatorListener gun = Listener(view.laserGun);
		gun.enabled = false;
		gun.onTouchBegan.AddPersistentListener(view, "OnBeginDragOfLaserGun");
		gun.onTouchEnd.AddPersistentListener(view, "OnEndDragOfLaserGun");
		gun.onStayingCollider.AddPersistentListener(view, "OnCollisionOfLaserWithPimple");
		view.talkingText = TextBar(root, out view.textBarParent, out view.textBarButton, view);
		view.starParticle = LevelEnd(root, view, out view.homeButton, out view.nextButton);
		return root;
	}
}
