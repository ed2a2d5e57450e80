/*
 * Sequences three enemy waves for a level by activating fixed groups of SpawnPoints and watching
 * for them to be destroyed. Start puts up the wave-1 text and label and starts the Wait coroutine
 * for the first spawn. Update tests each group's entries against null every frame, which Unity's
 * equality reports once a GameObject is destroyed. When a whole group reads null, Update sets a
 * one-shot flag, shows the completion text, sets the static SolidersActive.StillAll to true and
 * schedules the next Wait step. The last group's clearing leads to the LevelUp panel on NextLevel.
 */
using UnityEngine;
using System.Collections;

public class Level4Enim : MonoBehaviour
{
	/// <summary>
	/// Wave 1 is indices 0-2, wave 2 is 3-9 and wave 3 is 10-22. At least 23 entries must be
	/// assigned, because Update indexes up to 22 from the first frame.
	/// </summary>
	public GameObject[] SpawnPoints;
	private bool FirstToCall;
	/// <summary>
	/// Each flag starts false and becomes true the first time its group is seen cleared, so no
	/// wave's completion schedules Wait twice.
	/// </summary>
	private bool SecondToCall;
	private bool ThirdToCall;
	private bool ShowLastTxt;
	public GameObject ShowWaveText;
	public GameObject NextLevel;
	
	public UILabel Wave_Number;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(Wait(5.0f,1));
		ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 1 Coming", SendMessageOptions.DontRequireReceiver);
		Wave_Number.text = "1";
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// An inactive point is still non-null, so groups that have not spawned yet cannot satisfy
		// their check early. For example, indices 3-9 stay non-null until wave 2 spawns and they
		// are destroyed.
		if(!SecondToCall && SpawnPoints[0]==null &&
		   SpawnPoints[1]==null &&
		   SpawnPoints[2]==null)
		{
			// This negation-assignment always yields true here, because the branch only runs while
			// the flag is false.
			SecondToCall =! SecondToCall;
			StartCoroutine(Wait(7.0f,2));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 1 Completed", SendMessageOptions.DontRequireReceiver);
		}
		
		if(!ThirdToCall && SpawnPoints[3]==null &&
		   SpawnPoints[4]==null &&
		   SpawnPoints[5]==null &&
		   SpawnPoints[6]==null &&
		   SpawnPoints[7]==null &&
		   SpawnPoints[8]==null &&
		   SpawnPoints[9]==null)
		{
			ThirdToCall =! ThirdToCall;
			StartCoroutine(Wait(7.0f,3));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);
		}
		
		if(!ShowLastTxt && SpawnPoints[10]==null &&
		   SpawnPoints[11]==null &&
		   SpawnPoints[12]==null &&
		   SpawnPoints[13]==null &&
		   SpawnPoints[14]==null &&
		   SpawnPoints[15]==null &&
		   SpawnPoints[16]==null &&
		   SpawnPoints[17]==null &&
		   SpawnPoints[18]==null &&
		   SpawnPoints[19]==null &&
		   SpawnPoints[20]==null &&
		   SpawnPoints[21]==null &&
		   SpawnPoints[22]==null)
		{
			ShowLastTxt = true;
			StartCoroutine(Wait(7.0f,4));
			SolidersActive.StillAll = true;
			// Clearing wave 3 needs all 13 points from 10 to 22 destroyed. After the 7-second
			// Wait, the panel opens.
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 3 Completed", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// With step 1 it activates points 0-2 after 5 seconds. With 2 and 3 it announces the wave,
	/// waits 6 more seconds and spawns it, for 13 seconds after clearing in total. With 4 it opens
	/// the level-complete panel after 7 seconds.
	/// </summary>
	IEnumerator Wait(float Sec,int step)
	{
		yield return new WaitForSeconds(Sec);
		
		switch (step)
		{
		case 1:
			// FirstGroup sets FirstToCall, so only the first call with step 1 activates anything.
			if(!FirstToCall)
			{
				FirstGroup();
			}
			break;
		case 2:
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 2 Coming", SendMessageOptions.DontRequireReceiver);
			Wave_Number.text = "2";
			yield return new WaitForSeconds(6.0f);
			SolidersActive.StillAll = false;
			SecondGroup();
			break;
		case 3:
			
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 3 Coming", SendMessageOptions.DontRequireReceiver);
			Wave_Number.text = "3";
			yield return new WaitForSeconds(6.0f);
			SolidersActive.StillAll = false;
			ThirdGroup();
			break;
		case 4:
			// This throws if NextLevel has no LevelUp component.
			NextLevel.GetComponent<LevelUp>().LevelUpPanel();
			break;
		}
	}
	
	void FirstGroup()
	{
	    FirstToCall = true;
		SpawnPoints[0].SetActive(true);
		SpawnPoints[1].SetActive(true);
		SpawnPoints[2].SetActive(true);
	}
	
	void SecondGroup()
	{
		SpawnPoints[3].SetActive(true);
		SpawnPoints[4].SetActive(true);
		SpawnPoints[5].SetActive(true);
		SpawnPoints[6].SetActive(true);
		SpawnPoints[7].SetActive(true);
		SpawnPoints[8].SetActive(true);
		SpawnPoints[9].SetActive(true);
	}
	
	void ThirdGroup()
	{
		SpawnPoints[10].SetActive(true);
		SpawnPoints[11].SetActive(true);
		SpawnPoints[12].SetActive(true);
		SpawnPoints[13].SetActive(true);
		SpawnPoints[14].SetActive(true);
		SpawnPoints[15].SetActive(true);
		SpawnPoints[16].SetActive(true);
		SpawnPoints[17].SetActive(true);
		SpawnPoints[18].SetActive(true);
		SpawnPoints[19].SetActive(true);
		SpawnPoints[20].SetActive(true);
		SpawnPoints[21].SetActive(true);
		SpawnPoints[22].SetActive(true);
	}
}
