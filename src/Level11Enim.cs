/*
 * Runs a three-wave enemy sequence by switching on fixed groups of SpawnPoints entries and waiting
 * for each group to be destroyed. Start announces wave 1 and queues it. Update polls each group
 * every frame and, once a group is gone, starts Wait, which announces and switches on the next
 * group or, after the third group, opens the LevelUp panel. The static SolidersActive.StillAll is
 * true between waves and false from the moment a new group appears. Groups are indices 0-3, 4-9
 * and 10-15, so the array needs at least 16 entries.
 */
using UnityEngine;
using System.Collections;

public class Level11Enim : MonoBehaviour {

	/// <summary>
	/// Unity's null check treats an entry as gone only once its GameObject is destroyed. A
	/// deactivated entry is not null, so groups that have not spawned yet do not count as cleared.
	/// </summary>
	public GameObject[] SpawnPoints ;

	/// <summary>
	/// Set by FirstGroup. The other three flags latch in Update, because destroyed entries stay
	/// null on every later frame and each branch must fire only once.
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

		// Wave 1 switches on 5 seconds after start, while the text and the label below appear at
		// once.
		StartCoroutine ( Wait ( 5f , 1 ) ) ;
		ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Enemy Wave 1 Coming" , SendMessageOptions.DontRequireReceiver ) ;
		Wave_Number.text = "1";
	}
	
	// Update is called once per frame
	void Update () {

		if ( !SecondToCall && SpawnPoints [ 0 ] == null && SpawnPoints [ 1 ] == null && SpawnPoints [ 2 ] == null && SpawnPoints [ 3 ] == null )
		{
			// The guard above ensures this turns false into true, so the branch cannot restart the
			// coroutine on the next frame.
			SecondToCall = !SecondToCall ;


			// Timeline: the wave 2 announcement comes 7 seconds from now, and Wait adds 6 more, so
			// group 4-9 appears 13 seconds after the last wave 1 entry is destroyed.
			StartCoroutine ( Wait ( 7 , 2 ) ) ;
			SolidersActive.StillAll = true ; 
			ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Wave 1 Completed" , SendMessageOptions.DontRequireReceiver ) ;
		}

		if ( !ThirdToCall && SpawnPoints [ 4 ] == null && SpawnPoints [ 5 ] == null && SpawnPoints [ 6 ] == null && SpawnPoints [ 7 ] == null && SpawnPoints [ 8 ] == null && SpawnPoints [ 9 ] == null )
		{
			ThirdToCall = !ThirdToCall ;
			

			StartCoroutine ( Wait ( 7 , 3 ) ) ;
			SolidersActive.StillAll = true ;
			ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Wave 2 Completed" , SendMessageOptions.DontRequireReceiver ) ;
		}


		if ( !ShowLastTxt && SpawnPoints [ 10 ] == null && SpawnPoints [ 11 ] == null && SpawnPoints [ 12 ] == null && SpawnPoints [ 13 ] == null && SpawnPoints [ 14 ] == null && SpawnPoints [ 15 ] == null )
		{
			ShowLastTxt = true ;
			
			
			StartCoroutine ( Wait ( 7 , 4 ) ) ;
			SolidersActive.StillAll = true ;
			ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Wave 3 Completed" , SendMessageOptions.DontRequireReceiver ) ;
		}
	}


	/// <summary>
	/// Steps: 1 spawns wave 1, 2 and 3 announce and then spawn the next wave, and 4
	/// opens the level-complete panel. Any other value does nothing after the delay.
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
			// NextLevel must carry a LevelUp component; otherwise GetComponent returns null and
			// this call throws.
			NextLevel.GetComponent <LevelUp> ().LevelUpPanel () ;
			break ;
		}

	}

	void FirstGroup ()
	{
		FirstToCall = true ;
		SpawnPoints [ 0 ].SetActive ( true ) ;
		SpawnPoints [ 1 ].SetActive ( true ) ;
		SpawnPoints [ 2 ].SetActive ( true ) ;
		SpawnPoints [ 3 ].SetActive ( true ) ;
	}


	void SecondGroup ()
	{
		SpawnPoints [ 4 ].SetActive ( true ) ;
		SpawnPoints [ 5 ].SetActive ( true ) ;
		SpawnPoints [ 6 ].SetActive ( true ) ;
		SpawnPoints [ 7 ].SetActive ( true ) ;
		SpawnPoints [ 8 ].SetActive ( true ) ;
		SpawnPoints [ 9 ].SetActive ( true ) ;
		
	}

	void ThirdGroup ()
	{
		SpawnPoints [ 10 ].SetActive ( true ) ;
		SpawnPoints [ 11 ].SetActive ( true ) ;
		SpawnPoints [ 12 ].SetActive ( true ) ;
		SpawnPoints [ 13 ].SetActive ( true ) ;
		SpawnPoints [ 14 ].SetActive ( true ) ;
		SpawnPoints [ 15 ].SetActive ( true ) ;
		
	}


}
