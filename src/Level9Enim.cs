/*
 * Runs a three-wave enemy sequence over a fifteen-entry SpawnPoints array. Start schedules wave 1,
 * and Update polls each index range for full destruction. Wait then announces and activates the
 * next range, or opens the LevelUp panel on NextLevel after the final range. The static
 * SolidersActive.StillAll stays true during each gap between waves.
 */
using UnityEngine;
using System.Collections;

public class Level9Enim : MonoBehaviour {
	/// <summary>
	/// Needs at least 15 entries: 0-3 are wave 1, 4-8 wave 2 and 9-14 wave 3.
	/// </summary>
	public GameObject[] SpawnPoints;
	bool FirstToCall;
	bool SecondToCall;
	bool ThirdToCall;
	bool ShowLastTxt;
	public GameObject ShowWaveText;


	public GameObject NextLevel;
	public UILabel Wave_Number;


	void Start () {
		StartCoroutine(Wait(5,1));
		ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 1 Coming", SendMessageOptions.DontRequireReceiver);
		Wave_Number.text="1";
	}
	
	// Update is called once per frame
	void Update () {
		if (!SecondToCall) {
			// Passes once all four wave-1 objects are destroyed, since Unity's == reports
			// destroyed objects as null while deactivated ones are not.
			if(SpawnPoints[0]==null&&SpawnPoints[1]==null&&SpawnPoints[2]==null&&SpawnPoints[3]==null){
				SecondToCall=!SecondToCall;
				// Wave 2 spawns 13 seconds after this clear: 7 seconds here plus 6 inside Wait.
				StartCoroutine(Wait(7,2));
				SolidersActive.StillAll=true;
				ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 1 Completed", SendMessageOptions.DontRequireReceiver);
			}
		}
		if (!ThirdToCall) {
			if(SpawnPoints[4]==null&&SpawnPoints[5]==null&&SpawnPoints[6]==null&&
			   SpawnPoints[7]==null&&SpawnPoints[8]==null){
				ThirdToCall=!ThirdToCall;
				StartCoroutine(Wait(7,3));
				SolidersActive.StillAll=true;
				ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);
			}
		}

		if (!ShowLastTxt) {
			if(SpawnPoints[9]==null&&SpawnPoints[10]==null&&SpawnPoints[11]==null&&
			   SpawnPoints[12]==null&&SpawnPoints[13]==null&&SpawnPoints[14]==null){
				ShowLastTxt=true;
				StartCoroutine(Wait(7,4));
				SolidersActive.StillAll=true;
				ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 3 Completed", SendMessageOptions.DontRequireReceiver);
		
			}
		}
	}

	/// <summary>
	/// Step 1 spawns wave 1 after Sec. Steps 2 and 3 show the banner after Sec and spawn 6 seconds
	/// later. Step 4 opens the level-up panel after Sec.
	/// </summary>
	IEnumerator Wait(float Sec,int step){
		yield return new WaitForSeconds(Sec);
		switch(step){
		case 1:
			if(!FirstToCall){FirstGroup();}
			break;
		case 2:
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 2 Coming", SendMessageOptions.DontRequireReceiver);
			Wave_Number.text="2";
			yield return new WaitForSeconds(6);
			SolidersActive.StillAll=false;
			SecondGroup();

			break;
		case 3:
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 3 Coming", SendMessageOptions.DontRequireReceiver);
			Wave_Number.text="3";
			yield return new WaitForSeconds(6);
			SolidersActive.StillAll=false;
			ThirdGroup();

			break;
		case 4:
			NextLevel.GetComponent<LevelUp>().LevelUpPanel();
			break;
		}
	}
	
	void FirstGroup(){
		FirstToCall=true;
		SpawnPoints[0].SetActive(true);
		SpawnPoints[1].SetActive(true);
		SpawnPoints[2].SetActive(true);
		SpawnPoints[3].SetActive(true);
	}
	
	void SecondGroup(){
		SpawnPoints[4].SetActive(true);
		SpawnPoints[5].SetActive(true);
		SpawnPoints[6].SetActive(true);
		SpawnPoints[7].SetActive(true);
		SpawnPoints[8].SetActive(true);
		
	}
	
	void ThirdGroup(){
		SpawnPoints[9].SetActive(true);
		SpawnPoints[10].SetActive(true);
		SpawnPoints[11].SetActive(true);
		SpawnPoints[12].SetActive(true);
		SpawnPoints[13].SetActive(true);
		SpawnPoints[14].SetActive(true);
	}
}
