/*
 * Advances saved progress when a level is completed. Start caches the saved "Level" value and the
 * level number that LevelSellect stored in its static field. LevelUpPanel relies on those cached
 * values: it shows ads through the OurAdController on ShowAdmobBanner, activates the ShowLevelUp
 * panel, and raises the saved value by one only when the played level is the highest unlocked one.
 */
using UnityEngine;

public class LevelUp : MonoBehaviour {

	public GameObject ShowLevelUp;
	public GameObject ShowAdmobBanner;

	int PlayerPrefValue;
	int LevelNumber;


	// Use this for initialization
	void Start () {
		PlayerPrefValue = PlayerPrefs.GetInt ("Level");
		LevelNumber = LevelSellect.LevelClickLocation ;
		print ("PlayerPref Value:" + PlayerPrefValue + "LevelLocation:"+ LevelNumber);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LevelUpPanel()
	{
		ShowAdmobBanner.GetComponent<OurAdController> ().ShowAdmobBanner ();
		ShowAdmobBanner.GetComponent<OurAdController> ().ShowHeyZap ();
		ShowLevelUp.SetActive (true);

		// At most one branch can match, because PlayerPrefValue is the value cached in Start and
		// these writes do not update it. A fresh save reads 0, so finishing level 1 writes 2
		// directly. Replaying an earlier level, for example saved 5 with level 3, or any saved
		// value of 15, changes nothing.
		if (PlayerPrefValue == 0 && LevelNumber == 1) {
			
			PlayerPrefs.SetInt ("Level",2);

		}

		if (PlayerPrefValue == 2 && LevelNumber == 2) {

			PlayerPrefs.SetInt ("Level",3);
		}

		if (PlayerPrefValue == 3  && LevelNumber == 3) {
		
			PlayerPrefs.SetInt ("Level",4);
		}

		if (PlayerPrefValue == 4  && LevelNumber == 4) {
		
			PlayerPrefs.SetInt ("Level",5);
		}

		if (PlayerPrefValue == 5  && LevelNumber == 5) {
		
			PlayerPrefs.SetInt ("Level",6);
		}

		if (PlayerPrefValue == 6  && LevelNumber == 6) {
		
			PlayerPrefs.SetInt ("Level",7);
		}

		if (PlayerPrefValue == 7 && LevelNumber ==7) {
			
			PlayerPrefs.SetInt ("Level",8);
		}

		if (PlayerPrefValue == 8 && LevelNumber==8){
			PlayerPrefs.SetInt ("Level",9);
		}

		if (PlayerPrefValue == 9 && LevelNumber==9){
			PlayerPrefs.SetInt ("Level",10);
		}
		if (PlayerPrefValue == 10 && LevelNumber==10){
			PlayerPrefs.SetInt ("Level",11);
		}

		if (PlayerPrefValue == 11 && LevelNumber==11){
			PlayerPrefs.SetInt ("Level",12);
		}
		if (PlayerPrefValue == 12 && LevelNumber==12){
			PlayerPrefs.SetInt ("Level",13);
		}
		if (PlayerPrefValue == 13 && LevelNumber==13){
			PlayerPrefs.SetInt ("Level",14);
		}		
		if (PlayerPrefValue == 14 && LevelNumber==14){
			PlayerPrefs.SetInt ("Level",15);
		}
	}
}
