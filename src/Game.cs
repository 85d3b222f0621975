/*
 * Runs the in-level screen. Start hides the pause and finish panels and wires the pause button.
 * ShowPause and HidePause switch the global MApplication pause flag and the pause panel together.
 * Complete marks the level as over and shows the finish panel with a win or lose text. On a win it
 * also saves the stars and unlocks the next level. OnBackClick chooses its action from
 * flagComplete and the pause flag.
 */
using UnityEngine;
using System;
public class Game : MScene{
	public GameObject pause;
	public GameObject finish;
	public bool flagComplete;
	
	protected override void InitGui()
	{
		
		base.InitGui ();
		
		
		
	}
	
	void Start () {
	   // Both panels start hidden, so only ShowPause or Complete can reveal them.
	   pause.active = false;
	   finish.active = false;
		
		getButton("PauseBtn").onClick =  delegate(MButton a){
			ShowPause();
		};
		Invoke("kostyl", 0.1f);
		flagComplete = false;
	}
	void kostyl()
	{
	}
	
	public static void screenShoote()
	{
        // Random.Range with int arguments excludes the upper bound, so the suffix runs from 0 to
        // 11110 and can repeat.
        string path = Application.persistentDataPath + "/screen" + UnityEngine.Random.Range(0, 11111).ToString() + ".png";
        Debug.Log(path);
        Application.CaptureScreenshot(path);
	}
	
	
	public  void   ShowPause()
	{
		// The flag and the panel change together, so OnBackClick's check of the flag matches what
		// is on screen.
		MApplication.instance.pause =  true;
		pause.active = true;
	}
	
	public void   HidePause()
	{
		MApplication.instance.pause =  false;
		pause.active = false;
	}
	
	public void RetryClick()
	{
		Application.LoadLevel("Game");
	}
	
	public void MenuClick()
	{
		Application.LoadLevel("Menu");
	}
	
	public void NextClick()
	{
		Application.LoadLevel("Menu");
	}
	
	
	
	private void  ShowFinish(string text)
	{
		
		
		finish.active = true;
		finish.GetComponentInChildren<MFinish>().label.text = text;
		
		
	}
	
	public  void Complete(bool complete, int stars)
	{
		Debug.Log("complete");
		// Set first, so OnBackClick goes to the menu instead of toggling pause once the level is
		// over.
		flagComplete = true;
		
		// Any exception from the interstitial lookup is swallowed, and if one is thrown the pause
		// flag below is not set.
		try
		{
			if(GameObject.Find("AdmobVNTISInterstitialObject") != null)
			{
				GameObject.Find("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial>().showInterstitial();
				
			}
			
			
			MApplication.instance.pause = true;
		}
		catch
		{
		}
		
		ShowFinish(Localization.getText(complete?"win":"lose"));
		if(complete)
		{
			finish.GetComponentInChildren<MFinish>().showStars(stars, complete);
		}
		else
		{
			finish.GetComponentInChildren<MFinish>().label.color = new Color(1, 0, 0);
		}
		
		if(complete)
		{
			MApplication.instance.profile.setStars(MApplication.instance.currentLevel, stars);
			// levels counts the unlocked levels and only ever grows here; finishing index 2 raises
			// it to at least 4, which unlocks index 3 in the level grid.
			if(MApplication.instance.currentLevel + 2 > MApplication.instance.profile.levels)
				MApplication.instance.profile.levels = MApplication.instance.currentLevel + 2;
		}
	}
	protected override void OnUpdate()
	{
		base.OnUpdate();
	}
	protected override void OnBackClick()
	{
		if(flagComplete)
			Application.LoadLevel("Menu");
		else if(MApplication.instance.pause)
			HidePause();
		else
			ShowPause();
	}
}
