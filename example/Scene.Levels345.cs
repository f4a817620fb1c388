using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
	static GameObject BoyDressUp()
	{
		GameObject root = Screen<BoyDressUpView>("BoyDressUp");
		return root;
	}

	static GameObject GirlDressUp()
	{
		GameObject root = Screen<GirlDressUpView>("GirlDressUp");
		return root;
	}

	static GameObject LaserTreatment()
	{
		GameObject root = Screen<LaserTreatmentView>("LaserTreatment");
		return root;
	}
}
