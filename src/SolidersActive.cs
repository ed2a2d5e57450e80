/*
 * Pauses the game on start and then, driven by a shared counter, switches on pairs of soldier
 * objects after a delay. Update compares DetectEnimBullet.EnimBulletCount against two threshold
 * ladders, one in steps of 200 and one in steps of 300. Each match starts the Wait coroutine with
 * a wave number from 1 to 20, and Wait maps that number to two indices of Soliders1 and activates
 * them. The static StillAll flag is reset here and read by the soldier scripts, which hold an idle
 * pose while it is true.
 */
using UnityEngine;
using System.Collections;

public class SolidersActive : MonoBehaviour
{
    /// <summary>
    /// Soldier objects switched on by Wait. Indices up to 39 are used, so the array needs at least
    /// 40 entries: the first 20 serve waves 1 to 10 and the next 20 serve waves 11 to 20.
    /// </summary>
    public GameObject[] Soliders1;  
    /// <summary>
    /// Shared with the soldier scripts. While it is true they stop moving and firing and play an
    /// idle animation instead.
    /// </summary>
    public static bool StillAll;
    public GameObject HideBanner;
    void Start()
    {
        // Freezes scaled time. WaitForSeconds in Wait counts scaled time, so no wave can appear
        // until something sets timeScale back above zero.
        Time.timeScale = 0;
        StillAll = false;
        // Hides the ad banner through the OurAdController component on HideBanner, so that object
        // must carry one.
        HideBanner.GetComponent<OurAdController>().HideAdmobBanner();


    }

    void Update()
    {
        // First ladder: counts from 200 to 1800 in steps of 200 start waves 1 to 9, and a count of
        // 3000 starts wave 10.
        if (DetectEnimBullet.EnimBulletCount == 200)
        {
            StartCoroutine(Wait(3f, 1));

        }
        if (DetectEnimBullet.EnimBulletCount == 400)
        {
            StartCoroutine(Wait(3f, 2));

        }
        if (DetectEnimBullet.EnimBulletCount == 600)
        {
            StartCoroutine(Wait(3f, 3));

        }
        if (DetectEnimBullet.EnimBulletCount == 800)
        {
            StartCoroutine(Wait(3f, 4));

        }
        if (DetectEnimBullet.EnimBulletCount == 1000)
        {
            StartCoroutine(Wait(3f, 5));

        }
        if (DetectEnimBullet.EnimBulletCount == 1200)
        {
            StartCoroutine(Wait(3f, 6));

        }
        if (DetectEnimBullet.EnimBulletCount == 1400)
        {
            StartCoroutine(Wait(3f, 7));

        }
        if (DetectEnimBullet.EnimBulletCount == 1600)
        {
            StartCoroutine(Wait(3f, 8));

        }
        if (DetectEnimBullet.EnimBulletCount == 1800)
        {
            StartCoroutine(Wait(3f, 9));

        }
        if (DetectEnimBullet.EnimBulletCount == 3000)
        {
            StartCoroutine(Wait(3f, 10));

        }



        // Second ladder: counts from 300 to 3000 in steps of 300 start waves 11 to 20. Every check
        // is its own if, so a count found in both ladders starts two waves at once: 600 starts
        // waves 3 and 12, 1200 starts waves 6 and 14, 1800 starts waves 9 and 16, and 3000 starts
        // waves 10 and 20.
        if (DetectEnimBullet.EnimBulletCount == 300)
        {
            StartCoroutine(Wait(3f, 11));

        }
        if (DetectEnimBullet.EnimBulletCount == 600)
        {
            StartCoroutine(Wait(3f, 12));

        }
        if (DetectEnimBullet.EnimBulletCount == 900)
        {
            StartCoroutine(Wait(3f, 13));

        }
        if (DetectEnimBullet.EnimBulletCount == 1200)
        {
            StartCoroutine(Wait(3f, 14));

        }
        if (DetectEnimBullet.EnimBulletCount == 1500)
        {
            StartCoroutine(Wait(3f, 15));

        }
        if (DetectEnimBullet.EnimBulletCount == 1800)
        {
            StartCoroutine(Wait(3f, 16));

        }
        if (DetectEnimBullet.EnimBulletCount == 2100)
        {
            StartCoroutine(Wait(3f, 17));

        }
        if (DetectEnimBullet.EnimBulletCount == 2400)
        {
            StartCoroutine(Wait(3f, 18));

        }
        if (DetectEnimBullet.EnimBulletCount == 2700)
        {
            StartCoroutine(Wait(3f, 19));

        }
        if (DetectEnimBullet.EnimBulletCount == 3000)
        {
            StartCoroutine(Wait(3f, 20));

        }
    }

    /// <summary>
    /// After sec seconds, turns on the pair for the given wave. Waves 1 to 10 turn on indices
    /// wave-1 and wave+9, so wave 4 gives 3 and 13. Waves 11 to 20 turn on wave+9 and wave+19, so
    /// wave 11 gives 20 and 30. Any other wave does nothing.
    /// </summary>
    IEnumerator Wait(float sec, int wave)
    {
        // The 3 second delay is counted in scaled time, so it does not advance while timeScale is
        // zero.
        yield return new WaitForSeconds(sec);


        if (wave == 1)
        {
            Soliders1[0].SetActive(true);
            Soliders1[10].SetActive(true);

        }
        if (wave == 2)
        {
            Soliders1[1].SetActive(true);
            Soliders1[11].SetActive(true);
        }
        if (wave == 3)
        {
            Soliders1[2].SetActive(true);
            Soliders1[12].SetActive(true);
        }
        if (wave == 4)
        {
            Soliders1[3].SetActive(true);
            Soliders1[13].SetActive(true);
        }
        if (wave == 5)
        {
            Soliders1[4].SetActive(true);
            Soliders1[14].SetActive(true);
        }
        if (wave == 6)
        {
            Soliders1[5].SetActive(true);
            Soliders1[15].SetActive(true);
        }
        if (wave == 7)
        {
            Soliders1[6].SetActive(true);
            Soliders1[16].SetActive(true);
        }
        if (wave == 8)
        {
            Soliders1[7].SetActive(true);
            Soliders1[17].SetActive(true);
        }
        if (wave == 9)
        {
            Soliders1[8].SetActive(true);
            Soliders1[18].SetActive(true);
        }
        if (wave == 10)
        {
            Soliders1[9].SetActive(true);
            Soliders1[19].SetActive(true);
        }



        if (wave == 11)
        {
            Soliders1[20].SetActive(true);
            Soliders1[30].SetActive(true);

        }
        if (wave == 12)
        {
            Soliders1[21].SetActive(true);
            Soliders1[31].SetActive(true);
        }
        if (wave == 13)
        {
            Soliders1[22].SetActive(true);
            Soliders1[32].SetActive(true);
        }
        if (wave == 14)
        {
            Soliders1[23].SetActive(true);
            Soliders1[33].SetActive(true);
        }
        if (wave == 15)
        {
            Soliders1[24].SetActive(true);
            Soliders1[34].SetActive(true);
        }
        if (wave == 16)
        {
            Soliders1[25].SetActive(true);
            Soliders1[35].SetActive(true);
        }
        if (wave == 17)
        {
            Soliders1[26].SetActive(true);
            Soliders1[36].SetActive(true);
        }
        if (wave == 18)
        {
            Soliders1[27].SetActive(true);
            Soliders1[37].SetActive(true);
        }
        if (wave == 19)
        {
            Soliders1[28].SetActive(true);
            Soliders1[38].SetActive(true);
        }
        if (wave == 20)
        {
            Soliders1[29].SetActive(true);
            Soliders1[39].SetActive(true);
        }





    }




}
