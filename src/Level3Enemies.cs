/*
 * Runs one level's three enemy waves from the SpawnPoints array and then opens the level-complete
 * panel. Start announces wave 1 and schedules its spawn. Every frame, Update checks each wave's
 * slice of the array, and a slice counts as cleared once every entry compares equal to null, which
 * Unity reports for destroyed objects. A cleared slice latches a flag and hands the next step to
 * the Wait coroutine, which announces the wave, updates the label and activates the next slice.
 * The static SolidersActive.StillAll is true from a wave's clearing until just before the next
 * slice activates.
 */
using UnityEngine;
using System.Collections;

public class Level3Enemies : MonoBehaviour
{
	/// <summary>
	/// Wave 1 is indices 0-7, wave 2 is 8-16 and wave 3 is 17-18. The array needs at least 19
	/// entries, or Update throws on its first frame.
	/// </summary>
	public GameObject[] SpawnPoints;
	private bool FirstToCall;
	/// <summary>
	/// These latches make each of Update's three completion checks fire only once, even though the
	/// null test stays true on every later frame.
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
		// Until the points are destroyed they are not null, so the wave-1 check in Update stays
		// false after they spawn here at 5 seconds.
		StartCoroutine(Wait(5.0f,1));
		ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 1 Coming", SendMessageOptions.DontRequireReceiver);
		Wave_Number.text = "1";
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(!SecondToCall && SpawnPoints[0]==null &&
		   SpawnPoints[1]==null &&
		   SpawnPoints[2]==null &&
		   SpawnPoints[3]==null &&
		   SpawnPoints[4]==null &&
		   SpawnPoints[5]==null &&
		   SpawnPoints[6]==null &&
		   SpawnPoints[7]==null)
		{
			// `=!` assigns the negation, and the guard ensures the old value is false, so this
			// always sets the flag to true.
			SecondToCall =! SecondToCall;
			StartCoroutine(Wait(7.0f,2));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 1 Completed", SendMessageOptions.DontRequireReceiver);
		}
		
		if(!ThirdToCall && SpawnPoints[8]==null &&
		   SpawnPoints[9]==null &&
		   SpawnPoints[10]==null &&
		   SpawnPoints[11]==null &&
		   SpawnPoints[12]==null &&
		   SpawnPoints[13]==null &&
		   SpawnPoints[14]==null &&
		   SpawnPoints[15]==null &&
		   SpawnPoints[16]==null)
		{
			ThirdToCall =! ThirdToCall;
			StartCoroutine(Wait(7.0f,3));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);
		}
		
		if(!ShowLastTxt && SpawnPoints[17]==null &&
		   SpawnPoints[18]==null)
		{
			ShowLastTxt = true;
			StartCoroutine(Wait(7.0f,4));
			SolidersActive.StillAll = true;
			ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 3 Completed", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Delays by Sec, then runs one step. With step 1 it activates the first group. With 2 and 3 it
	/// announces the wave, waits another 6 seconds, then activates it. With 4 it opens the
	/// level-complete panel. From clearing to the next spawn takes 7 + 6 = 13 seconds.
	/// </summary>
	IEnumerator Wait(float Sec,int step)
	{
		yield return new WaitForSeconds(Sec);
		
		switch (step)
		{
		case 1:
			// The flag is set inside FirstGroup, so a second call with step 1 activates nothing.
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
			// NextLevel must carry a LevelUp component, or GetComponent returns null and this call
			// throws.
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
	}
	
	void SecondGroup()
	{
		SpawnPoints[8].SetActive(true);
		SpawnPoints[9].SetActive(true);
		SpawnPoints[10].SetActive(true);
		SpawnPoints[11].SetActive(true);
		SpawnPoints[12].SetActive(true);
		SpawnPoints[13].SetActive(true);
		SpawnPoints[14].SetActive(true);
		SpawnPoints[15].SetActive(true);
		SpawnPoints[16].SetActive(true);
	}
	
	void ThirdGroup()
	{
		SpawnPoints[17].SetActive(true);
		SpawnPoints[18].SetActive(true);
	}
}
