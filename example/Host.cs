using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the scene, runs the player loop and hands the game the player's input,
/// one typed command a line. Prints each screen change.
/// </summary>
public static class Host
{
	static GameObject shownScreen;

	/// <summary>A new scene at time 0, with the saved preferences read again, and its first frame run.</summary>
	public static void Start()
	{
		Engine.Reset();
		shownScreen = null;
		Scene.Load();
		Frame();
	}

	/// <summary>The newest screen NavigationManager has instantiated.</summary>
	public static GameObject RunningScreen =>
		Engine.SceneObjects().LastOrDefault(g => g.transform.parent == null && g.GetComponent<Canvas>() != null);

	/// <summary>The active object of that name, looked for in the running screen first.</summary>
	public static GameObject Find(string name)
	{
		IEnumerable<GameObject> active = Engine.SceneObjects().Where(g => g.activeInHierarchy && g.name == name);
		return active.FirstOrDefault(g => Root(g) == RunningScreen) ?? active.FirstOrDefault();
	}

	static GameObject Root(GameObject go)
	{
		Transform t = go.transform;
		while (t.parent != null) t = t.parent;
		return t.gameObject;
	}

	public static void Frame()
	{
		Engine.Step();
		GameObject screen = RunningScreen;
		if (screen != shownScreen && screen != null)
		{
			Console.WriteLine("Screen: " + screen.name);
		}
		shownScreen = screen;
	}

	public static void Wait(float seconds)
	{
		for (int frames = (int)Math.Round(seconds / Engine.FrameTime); frames > 0 && !Engine.QuitRequested; frames--)
		{
			Frame();
		}
	}

	public static bool Click(string name)
	{
		bool clicked = Engine.Click(Find(name));
		Frame();
		return clicked;
	}

	/// <summary>
	/// Begins a drag on the tool, moves the pointer onto the target, holds it there for that many
	/// frames (the pointer reported every frame), and ends the drag.
	/// </summary>
	public static bool Drag(string name, string target, int frames)
	{
		GameObject tool = Find(name), place = Find(target);
		if (tool == null || place == null) return false;
		bool began = Engine.BeginDrag(tool, tool.transform.position);
		Engine.Drag(tool, place.transform.position);
		for (int i = 0; i < frames; i++)
		{
			Frame();
			Engine.Drag(tool, place.transform.position);
		}
		Engine.EndDrag(tool, place.transform.position);
		Frame();
		return began;
	}

	public static void Key()
	{
		Engine.PressKey(KeyCode.Escape);
		Frame();
	}

	/// <summary>The running screen's name, its objects that can now be clicked or dragged, and the text shown.</summary>
	public static string Look()
	{
		GameObject screen = RunningScreen;
		List<GameObject> live = Engine.SceneObjects().Where(g => g.activeInHierarchy && Root(g) == screen).ToList();
		IEnumerable<string> clickable = live.Where(g => g.GetComponent<Button>() != null && g.GetComponent<Button>().enabled).Select(g => g.name);
		IEnumerable<string> draggable = live.Where(g => g.GetComponent<IBeginDragHandler>() is Behaviour handler && handler.enabled).Select(g => g.name);
		IEnumerable<string> texts = live.Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled && t.text != "").Select(t => t.text.Replace("\n", " "));
		return "Screen: " + (screen == null ? "none" : screen.name)
			+ "\nClick: " + string.Join(", ", clickable)
			+ "\nDrag: " + string.Join(", ", draggable)
			+ "\nText: " + string.Join(" | ", texts);
	}

	/// <summary>Carries out one typed command; false once the game has quit or was told to.</summary>
	public static bool Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		bool done = true;
		switch (words[0])
		{
			case "click" when words.Length == 2:
				done = Click(words[1]);
				break;
			case "drag" when words.Length == 4:
				done = Drag(words[1], words[2], int.Parse(words[3], CultureInfo.InvariantCulture));
				break;
			case "key" when words.Length == 2 && words[1] == "escape":
				Key();
				break;
			case "wait" when words.Length == 2:
				Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "look":
				Console.WriteLine(Look());
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("Commands: click NAME, drag NAME TARGET FRAMES, key escape, wait SECONDS, look, quit");
				return true;
		}
		if (!done) Console.WriteLine("Nothing happens: " + line);
		return !Engine.QuitRequested;
	}
}
