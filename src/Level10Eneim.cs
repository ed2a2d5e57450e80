/*
 * Runs three enemy waves by switching on preplaced SpawnPoints objects in groups of 10, 12 and 13.
 * Update watches each group until every entry reads null, as Unity reports for destroyed objects.
 * It then starts the Wait coroutine, which announces and spawns the next group. After the last
 * group it opens the LevelUp panel on NextLevel. SolidersActive.StillAll is set true at each clear
 * and false when the next group spawns.
 */
using UnityEngine;
using System.Collections;

public class Level10Eneim : MonoBehaviour {
    /// <summary>
    /// Needs at least 35 entries: 0 to 9 are wave 1, 10 to 21 wave 2, 22 to 34 wave 3. An
    /// unassigned slot reads null and counts as cleared.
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
    void Start()
    {
        StartCoroutine(Wait(5, 1));
        ShowWaveText.SendMessage("DrawTextCenterScreen", "Enemy Wave 1 Coming", SendMessageOptions.DontRequireReceiver);
        Wave_Number.text = "1";
    }


    // Update is called once per frame
    void Update()
    {
        //if 1st wave is cleared
        if (SecondToCall == false && SpawnPoints[0] == null && SpawnPoints[1] == null && SpawnPoints[2] == null && SpawnPoints[3] == null && SpawnPoints[4] == null && SpawnPoints[5] == null && SpawnPoints[6] == null && SpawnPoints[7] == null && SpawnPoints[8] == null && SpawnPoints[9] == null)
        {
            // Flipping the flag makes this check pass only once. Wave 2 objects are inactive, not
            // null, until spawned, so the next check cannot pass early.
            SecondToCall = !SecondToCall;
            StartCoroutine(Wait(7, 2));
            // Stays true through each 13 s break and goes false in Wait just before the next group
            // appears.
            SolidersActive.StillAll = true;
            ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 1 Completed", SendMessageOptions.DontRequireReceiver);
        }
        //if 2nd wave is cleared
        if (ThirdToCall == false && SpawnPoints[10] == null && SpawnPoints[11] == null && SpawnPoints[12] == null && SpawnPoints[13] == null && SpawnPoints[14] == null && SpawnPoints[15] == null && SpawnPoints[16] == null && SpawnPoints[17] == null && SpawnPoints[18] == null && SpawnPoints[19] == null && SpawnPoints[20] == null && SpawnPoints[21] == null)
        {
            // All twelve entries, 10 to 21, must be gone to get here.
            ThirdToCall = !ThirdToCall;
            StartCoroutine(Wait(7, 3));
            SolidersActive.StillAll = true;
            ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);
        }
        //if 3rd wave is cleared
        if (ShowLastTxt == false && SpawnPoints[22] == null && SpawnPoints[23] == null && SpawnPoints[24] == null && SpawnPoints[25] == null && SpawnPoints[26] == null && SpawnPoints[27] == null && SpawnPoints[28] == null && SpawnPoints[29] == null && SpawnPoints[30] == null && SpawnPoints[31] == null && SpawnPoints[32] == null && SpawnPoints[33] == null && SpawnPoints[34] == null)
        {
            // Set directly rather than flipped; either way this block runs once.
            ShowLastTxt = true;
            StartCoroutine(Wait(7, 4));
            SolidersActive.StillAll = true; 
            ShowWaveText.SendMessage("DrawTextCenterScreen", "Wave 3 Completed", SendMessageOptions.DontRequireReceiver);
        }

    }

    /// <summary>
    /// After Sec seconds it runs the given step: 1 to 3 spawn the waves, 4 opens the level-up
    /// panel.
    /// </summary>
    IEnumerator Wait(float Sec, int step)
    {
        // Example: wave 2 clears at time T, step 3 announces wave 3 at T+7 and spawns it at T+13.
        yield return new WaitForSeconds(Sec);
        switch (step)
        {
            //1
            case 1:
                // FirstGroup sets this flag, so the first wave spawns at most once.
                if (FirstToCall == false)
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

                // Final step, 7 s after wave 3 clears; no group follows.
                NextLevel.GetComponent<LevelUp>().LevelUpPanel();
                break;
        }
    }
    void FirstGroup()
    {
        // Marking the flag before activation makes any later step-1 call do nothing.
        FirstToCall = true;//will call only 1 time		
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
    }
    /// <summary>
    /// The largest group, thirteen objects. Its removal triggers step 4.
    /// </summary>
    void ThirdGroup()
    {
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
        SpawnPoints[33].SetActive(true);
        SpawnPoints[34].SetActive(true);

    }
}
