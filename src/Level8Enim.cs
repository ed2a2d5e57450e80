/*
 * Runs a three-wave enemy sequence over a sixteen-entry SpawnPoints array. Start schedules wave 1.
 * Update watches each index range until it is fully destroyed. Wait then announces and activates
 * the next range, or opens the LevelUp panel after the last one. The static
 * SolidersActive.StillAll is true between a wave's clearance and the next group's activation.
 */
using UnityEngine;
using System.Collections;

public class Level8Enim : MonoBehaviour {
	/// <summary>
	/// Needs at least 16 entries: 0-3 are wave 1, 4-9 wave 2 and 10-15 wave 3.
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
			// Destroyed objects compare equal to null in Unity, so all four wave-1 objects must be
			// destroyed, not just deactivated.
			if(SpawnPoints[0]==null&&SpawnPoints[1]==null&&SpawnPoints[2]==null&&SpawnPoints[3]==null){
				SecondToCall=!SecondToCall;
				// After 7 seconds the next banner shows, and Wait adds 6 more, so wave 2 appears
				// 13 seconds after the clear.
				StartCoroutine(Wait(7,2));
				SolidersActive.StillAll=true;
				ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 1 Completed", SendMessageOptions.DontRequireReceiver);
			}
		}
		if (!ThirdToCall) {
			if(SpawnPoints[4]==null&&SpawnPoints[5]==null&&SpawnPoints[6]==null&&
			   SpawnPoints[7]==null&&SpawnPoints[8]==null&&SpawnPoints[9]==null){
				ThirdToCall=!ThirdToCall;
				StartCoroutine(Wait(7,3));
				SolidersActive.StillAll=true;
				ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);
			}
		}

		if (!ShowLastTxt) {
			if(SpawnPoints[10]==null&&SpawnPoints[11]==null&&SpawnPoints[12]==null&&
			   SpawnPoints[13]==null&&SpawnPoints[14]==null&&SpawnPoints[15]==null){
				ShowLastTxt=true;
				StartCoroutine(Wait(7,4));
				SolidersActive.StillAll=true;
				ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 3 Completed", SendMessageOptions.DontRequireReceiver);
		
			}
		}
	}
	
	/// <summary>
	/// Sec is the first delay. Step 1 spawns wave 1. Steps 2 and 3 announce and spawn waves 2 and 3
	/// after a further 6 seconds. Step 4 opens the level-up panel.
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
		SpawnPoints[9].SetActive(true);
		
	}
	
	void ThirdGroup(){
		SpawnPoints[10].SetActive(true);
		SpawnPoints[11].SetActive(true);
		SpawnPoints[12].SetActive(true);
		SpawnPoints[13].SetActive(true);
		SpawnPoints[14].SetActive(true);
		SpawnPoints[15].SetActive(true);
	}
}
