using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
	static GameObject Preparation()
	{
		GameObject root = Screen<PreparationView>("Preparation");
		return root;
	}

	static GameObject Clinic()
	{
		GameObject root = Screen<ClinicView>("Clinic");
		return root;
	}
}
