/*
 * Drives a three-wave level where each wave spawns in two batches 8 seconds apart, then shows the
 * LevelUp panel. Start announces wave 1 and queues Wait step 1. Each group method activates its
 * first batch and starts Waitkro for the second. Every frame, Update checks whether all points of
 * a wave, across both batches, compare equal to null, as Unity does for destroyed objects. It then
 * latches a flag, sets SolidersActive.StillAll to true and queues the next Wait step, and Wait
 * sets the flag back to false right before spawning.
 */
using UnityEngine;
using System.Collections;

public class Level5Enim : MonoBehaviour
{
	/// <summary>
	/// The waves are indices 0-14, 15-30 and 31-48, and each splits into an immediate batch and a
	/// delayed batch (0-7 then 8-14, 15-22 then 23-30, 31-40 then 41-48). The array needs at least
	/// 49 entries.
	/// </summary>
	public GameObject[] SpawnPoints;
	private bool FirstToCall;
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
		
		// The wave-1 check also covers the delayed batch 8-14, which stays non-null until it is
		// spawned and destroyed. So killing 0-7 inside the 8-second gap does not end the wave.
		if(!SecondToCall && SpawnPoints[0]==null &&
		   SpawnPoints[1]==null &&
		   SpawnPoints[2]==null &&
		   SpawnPoints[3]==null &&
		   SpawnPoints[4]==null &&
		   SpawnPoints[5]==null &&
		   SpawnPoints[6]==null &&
		   SpawnPoints[7]==null &&
		   SpawnPoints[8]==null &&
		   SpawnPoints[9]==null &&
		   SpawnPoints[10]==null &&
		   SpawnPoints[11]==null &&
		   SpawnPoints[12]==null &&
		   SpawnPoints[13]==null &&
		   SpawnPoints[14]==null)
		{
			// This always sets the flag to true, because the guard requires it to be false, so
			// this branch runs once.
			SecondToCall =! SecondToCall;
			StartCoroutine(Wait(7.0f,2));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 1 Completed", SendMessageOptions.DontRequireReceiver);
		}
		
		if(!ThirdToCall && SpawnPoints[15]==null &&
		   SpawnPoints[16]==null &&
		   SpawnPoints[17]==null &&
		   SpawnPoints[18]==null &&
		   SpawnPoints[19]==null &&
		   SpawnPoints[20]==null &&
		   SpawnPoints[21]==null &&
		   SpawnPoints[22]==null &&
		   SpawnPoints[23]==null &&
		   SpawnPoints[24]==null &&
		   SpawnPoints[25]==null &&
		   SpawnPoints[26]==null &&
		   SpawnPoints[27]==null &&
		   SpawnPoints[28]==null &&
		   SpawnPoints[29]==null &&
		   SpawnPoints[30]==null)
		{
			ThirdToCall =! ThirdToCall;
			StartCoroutine(Wait(7.0f,3));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);
		}
		
		if(!ShowLastTxt && SpawnPoints[31]==null &&
		   SpawnPoints[32]==null &&
		   SpawnPoints[33]==null &&
		   SpawnPoints[34]==null &&
		   SpawnPoints[35]==null &&
		   SpawnPoints[36]==null &&
		   SpawnPoints[37]==null &&
		   SpawnPoints[38]==null &&
		   SpawnPoints[39]==null &&
		   SpawnPoints[40]==null &&
		   SpawnPoints[41]==null &&
		   SpawnPoints[42]==null &&
		   SpawnPoints[43]==null &&
		   SpawnPoints[44]==null &&
		   SpawnPoints[45]==null &&
		   SpawnPoints[46]==null &&
		   SpawnPoints[47]==null &&
		   SpawnPoints[48]==null)
		{
			ShowLastTxt = true;
			StartCoroutine(Wait(7.0f,4));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 3 Completed", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Waits Sec seconds and then runs step 1 (first spawn), 2 or 3 (announce, set the label, wait
	/// 6 more seconds, clear SolidersActive.StillAll and spawn) or 4 (the level-complete panel).
	/// For example, if wave 1 clears at time t, the wave 2 text shows at t+7, points 15-22 appear
	/// at t+13 and points 23-30 at t+21.
	/// </summary>
	IEnumerator Wait(float Sec,int step)
	{
		yield return new WaitForSeconds(Sec);
		
		switch (step)
		{
		case 1:
			// FirstGroup sets FirstToCall, so a repeated step 1 spawns nothing.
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
			// NextLevel must have a LevelUp component, or this call throws.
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
		SpawnPoints[3].SetActive(true);
		SpawnPoints[4].SetActive(true);
		SpawnPoints[5].SetActive(true);
		SpawnPoints[6].SetActive(true);
		SpawnPoints[7].SetActive(true);
		// This schedules the rest of wave 1, points 8-14, 8 seconds after this batch, which is 13
		// seconds after Start.
		StartCoroutine(Waitkro(8.0f,1));
	}
	
	void SecondGroup()
	{
		
		SpawnPoints[15].SetActive(true);
		SpawnPoints[16].SetActive(true);
		SpawnPoints[17].SetActive(true);
		SpawnPoints[18].SetActive(true);
		SpawnPoints[19].SetActive(true);
		SpawnPoints[20].SetActive(true);
		SpawnPoints[21].SetActive(true);
		SpawnPoints[22].SetActive(true);
		StartCoroutine(Waitkro(8.0f,2));
	}
	
	void ThirdGroup()
	{
		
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
		StartCoroutine(Waitkro(8.0f,3));
	}
	
	/// <summary>
	/// Activates the delayed second batch of wave 1, 2 or 3 after sec seconds. Any other wave value
	/// activates nothing.
	/// </summary>
	IEnumerator Waitkro(float sec,int wave)
	{
		yield return new WaitForSeconds(sec);
		if(wave == 1)
		{
		SpawnPoints[8].SetActive(true);
		SpawnPoints[9].SetActive(true);
		SpawnPoints[10].SetActive(true);
		SpawnPoints[11].SetActive(true);
		SpawnPoints[12].SetActive(true);
		SpawnPoints[13].SetActive(true);
		SpawnPoints[14].SetActive(true);
		}
		if(wave == 2)
		{
		SpawnPoints[23].SetActive(true);
		SpawnPoints[24].SetActive(true);
		SpawnPoints[25].SetActive(true);
		SpawnPoints[26].SetActive(true);
		SpawnPoints[27].SetActive(true);
		SpawnPoints[28].SetActive(true);
		SpawnPoints[29].SetActive(true);
		SpawnPoints[30].SetActive(true);
		}
		if(wave == 3)
		{
		SpawnPoints[41].SetActive(true);
		SpawnPoints[42].SetActive(true);
		SpawnPoints[43].SetActive(true);
		SpawnPoints[44].SetActive(true);
		SpawnPoints[45].SetActive(true);
		SpawnPoints[46].SetActive(true);
		SpawnPoints[47].SetActive(true);
		SpawnPoints[48].SetActive(true);
		}
	}
}
