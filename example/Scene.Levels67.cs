using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
	static GameObject Makeup()
	{
		GameObject root = Screen<MakeupView>("Makeup");
		return root;
	}

	static GameObject Dressup()
	{
		GameObject root = Screen<DressupView>("Dressup");
		return root;
	}

	static GameObject DateNight()
	{
		GameObject root = Screen<DateNightView>("DateNight");
		return root;
	}
}
