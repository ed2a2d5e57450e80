/*
 * Runs three enemy waves by switching on preplaced SpawnPoints objects: indices 0 to 4, then 5 to
 * 9, then 10 to 15. Update watches each group until every entry reads null, which Unity reports
 * once an object is destroyed. It then starts the Wait coroutine, which announces and spawns the
 * next group. After the third group it shows the LevelUp panel on NextLevel.
 * SolidersActive.StillAll is set true at each clear and false when the next group spawns.
 */
using UnityEngine;
using System.Collections;

public class EnemyManager : MonoBehaviour {
	
	/// <summary>
	/// Needs at least 16 entries. An unassigned slot reads as null and so counts as already
	/// cleared.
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
	void Start () {
       StartCoroutine(Wait(5,1));
       ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 1 Coming", SendMessageOptions.DontRequireReceiver);
       Wave_Number.text = "1";

	}


	// Update is called once per frame
	void Update () {
		//if 1st wave is cleared
		if (SecondToCall == false && SpawnPoints[0] == null && SpawnPoints[1] == null && SpawnPoints[2] == null && SpawnPoints[3] == null && SpawnPoints[4] == null) 
		{
            // Flipping the flag lets this check start only one coroutine. A group not yet spawned
            // is inactive but not null, so its check stays false until it spawns and is destroyed.
            SecondToCall = !SecondToCall;
			StartCoroutine(Wait(7,2));
            SolidersActive.StillAll = true;
            ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 1 Completed", SendMessageOptions.DontRequireReceiver);		
		}
		//if 2nd wave is cleared
        if (ThirdToCall == false && SpawnPoints[5] == null && SpawnPoints[6] == null && SpawnPoints[7] == null && SpawnPoints[8] == null && SpawnPoints[9] == null) 
        {
            ThirdToCall = !ThirdToCall;
			StartCoroutine(Wait(7,3));
            SolidersActive.StillAll = true;
            ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);		
        }
         //if 3rd wave is cleared
         if (ShowLastTxt == false && SpawnPoints[10] == null && SpawnPoints[11] == null && SpawnPoints[12] == null && SpawnPoints[13] == null && SpawnPoints[14] == null && SpawnPoints[15] == null) {
            ShowLastTxt = true;
			StartCoroutine(Wait(7,4));
            SolidersActive.StillAll = true;
            ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 3 Completed", SendMessageOptions.DontRequireReceiver);		
        }
		
	}
	
	/// <summary>
	/// Waits Sec seconds, then runs the given step: 1 to 3 start waves, 4 shows the
	/// level-up panel.
	/// </summary>
	IEnumerator Wait (float Sec,int step) 
	{
		// Example: after wave 1 clears, step 2 waits 7 s, announces wave 2, waits 6 s more, then
		// spawns it. That leaves 13 s between a clear and the next wave.
		yield return new WaitForSeconds(Sec);
		switch (step) {
			//1
			case 1:
				// FirstGroup sets this flag, so wave 1 spawns at most once.
				if(FirstToCall == false)
				{
					FirstGroup();
				}
				break;
            //2
			case 2:
                ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 2 Coming", SendMessageOptions.DontRequireReceiver);
                Wave_Number.text = "2";
                yield return new WaitForSeconds(6);
                SolidersActive.StillAll = false;
				SecondGroup();
				break;
            //3
            case 3:
                ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 3 Coming", SendMessageOptions.DontRequireReceiver);
                Wave_Number.text = "3";
                yield return new WaitForSeconds(6);
                SolidersActive.StillAll = false;
                ThirdGroup();
                break;
                //show the Nextt level btn
               case 4:
               
               // Reached 7 s after wave 3 clears; no further group spawns.
               NextLevel.GetComponent<LevelUp>().LevelUpPanel();
                break;
        }
	}
	
	
	void FirstGroup()
	{
		FirstToCall = true;//will call only 1 time		
		
		
		SpawnPoints[0].SetActive(true);
		SpawnPoints[1].SetActive(true);
		SpawnPoints[2].SetActive(true);
		SpawnPoints[3].SetActive(true);
		SpawnPoints[4].SetActive(true);	 
	}
	void SecondGroup()
	{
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

	}
	

}
