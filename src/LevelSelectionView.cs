/*
 * Shows the level selection screen. Start reads the saved unlock count; 0.1 s later a black
 * overlay fades out and SetLevels enables the unlocked buttons. Once the overlay is gone, the
 * seven level buttons pop in one after another, each scale tween's completion callback starting
 * the next. A button click records its index in GameManager and loads that level's scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionView : MonoBehaviour
{
	int totalUnlockedLevels;
	public List<GameObject> levels;
	public Image blackScreen;

	void Start()
	{
		totalUnlockedLevels = PlayerPrefs.GetInt("unlockedlevels");
		GameManager.instance.LogDebug("Total Unlocked Levels is:-"+totalUnlockedLevels);
	
		Invoke("SetViewContents", 0.1f);
	}

	void Update()
	{
	
	}
	
	void OnDestroy()
	{
		// Stops every running iTween tween so none of them run on after this view is destroyed.
		iTween.Stop ();
	}

	void SetViewContents()
	{
		FadeOutBlackScreen();
		SetLevels();	
	}
	
	/// <summary>
	/// Scales uniformly; the completion callback and its int parameter are sent to this GameObject
	/// by name.
	/// </summary>
	void ScaleAction(GameObject obj, float amount, float time, iTween.EaseType actionType, 
			iTween.LoopType loopType, float delayTime = 0.0f, string onCompleteFunction = " ", int parameter = 0)
	{
		Hashtable hash = new Hashtable();
		
		hash.Add("scale", new Vector3(amount, amount, amount)); 
		hash.Add("time", time);
		hash.Add("easetype", actionType);
		hash.Add("looptype", loopType);
		hash.Add("delay", delayTime);
		hash.Add("oncomplete", onCompleteFunction);
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncompleteparams", parameter);
		
		iTween.ScaleTo(obj, hash);
	}
	
	void SetLevels()
	{
		// A value of -1 means no level has been played yet; otherwise child 0 of that level's
		// button is hidden.
		if(GameManager.instance.lastLevelPlayed != -1)
		{
			levels[GameManager.instance.lastLevelPlayed].transform.GetChild(0).gameObject.SetActive(false);
		}
		
		
		// Below 8, levels 0 to count-1 are enabled and the newest gets its child-2 marker; for
		// example, a count of 5 enables levels 0 to 4 and marks level 4. At 8, only levels 0 to 6
		// are enabled and no marker is shown.
		if(totalUnlockedLevels!= 8)
		{
			levels[(totalUnlockedLevels -1)].transform.GetChild(2).gameObject.SetActive(true);
		
			for(int i=0;i<totalUnlockedLevels;i++)
			{
				levels[i].GetComponent<Button>().enabled = true;
				levels[i].transform.GetChild(1).gameObject.SetActive(false);
			}
		}
		else
		{
			for(int i=0;i<totalUnlockedLevels -1;i++)
			{
				levels[i].GetComponent<Button>().enabled = true;
				levels[i].transform.GetChild(1).gameObject.SetActive(false);
			}	
		}
	}
	
	void FadeOutBlackScreen()
	{
		// Lowers alpha by 0.1 every 0.07 s, so a fully opaque overlay takes about ten steps,
		// roughly 0.7 s.
		if(blackScreen.color.a > 0.0f)
		{
			blackScreen.color = new Vector4(blackScreen.color.r,blackScreen.color.g,blackScreen.color.b,blackScreen.color.a-0.1f);
			Invoke("FadeOutBlackScreen",0.07f);
		}
		else
		{
			blackScreen.gameObject.SetActive(false);
			ShowLevelHearts(0);
			
		}
	}
	
	/// <summary>
	/// Each pop passes id + 1 to the next call through the tween's completion parameter; the chain
	/// stops after id 6, once seven buttons are shown.
	/// </summary>
	void ShowLevelHearts(int id)
	{
		if(id <7)
		{
			SoundManager.instance.PlayButtonClickSound();
			levels[id].SetActive(true);
			ScaleAction(levels[id],1.0f,0.2f,iTween.EaseType.easeOutElastic,iTween.LoopType.none,0.0f, "ShowLevelHearts", id + 1);
			
		}
		
	}
	
	public void OnLevelButtonClicked(int buttonTag)
	{
		SoundManager.instance.PlayButtonClickSound();
		
		GameManager.instance.lastLevelPlayed = buttonTag;
		
		// Button tags 0 to 6 map to the seven level scenes; any other tag is only recorded and
		// clicked.
		switch(buttonTag)
		{
			case 0:
			NavigationManager.instance.ReplaceScene(GameScene.PREPARATION);
			break;
			
			case 1:
			NavigationManager.instance.ReplaceScene(GameScene.CLINIC);
			break;
			
			case 2:
			NavigationManager.instance.ReplaceScene(GameScene.BOYDRESSUP);
			break;
			
			case 3:
			NavigationManager.instance.ReplaceScene(GameScene.GIRLDRESSUP);
			break;
			
			case 4:
			NavigationManager.instance.ReplaceScene(GameScene.LASERTREATMENT);
			break;
			
			case 5:
			NavigationManager.instance.ReplaceScene(GameScene.MAKEUP);
			break;
			
			case 6:
			NavigationManager.instance.ReplaceScene(GameScene.DATENIGHT);
			break;
		}
				
	}
	
	public void OnHomeButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound();
		NavigationManager.instance.ReplaceScene(GameScene.MAINMENU);
	}
}
