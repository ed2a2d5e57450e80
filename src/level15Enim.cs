/*
 * Runs a three-wave enemy sequence: five seconds after start it activates the first group of spawn
 * objects, and each frame Update checks whether every object in a group has become null. When a
 * group is cleared, it freezes soldiers through the shared SolidersActive.StillAll flag, shows a
 * completion message and starts Wait. Wait then announces and activates the next group, or finally
 * opens the level-up panel. Each bool flag latches once, so each clear check and each coroutine
 * step starts at most once.
 */
using UnityEngine;
using System.Collections;

public class level15Enim : MonoBehaviour {
	
	/// <summary>
	/// Indices 0–14 form wave 1 (15 objects), 15–32 wave 2 (18) and 33–49 wave 3 (17). The array
	/// needs at least 50 entries, or the checks below throw.
	/// </summary>
	public GameObject[] SpawnPoints;
	/// <summary>
	/// One-shot latches: once set, the matching block never runs again.
	/// </summary>
	bool FirstToCall = false;
	bool SecondToCall = false;
	bool ThirdToCall = false;
	bool ShowLastTxt = false;
	public GameObject ShowWaveText;
	public GameObject NextLevel;
	public UILabel Wave_Number;
	
	void Start () {
		// Step 1 activates wave 1 after five seconds, while the message and wave label update at
		// once.
		StartCoroutine(Wait(5f, 1));
		ShowWaveText.SendMessage ("DrawTextCenterScreen", "Enemy Wave 1 Coming", SendMessageOptions.DontRequireReceiver);
		Wave_Number.text = "1";
	}
	
	void Update () {
		
		if(SecondToCall==false){
		// Unity's overloaded == treats destroyed objects as null, so this passes once all 15
		// wave-1 objects are gone. Soliders destroy themselves three seconds after dying.
		if(SpawnPoints[0]==null&&SpawnPoints[1]==null&&
			SpawnPoints[2]==null&&SpawnPoints[3]==null&&
			SpawnPoints[4]==null&&SpawnPoints[5]==null&&
			SpawnPoints[6]==null&&SpawnPoints[7]==null&&
			SpawnPoints[8]==null&&SpawnPoints[9]==null&&
			SpawnPoints[10]==null&&SpawnPoints[11]==null&&
			SpawnPoints[12]==null&&SpawnPoints[13]==null&&
			SpawnPoints[14]==null)
		{
			// The latch is set in the same frame the coroutine starts, so later frames cannot
			// start a second one.
			SecondToCall=!SecondToCall;
			StartCoroutine(Wait(7f, 2));
			// Soliders.Update sees this flag and calls Still, pausing movement and fire during the
			// break.
			SolidersActive.StillAll=true;
			ShowWaveText.SendMessage ("DrawTextCenterScreen", "Wave 1 Completed", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	if(ThirdToCall==false){
		if(SpawnPoints[15]==null&&SpawnPoints[16]==null&&
			SpawnPoints[17]==null&&SpawnPoints[18]==null&&
			SpawnPoints[19]==null&&SpawnPoints[20]==null&&
			SpawnPoints[21]==null&&SpawnPoints[22]==null&&
			SpawnPoints[23]==null&&SpawnPoints[24]==null&&
			SpawnPoints[25]==null&&SpawnPoints[26]==null&&
			SpawnPoints[27]==null&&SpawnPoints[28]==null&&
			SpawnPoints[29]==null&&SpawnPoints[30]==null&&
			SpawnPoints[31]==null&&SpawnPoints[32]==null)
		{
			ThirdToCall=!ThirdToCall;
			StartCoroutine(Wait(7f, 3));
			SolidersActive.StillAll=true;
			ShowWaveText.SendMessage ("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	if(ShowLastTxt==false){
		if(SpawnPoints[33]==null&&SpawnPoints[34]==null&&
			SpawnPoints[35]==null&&SpawnPoints[36]==null&&
			SpawnPoints[37]==null&&SpawnPoints[38]==null&&
			SpawnPoints[39]==null&&SpawnPoints[40]==null&&
			SpawnPoints[41]==null&&SpawnPoints[42]==null&&
			SpawnPoints[43]==null&&SpawnPoints[44]==null&&
			SpawnPoints[45]==null&&SpawnPoints[46]==null&&
			SpawnPoints[47]==null&&SpawnPoints[48]==null&&
			SpawnPoints[49]==null)
		{
			// The last group gets no spawn step; it leads to step 4, the level-up panel, seven
			// seconds later.
			ShowLastTxt=true;
			StartCoroutine(Wait(7f, 4));
			SolidersActive.StillAll=true;
			ShowWaveText.SendMessage ("DrawTextCenterScreen", "Wave 3 Completed", SendMessageOptions.DontRequireReceiver);
		}
	}
}
	
	/// <summary>
	/// Steps: 1 spawns wave 1, 2 and 3 announce and spawn the next wave, 4 opens the
	/// level-up panel. Waves 2 and 3 appear after 7 + 6 = 13 seconds.
	/// </summary>
	IEnumerator Wait(float Sec, int step) {
		yield return new WaitForSeconds(Sec);
		if(step==1){
			if(FirstToCall==false){
				FirstGroup();
			}
		}
		
		if(step==2){
			ShowWaveText.SendMessage ("DrawTextCenterScreen", "Enemy Wave 2 Coming", SendMessageOptions.DontRequireReceiver);
			Wave_Number.text = "2";
			yield return new WaitForSeconds(6f);
			// Soldiers are released in the same frame the next group is activated, so the new wave
			// starts moving immediately.
			SolidersActive.StillAll=false;
			SecondGroup();
		}
		
		if(step==3){
			ShowWaveText.SendMessage ("DrawTextCenterScreen", "Enemy Wave 3 Coming", SendMessageOptions.DontRequireReceiver);
			Wave_Number.text = "3";
			yield return new WaitForSeconds(6f);
			SolidersActive.StillAll=false;
			ThirdGroup();
		}
		
		if(step==4){
			// NextLevel must carry a LevelUp component, or GetComponent returns null and this call
			// throws.
			this.NextLevel.GetComponent<LevelUp>().LevelUpPanel();
		}
	}
	
	void FirstGroup(){
		// The flag also makes the check in step 1 refuse a second spawn of this group.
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
		SpawnPoints[27].SetActive(true);
		SpawnPoints[28].SetActive(true);
		SpawnPoints[29].SetActive(true);
		SpawnPoints[30].SetActive(true);
		SpawnPoints[31].SetActive(true);
		SpawnPoints[32].SetActive(true);
	}
	
	void ThirdGroup(){
		SpawnPoints[33].SetActive(true);
		SpawnPoints[34].SetActive(true);
		SpawnPoints[35].SetActive(true);
		SpawnPoints[36].SetActive(true);
		SpawnPoints[37].SetActive(true);
		SpawnPoints[38].SetActive(true);
		SpawnPoints[39].SetActive(true);
		SpawnPoints[40].SetActive(true);
		SpawnPoints[41].SetActive(true);
		SpawnPoints[42].SetActive(true);
		SpawnPoints[43].SetActive(true);
		SpawnPoints[44].SetActive(true);
		SpawnPoints[45].SetActive(true);
		SpawnPoints[46].SetActive(true);
		SpawnPoints[47].SetActive(true);
		SpawnPoints[48].SetActive(true);
		SpawnPoints[49].SetActive(true);
	}
}
