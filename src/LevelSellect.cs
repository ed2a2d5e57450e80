/*
 * Runs the level-select screen. Start attaches one shared click handler to fifteen level buttons
 * and a home button, reads the saved "Level" value from PlayerPrefs and hides the lock overlays
 * for the levels that value unlocks. When a button is clicked, MyOnClick matches it by GameObject
 * name. A level button loads scene index 2 and stores its level number in the static
 * LevelClickLocation, which LevelUp reads in that scene. The home button loads scene index 0.
 */
using UnityEngine;

public class LevelSellect : MonoBehaviour {
	
	/// <summary>
	/// Level buttons one to fifteen, in order. MyOnClick tells them apart only by comparing
	/// GameObject names, so each needs a name distinct from the others and from HomeBtn.
	/// </summary>
	public GameObject FirstLevel;
	public GameObject SecondLevel;
	public GameObject ThirdLevel;
	public GameObject Fourthlevel;
	public GameObject FifthLevel;
	public GameObject SixthLevel;
	public GameObject SeventhLevel;
	public GameObject EightLevel;
	public GameObject NineLevel;
	public GameObject TenthLevel;
	public GameObject ElevenLevel;
	public GameObject TweleveLevel;
	public GameObject ThirteenLevel;
	public GameObject Fourteenevel;
	public GameObject FifteenthLevel;
	/// <summary>
	/// Lock overlays for levels two to fifteen. There is no Unlock1, so the first level button is
	/// never covered; Start deactivates the others according to the saved progress.
	/// </summary>
	public GameObject Unlock2;
	public GameObject Unlock3;
	public GameObject Unlock4;
	public GameObject Unlock5;
	public GameObject Unlock6;
	public GameObject Unlock7;
	public GameObject Unlock8;
	public GameObject Unlock9;
	public GameObject Unlock10;
	public GameObject Unlock11;
	public GameObject Unlock12;
	public GameObject Unlock13;
	public GameObject Unlock14;
	public GameObject Unlock15;

	public GameObject HomeBtn;

	/// <summary>
	/// Highest unlocked level, read from PlayerPrefs in Start. It is read once and not refreshed
	/// while this screen stays open.
	/// </summary>
	int PlayerPrefValue;
	/// <summary>
	/// Static, so it keeps its value across the scene change, and LevelUp reads it in the loaded
	/// scene. It stays 1 until a level button is clicked, and after that holds the last level
	/// chosen.
	/// </summary>
	public static int LevelClickLocation=1;


	// Use this for initialization
	void Start () {
		// Every button, HomeBtn included, goes to the same MyOnClick, which decides what to do
		// from the clicked object's name.
		UIEventListener.Get (FirstLevel).onClick+=MyOnClick;
		UIEventListener.Get (SecondLevel).onClick+= MyOnClick;
		UIEventListener.Get (ThirdLevel).onClick+= MyOnClick;
		UIEventListener.Get (Fourthlevel).onClick+= MyOnClick;
		UIEventListener.Get (FifthLevel).onClick+= MyOnClick;
		UIEventListener.Get (SixthLevel).onClick+= MyOnClick;
		UIEventListener.Get (SeventhLevel).onClick+= MyOnClick;
		UIEventListener.Get (EightLevel).onClick+= MyOnClick;
		UIEventListener.Get (NineLevel).onClick+= MyOnClick;
		UIEventListener.Get (TenthLevel).onClick+= MyOnClick;
		UIEventListener.Get (ElevenLevel).onClick+= MyOnClick;
		UIEventListener.Get (TweleveLevel).onClick+= MyOnClick;
		UIEventListener.Get (ThirteenLevel).onClick+= MyOnClick;
		UIEventListener.Get (Fourteenevel).onClick+= MyOnClick;
		UIEventListener.Get (FifteenthLevel).onClick+= MyOnClick;
		UIEventListener.Get (HomeBtn).onClick+=MyOnClick;
		// PlayerPrefs.GetInt returns 0 when the key has never been written. On a first run this is
		// therefore 0, the switch falls to default, and only level one is open.
		PlayerPrefValue = PlayerPrefs.GetInt ("Level");
		print (""+PlayerPrefValue);

		// Case N hides Unlock2 through UnlockN. For example, PlayerPrefValue 4 hides Unlock2,
		// Unlock3 and Unlock4. Values above 15 also reach default, leaving every lock shown. A new
		// level needs a case that repeats all earlier lines.
		switch (PlayerPrefValue) {
					case 2: 
						 Unlock2.SetActive(false);
						 break;
					case 3: 
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 break;
					case 4: 
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 break;
					case 5 :
					     Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 break; 
					case 6 :
					     Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 Unlock6.SetActive(false);
						 break; 
					 case 7 :
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 Unlock6.SetActive(false);
						 Unlock7.SetActive(false);
						 break; 
					 case 8 :
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 Unlock6.SetActive(false);
						 Unlock7.SetActive(false);
						 Unlock8.SetActive(false);
						 break; 
					 case 9 :
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 Unlock6.SetActive(false);
						 Unlock7.SetActive(false);
						 Unlock8.SetActive(false);
						 Unlock9.SetActive(false);
						 break; 
					 case 10 :
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 Unlock6.SetActive(false);
						 Unlock7.SetActive(false);
						 Unlock8.SetActive(false);
						 Unlock9.SetActive(false);
						 Unlock10.SetActive(false);
						 break; 
					 case 11 :
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 Unlock6.SetActive(false);
						 Unlock7.SetActive(false);
						 Unlock8.SetActive(false);
						 Unlock9.SetActive(false);
						 Unlock10.SetActive(false);
						 Unlock11.SetActive(false);
						 break; 
					 case 12 :
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 Unlock6.SetActive(false);
						 Unlock7.SetActive(false);
						 Unlock8.SetActive(false);
						 Unlock9.SetActive(false);
						 Unlock10.SetActive(false);
						 Unlock11.SetActive(false);
						 Unlock12.SetActive(false);
						 break; 
					 case 13 :
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 Unlock6.SetActive(false);
						 Unlock7.SetActive(false);
						 Unlock8.SetActive(false);
						 Unlock9.SetActive(false);
						 Unlock10.SetActive(false);
						 Unlock11.SetActive(false);
						 Unlock12.SetActive(false);
						 Unlock13.SetActive(false);
						 break;
					 case 14 :
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 Unlock6.SetActive(false);
						 Unlock7.SetActive(false);
						 Unlock8.SetActive(false);
						 Unlock9.SetActive(false);
						 Unlock10.SetActive(false);
						 Unlock11.SetActive(false);
						 Unlock12.SetActive(false);
						 Unlock13.SetActive(false);
						 Unlock14.SetActive(false);
						 break;
					 case 15:
						 Unlock2.SetActive(false);
						 Unlock3.SetActive(false);
						 Unlock4.SetActive(false);
						 Unlock5.SetActive(false);
						 Unlock6.SetActive(false);
						 Unlock7.SetActive(false);
						 Unlock8.SetActive(false);
						 Unlock9.SetActive(false);
						 Unlock10.SetActive(false);
						 Unlock11.SetActive(false);
						 Unlock12.SetActive(false);
						 Unlock13.SetActive(false);
						 Unlock14.SetActive(false);
						 Unlock15.SetActive(false);
						 break;
					 default:
						 break;
				}
	}
		
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Runs for every registered button. The checks are separate ifs rather than else-if, so the
	/// clicked object is compared against all sixteen names. Every level match loads the same scene
	/// index 2, so the number written to LevelClickLocation is the only thing that distinguishes
	/// one level from another.
	/// </summary>
	void MyOnClick(GameObject btn)
	{
		// Matching uses the name string, not the object reference, so any object sharing
		// FirstLevel's name would also take this branch.
		if(btn.gameObject.name == FirstLevel.name)
		{
			Application.LoadLevel(2);
			LevelClickLocation=1;
		}

		if(btn.gameObject.name == SecondLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=2;
		}

		// Example: clicking the object named like ThirdLevel loads scene 2 and sets
		// LevelClickLocation to 3.
		if(btn.gameObject.name == ThirdLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=3;
		}

		if(btn.gameObject.name == Fourthlevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=4;
		}

		if(btn.gameObject.name == FifthLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=5;
		}

		if(btn.gameObject.name == SixthLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=6;
		}

		if(btn.gameObject.name == SeventhLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=7;
		}

		if(btn.gameObject.name == EightLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=8;
		}

		if(btn.gameObject.name == NineLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=9;
		}

		if(btn.gameObject.name == TenthLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=10;
		}

		if(btn.gameObject.name == ElevenLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=11;
		}

		if(btn.gameObject.name == TweleveLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=12;
		}

		if(btn.gameObject.name == ThirteenLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=13;
		}

		if(btn.gameObject.name == Fourteenevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=14;
		}

		if(btn.gameObject.name == FifteenthLevel.name)
		{
			 Application.LoadLevel(2); 
			LevelClickLocation=15;
		}

		// The home button loads scene index 0 and leaves LevelClickLocation unchanged.
		if (btn.gameObject.name == HomeBtn.name) {
			Application.LoadLevel (0);
		}


	}
}
