/*
 * Holds the makeup and dress-up screenshot objects, and its constructor stores 1 under the
 * PlayerPrefs key "unlockedlevels" when that key is absent.
 */
using UnityEngine;

public class Player
{
	public GameObject makeupCharacterScreenShot;
	public GameObject dressupCharacterScreenShot;

	public Player ()
	{
		// Only writes when the key is missing, so saved progress is kept.
		if (!PlayerPrefs.HasKey ("unlockedlevels")) {
			PlayerPrefs.SetInt("unlockedlevels",1);
			PlayerPrefs.Save();
		}
	}

	public void SetMakeupCharacter(GameObject screenShot) {
		this.makeupCharacterScreenShot = screenShot;
	}

	public GameObject GetMakeupCharacter(){
		return makeupCharacterScreenShot;
	}

	public void SetDressupCharacter(GameObject screenShot) {
		dressupCharacterScreenShot = screenShot;
	}

	public GameObject GetDressupCharacter() {
		return dressupCharacterScreenShot;
	}

}
