/*
 * Spawns three consecutive enemy waves from SpawnPoints and opens the LevelUp panel once the last
 * is destroyed. Start shows the wave-1 text and label and queues the first spawn through Wait.
 * Update compares each wave's slice with null every frame, which Unity's equality reports for
 * destroyed GameObjects, and latches a flag so each completion acts once. On completion, Update
 * sets the static SolidersActive.StillAll to true and queues the next Wait step, which sets it to
 * false just before the next slice activates.
 */
using UnityEngine;
using System.Collections;

public class Level6Enim : MonoBehaviour
{
	/// <summary>
	/// The slices are indices 0-9 for wave 1, 10-22 for wave 2 and 23-35 for wave 3. The array must
	/// hold at least 36 entries, since Update reads index 35 on its first frame.
	/// </summary>
	public GameObject[] SpawnPoints;
	private bool FirstToCall;
	/// <summary>
	/// These are set once and never reset, so the completion text and the scheduling of the next
	/// step happen a single time per wave.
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
		// Wave 1 activates 5 seconds from now, while its announcement and label appear
		// immediately.
		StartCoroutine(Wait(5.0f,1));
		ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 1 Coming", SendMessageOptions.DontRequireReceiver);
		Wave_Number.text = "1";
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Points that have not spawned yet are still non-null, so only destruction of all ten
		// points 0-9 passes this test. Inactive entries never do.
		if(!SecondToCall && SpawnPoints[0]==null &&
		   SpawnPoints[1]==null &&
		   SpawnPoints[2]==null &&
		   SpawnPoints[3]==null &&
		   SpawnPoints[4]==null &&
		   SpawnPoints[5]==null &&
		   SpawnPoints[6]==null &&
		   SpawnPoints[7]==null &&
		   SpawnPoints[8]==null &&
		   SpawnPoints[9]==null)
		{
			// The branch only runs while the flag is false, so negating it here always gives true.
			SecondToCall =! SecondToCall;
			StartCoroutine(Wait(7.0f,2));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 1 Completed", SendMessageOptions.DontRequireReceiver);
		}
		
		if(!ThirdToCall && SpawnPoints[10]==null &&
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
			ThirdToCall =! ThirdToCall;
			// For example, if wave 2 clears at time t, the wave 3 text appears at t+7 and points
			// 23-35 activate at t+13.
			StartCoroutine(Wait(7.0f,3));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);
		}
		
		if(!ShowLastTxt && SpawnPoints[23]==null &&
		   SpawnPoints[24]==null &&
		   SpawnPoints[25]==null &&
		   SpawnPoints[26]==null &&
		   SpawnPoints[27]==null &&
		   SpawnPoints[28]==null &&
		   SpawnPoints[29]==null &&
		   SpawnPoints[30]==null &&
		   SpawnPoints[31]==null &&
		   SpawnPoints[32]==null &&
		   SpawnPoints[33]==null &&
		   SpawnPoints[34]==null &&
		   SpawnPoints[35]==null)
		{
			ShowLastTxt = true;
			// Wave 3 is the last, so its step opens the panel 7 seconds after clearing, with no
			// further announcement.
			StartCoroutine(Wait(7.0f,4));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 3 Completed", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// After Sec seconds, it runs the given step. Step 1 spawns wave 1. Steps 2 and 3 announce, wait
	/// 6 seconds, unpause allied units and spawn. Step 4 opens the level-complete panel.
	/// </summary>
	IEnumerator Wait(float Sec,int step)
	{
		yield return new WaitForSeconds(Sec);
		
		switch (step)
		{
		case 1:
			// FirstToCall is set in FirstGroup, so repeated calls with step 1 do nothing.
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
			// GetComponent returns null if NextLevel lacks LevelUp, and this call then throws.
			NextLevel.GetComponent<LevelUp>().LevelUpPanel();
			break;
		}
	}
	
	void FirstGroup()
	{
	    // This is set before the activations, so the flag blocks a second step-1 spawn even if one
	    // of the SetActive calls below throws.
	    FirstToCall = true;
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
	}
	
	void SecondGroup()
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
	
	void ThirdGroup()
	{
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
		SpawnPoints[33].SetActive(true);
		SpawnPoints[34].SetActive(true);
		SpawnPoints[35].SetActive(true);
	}
}
