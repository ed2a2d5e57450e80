/*
 * Runs three waves of six enemies each from SpawnPoints: 0-5, 6-11 and 12-17, so the array must
 * have at least 18 entries. Start shows the first announcement at once and schedules group one
 * after 5 seconds through Wait. Update polls each group every frame. When all six of a group's
 * entries are destroyed, it latches a flag, raises the static SolidersActive.StillAll, shows a
 * completion text and starts Wait for the next step. Wait then announces and spawns the next
 * group, clearing StillAll, or after the third group opens the LevelUp panel.
 */
using UnityEngine;
using System.Collections;

public class Level2Enemies : MonoBehaviour {

	/// <summary>
	/// An entry counts as killed only when Unity's overloaded null check returns true, which
	/// happens after it is destroyed, not when it is merely inactive.
	/// </summary>
	public GameObject[] SpawnPoints ;

	/// <summary>
	/// FirstToCall is raised by FirstGroup. The other three latch the completion branches in Update
	/// so each runs once.
	/// </summary>
	bool FirstToCall ; 
	bool SecondToCall ;
	bool ThirdToCall ;
	bool ShowLastTxt ;


	public GameObject ShowWaveText ;
	public GameObject NextLevel ;


	public UILabel Wave_Number ; 
	// Use this for initialization
	void Start () {

		StartCoroutine ( Wait ( 5f , 1 ) ) ;
		ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Enemy Wave 1 Coming" , SendMessageOptions.DontRequireReceiver ) ;
		Wave_Number.text = "1";
	}
	
	// Update is called once per frame
	void Update () {
	
		// Entries 0-5 are wave 1. Because inactive objects are not null, the checks for the later
		// waves stay false until those waves have spawned and been destroyed.
		if ( !SecondToCall && SpawnPoints [ 0 ] == null && SpawnPoints [ 1 ] == null && SpawnPoints [ 2 ] == null && SpawnPoints [ 3 ] == null && SpawnPoints [ 4 ] == null && SpawnPoints [ 5 ] == null )
		{
			// With the guard this always becomes true, ending repeat triggers from the
			// now-permanent null entries.
			SecondToCall = !SecondToCall ;


			// Example: the last wave 1 enemy dies at t; the wave 2 text shows at t+7 and entries
			// 6-11 activate at t+13.
			StartCoroutine ( Wait ( 7 , 2 ) ) ;
			SolidersActive.StillAll = true ; 
			ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Wave 1 Completed" , SendMessageOptions.DontRequireReceiver ) ;
		}

		if ( !ThirdToCall && SpawnPoints [ 6 ] == null && SpawnPoints [ 7 ] == null && SpawnPoints [ 8 ] == null && SpawnPoints [ 9 ] == null && SpawnPoints [ 10 ] == null && SpawnPoints [ 11 ] == null )
		{
			ThirdToCall = !ThirdToCall ;
			

			StartCoroutine ( Wait ( 7 , 3 ) ) ;
			SolidersActive.StillAll = true ;
			ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Wave 2 Completed" , SendMessageOptions.DontRequireReceiver ) ;
		}


		if ( !ShowLastTxt && SpawnPoints [ 12 ] == null && SpawnPoints [ 13 ] == null && SpawnPoints [ 14 ] == null && SpawnPoints [ 15 ] == null && SpawnPoints [ 16 ] == null && SpawnPoints [ 17 ] == null )
		{
			ShowLastTxt = true ;
			
			
			// For step 4 the only delay is these 7 seconds, after which LevelUpPanel runs.
			StartCoroutine ( Wait ( 7 , 4 ) ) ;
			SolidersActive.StillAll = true ;
			ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Wave 3 Completed" , SendMessageOptions.DontRequireReceiver ) ;
		}
	}


	/// <summary>
	/// Steps: 1 spawns wave 1, 2 and 3 announce and then spawn the next wave, and 4
	/// opens the level-complete panel. The second wait only adds to steps 2 and 3.
	/// </summary>
	IEnumerator Wait ( float Sec , int step )
	{
		yield return new WaitForSeconds ( Sec );
		switch ( step )
		{
			case 1:
				if ( !FirstToCall )
				{
					FirstGroup () ;
				}
				break ;
			case 2:
				ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Enemy Wave 2 Coming" , SendMessageOptions.DontRequireReceiver ) ;
				Wave_Number.text = "2";
				yield return new WaitForSeconds (6);
				SolidersActive.StillAll = false ;
				SecondGroup ();
				break ;
			case 3:
				ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Enemy Wave 3 Coming" , SendMessageOptions.DontRequireReceiver ) ;
				Wave_Number.text = "3";
				yield return new WaitForSeconds (6);
				SolidersActive.StillAll = false ;
				ThirdGroup () ;
				break ;
			case 4:
				// NextLevel must carry a LevelUp component, or GetComponent returns null and the
				// call fails.
				NextLevel.GetComponent <LevelUp> ().LevelUpPanel () ;
				break ;
		}

	}

	void FirstGroup ()
	{
		// Raised before activating so that step 1 skips any later call.
		FirstToCall = true ;
		SpawnPoints [ 0 ].SetActive ( true ) ;
		SpawnPoints [ 1 ].SetActive ( true ) ;
		SpawnPoints [ 2 ].SetActive ( true ) ;
		SpawnPoints [ 3 ].SetActive ( true ) ;
		SpawnPoints [ 4 ].SetActive ( true ) ;
		SpawnPoints [ 5 ].SetActive ( true ) ;
	}


	void SecondGroup ()
	{
		SpawnPoints [ 6 ].SetActive ( true ) ;
		SpawnPoints [ 7 ].SetActive ( true ) ;
		SpawnPoints [ 8 ].SetActive ( true ) ;
		SpawnPoints [ 9 ].SetActive ( true ) ;
		SpawnPoints [ 10 ].SetActive ( true ) ;
		SpawnPoints [ 11 ].SetActive ( true ) ;
		
	}

	void ThirdGroup ()
	{
		SpawnPoints [ 12 ].SetActive ( true ) ;
		SpawnPoints [ 13 ].SetActive ( true ) ;
		SpawnPoints [ 14 ].SetActive ( true ) ;
		SpawnPoints [ 15 ].SetActive ( true ) ;
		SpawnPoints [ 16 ].SetActive ( true ) ;
		SpawnPoints [ 17 ].SetActive ( true ) ;
		
	}


}
