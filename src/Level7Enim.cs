/*
 * Runs one level's three enemy waves by switching on fixed index ranges of SpawnPoints in turn.
 * Start announces wave 1 and schedules it. Update polls each range every frame; when a range is
 * fully destroyed it latches a flag, sets the static SolidersActive.StillAll and starts Wait for
 * the next step. Wait delays, updates the banner and Wave_Number, clears StillAll and spawns the
 * next range, or after the last range opens the LevelUp panel on NextLevel.
 */
using UnityEngine;
using System.Collections;

public class Level7Enim : MonoBehaviour {
	/// <summary>
	/// Needs at least 41 entries: 0-14 are wave 1, 15-26 wave 2 and 27-40 wave 3. A shorter array
	/// throws IndexOutOfRangeException in Update.
	/// </summary>
	public GameObject[] SpawnPoints;
	/// <summary>
	/// Each flag goes from false to true once, so its action runs a single time.
	/// </summary>
	bool FirstToCall;
	bool SecondToCall;
	bool ThirdToCall;
	bool ShowLastTxt;

	public GameObject ShowWaveText;


	public GameObject NextLevel;
	public UILabel Wave_Number;


	void Start () {
		// The banner shows at once, but wave 1 spawns only after 5 seconds.
		StartCoroutine(Wait(5,1));
		ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 1 Coming", SendMessageOptions.DontRequireReceiver);
		Wave_Number.text="1";
	}
	
	// Update is called once per frame
	void Update () {
		if (!SecondToCall) {
			// Unity's == treats destroyed objects as null, so this passes only when all fifteen
			// wave-1 objects are destroyed. Objects that are merely deactivated still count as
			// present.
			if(SpawnPoints[0]==null&&SpawnPoints[1]==null&&SpawnPoints[2]==null&&
			   SpawnPoints[3]==null&&SpawnPoints[4]==null&&SpawnPoints[5]==null&&
			   SpawnPoints[6]==null&&SpawnPoints[7]==null&&SpawnPoints[8]==null&&
			   SpawnPoints[9]==null&&SpawnPoints[10]==null&&SpawnPoints[11]==null&&
			   SpawnPoints[12]==null&&SpawnPoints[13]==null&&SpawnPoints[14]==null){
				// Flips false to true so this branch fires once. For a clear at time T, the wave 2
				// banner shows at T+7 and the group spawns at T+13.
				SecondToCall=!SecondToCall;
				StartCoroutine(Wait(7,2));
				// Stays true from the clear until Wait resets it just before the next group is
				// activated.
				SolidersActive.StillAll=true;
				ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 1 Completed", SendMessageOptions.DontRequireReceiver);
			}
		}
		if (!ThirdToCall) {
			if(SpawnPoints[15]==null&&SpawnPoints[16]==null&&SpawnPoints[17]==null&&
			   SpawnPoints[18]==null&&SpawnPoints[19]==null&&SpawnPoints[20]==null&&
			   SpawnPoints[21]==null&&SpawnPoints[22]==null&&SpawnPoints[23]==null&&
			   SpawnPoints[24]==null&&SpawnPoints[25]==null&&SpawnPoints[26]==null){
				ThirdToCall=!ThirdToCall;
				StartCoroutine(Wait(7,3));
				SolidersActive.StillAll=true;
				ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);
			}
		}

		// This is the last range, so clearing it leads to step 4, which opens the level-up panel 7
		// seconds later instead of spawning more enemies.
		if (!ShowLastTxt) {
			if(SpawnPoints[27]==null&&SpawnPoints[28]==null&&SpawnPoints[29]==null&&
			   SpawnPoints[30]==null&&SpawnPoints[31]==null&&SpawnPoints[32]==null&&
			   SpawnPoints[33]==null&&SpawnPoints[34]==null&&SpawnPoints[35]==null&&
			   SpawnPoints[36]==null&&SpawnPoints[37]==null&&SpawnPoints[38]==null&&
			   SpawnPoints[39]==null&&SpawnPoints[40]==null){
				ShowLastTxt=true;
				StartCoroutine(Wait(7,4));
				SolidersActive.StillAll=true;
				ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 3 Completed", SendMessageOptions.DontRequireReceiver);
		
			}
		}
	}

	/// <summary>
	/// Sec is the delay before acting. Steps: 1 = first group, 2 and 3 = announce the
	/// next wave, wait 6 seconds, release the soldiers and spawn it, 4 = open the level-complete
	/// panel.
	/// </summary>
	IEnumerator Wait(float Sec,int step){
		yield return new WaitForSeconds(Sec);
		switch(step){
		case 1:
			// FirstGroup sets FirstToCall itself, so a repeated step 1 cannot activate the group
			// twice.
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
		SpawnPoints[4].SetActive(true);
		SpawnPoints[5].SetActive(true);
		SpawnPoints[6].SetActive(true);
		SpawnPoints[7].SetActive(true);
		SpawnPoints[8].SetActive(true);
		SpawnPoints[9].SetActive(true);
		SpawnPoints[10].SetActive(true);
		SpawnPoints[11].SetActive(true);
		SpawnPoints[12].SetActive(true);
		SpawnPoints[13].SetActive(true);
		SpawnPoints[14].SetActive(true);
	}

	void SecondGroup(){
		SpawnPoints[15].SetActive(true);
		SpawnPoints[16].SetActive(true);
		SpawnPoints[17].SetActive(true);
		SpawnPoints[18].SetActive(true);
		SpawnPoints[19].SetActive(true);
		SpawnPoints[20].SetActive(true);
		SpawnPoints[21].SetActive(true);
		SpawnPoints[22].SetActive(true);
		SpawnPoints[23].SetActive(true);
		SpawnPoints[24].SetActive(true);
		SpawnPoints[25].SetActive(true);
		SpawnPoints[26].SetActive(true);

	}

	void ThirdGroup(){
		SpawnPoints[27].SetActive(true);
		SpawnPoints[28].SetActive(true);
		SpawnPoints[29].SetActive(true);
		SpawnPoints[30].SetActive(true);
		SpawnPoints[31].SetActive(true);
		SpawnPoints[32].SetActive(true);
		SpawnPoints[33].SetActive(true);
		SpawnPoints[34].SetActive(true);
		SpawnPoints[35].SetActive(true);
		SpawnPoints[36].SetActive(true);
		SpawnPoints[37].SetActive(true);
		SpawnPoints[38].SetActive(true);
		SpawnPoints[39].SetActive(true);
		SpawnPoints[40].SetActive(true);
	}
}
