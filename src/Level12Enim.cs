/*
 * Plays a level as three enemy waves, each a fixed slice of SpawnPoints: 0-15, 16-33 and 34-51, so
 * the array must hold at least 52 GameObjects. Start shows the wave 1 text, sets the label and
 * schedules FirstGroup through the Wait coroutine. Each frame, Update tests whether every entry of
 * a slice has been destroyed. The first time a slice clears, it sets a latch flag, shows a
 * completion text and starts Wait with the next step number. Between the clear and the next
 * activation, the shared static SolidersActive.StillAll is held true, and the final clear leads to
 * the LevelUp panel on NextLevel.
 */
using UnityEngine;
using System.Collections;

public class Level12Enim : MonoBehaviour {

	/// <summary>
	/// Entries start inactive here only if the scene has them so; this class only ever calls
	/// SetActive(true). A slice counts as cleared when each of its entries compares equal to null,
	/// which for Unity objects means destroyed.
	/// </summary>
	public GameObject[] SpawnPoints ;
	
	/// <summary>
	/// FirstToCall guards step 1 inside Wait. The other three are one-shot latches for the
	/// completion branches in Update.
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
		
		// Wait yields before acting, so the 16 wave 1 objects appear 5 seconds after this call,
		// not in this frame.
		StartCoroutine ( Wait ( 5f , 1 ) ) ;
		ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Enemy Wave 1 Coming" , SendMessageOptions.DontRequireReceiver ) ;
		Wave_Number.text = "1";
	}
	
	// Update is called once per frame
	void Update () {
		
		// All 16 entries 0-15 must be destroyed. While even one survives, for example index 15,
		// nothing advances.
		if ( !SecondToCall  && SpawnPoints [ 0 ] == null && SpawnPoints [ 1 ] == null && SpawnPoints [ 2 ] == null && SpawnPoints [ 3 ] == null && SpawnPoints [ 4 ] == null && SpawnPoints [ 5 ] == null	&& SpawnPoints [ 6 ] == null && SpawnPoints [ 7 ] == null && SpawnPoints [ 8 ] == null && SpawnPoints [ 9 ] == null && SpawnPoints [ 10 ] == null && SpawnPoints [ 11 ] == null && SpawnPoints [ 12 ] == null && SpawnPoints [ 13 ] == null && SpawnPoints [ 14 ] == null &&SpawnPoints [ 15 ] == null )
		{
			// With the guard this always sets true. Without the latch, the condition would stay
			// true and a new Wait(7, 2) would start every frame.
			SecondToCall = !SecondToCall ;
			
			
			// StartCoroutine runs Wait only up to its first WaitForSeconds, so setting the flag
			// and sending the text on the next two lines still happen in this frame.
			StartCoroutine ( Wait ( 7 , 2 ) ) ;
			SolidersActive.StillAll = true ; 
			ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Wave 1 Completed" , SendMessageOptions.DontRequireReceiver ) ;
		}
		
		if ( !ThirdToCall  && SpawnPoints [ 16 ] == null && SpawnPoints [ 17 ] == null && SpawnPoints [ 18 ] == null && SpawnPoints [ 19 ] == null && SpawnPoints [ 20 ] == null && SpawnPoints [ 21 ] == null && SpawnPoints [ 22 ] == null && SpawnPoints [ 23 ] == null && SpawnPoints [ 24 ] == null && SpawnPoints [ 25 ] == null && SpawnPoints [ 26 ] == null && SpawnPoints [ 27 ] == null && SpawnPoints [ 28 ] == null && SpawnPoints [ 29 ] == null && SpawnPoints [ 30 ] == null && SpawnPoints [ 31 ] == null && SpawnPoints [ 32 ] == null && SpawnPoints [ 33 ] == null )
		{
			ThirdToCall = !ThirdToCall ;
			
			
			StartCoroutine ( Wait ( 7 , 3 ) ) ;
			SolidersActive.StillAll = true ;
			ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Wave 2 Completed" , SendMessageOptions.DontRequireReceiver ) ;
		}
		
		
		// This slice is the final one. Its latch is set directly to true, and the coroutine step 4
		// ends the level instead of spawning more enemies.
		if ( !ShowLastTxt && SpawnPoints [ 34 ] == null && SpawnPoints [ 35 ] == null && SpawnPoints [ 36 ] == null && SpawnPoints [ 37 ] == null && SpawnPoints [ 38 ] == null && SpawnPoints [ 39 ] == null && SpawnPoints [ 40 ] == null && SpawnPoints [ 41 ] == null && SpawnPoints [ 42 ] == null && SpawnPoints [ 43 ] == null && SpawnPoints [ 44 ] == null && SpawnPoints [ 45 ] == null && SpawnPoints [ 46 ] == null &&SpawnPoints [ 47 ] == null && SpawnPoints [ 48 ] == null && SpawnPoints [ 49 ] == null && SpawnPoints [ 50 ] == null && SpawnPoints [ 51 ] == null )
		{
			ShowLastTxt = true ;
			
			
			StartCoroutine ( Wait ( 7 , 4 ) ) ;
			SolidersActive.StillAll = true ;
			ShowWaveText.SendMessage ( "DrawTextCenterScreen" , "Wave 3 Completed" , SendMessageOptions.DontRequireReceiver ) ;
		}
	}
	
	
	/// <summary>
	/// Steps: 1 spawns wave 1, 2 and 3 announce and then spawn the next wave, and 4
	/// opens the level-complete panel. Sec delays only the start of the step. Steps 2 and 3 wait
	/// another 6 seconds inside.
	/// </summary>
	IEnumerator Wait ( float Sec , int step )
	{
		// Sec comes from the caller: 5 for step 1 and 7 for the others, so steps 2 and 3 spawn 7 +
		// 6 = 13 seconds after the clear.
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
			// StillAll returns to false only right before a new slice is activated. After step 4
			// it stays true.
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
			// GetComponent returns null if NextLevel lacks a LevelUp component, and this call then
			// throws.
			NextLevel.GetComponent <LevelUp> ().LevelUpPanel () ;
			break ;
		}
		
	}
	
	void FirstGroup ()
	{
		FirstToCall = true ;
		// Indexing past the array length throws an IndexOutOfRangeException and stops this method
		// partway, leaving later entries inactive.
		SpawnPoints [ 0 ].SetActive ( true ) ;
		SpawnPoints [ 1 ].SetActive ( true ) ;
		SpawnPoints [ 2 ].SetActive ( true ) ;
		SpawnPoints [ 3 ].SetActive ( true ) ;
		SpawnPoints [ 4 ].SetActive ( true ) ;
		SpawnPoints [ 5 ].SetActive ( true ) ;
		
		SpawnPoints [ 6 ].SetActive ( true ) ;
		SpawnPoints [ 7 ].SetActive ( true ) ;
		SpawnPoints [ 8 ].SetActive ( true ) ;
		SpawnPoints [ 9 ].SetActive ( true ) ;
		SpawnPoints [ 10 ].SetActive ( true ) ;
		SpawnPoints [ 11 ].SetActive ( true ) ;
		
		SpawnPoints [ 12 ].SetActive ( true ) ;
		SpawnPoints [ 13 ].SetActive ( true ) ;
		SpawnPoints [ 14 ].SetActive ( true ) ;
		SpawnPoints [ 15 ].SetActive ( true ) ;
	}
	
	
	void SecondGroup ()
	{
		SpawnPoints [ 16 ].SetActive ( true ) ;
		SpawnPoints [ 17 ].SetActive ( true ) ;
		SpawnPoints [ 18 ].SetActive ( true ) ;
		SpawnPoints [ 19 ].SetActive ( true ) ;
		SpawnPoints [ 20 ].SetActive ( true ) ;
		SpawnPoints [ 21 ].SetActive ( true ) ;
		
		SpawnPoints [ 22 ].SetActive ( true ) ;
		SpawnPoints [ 23 ].SetActive ( true ) ;
		SpawnPoints [ 24 ].SetActive ( true ) ;
		SpawnPoints [ 25 ].SetActive ( true ) ;
		SpawnPoints [ 26 ].SetActive ( true ) ;
		SpawnPoints [ 27 ].SetActive ( true ) ;
		
		SpawnPoints [ 28 ].SetActive ( true ) ;
		SpawnPoints [ 29 ].SetActive ( true ) ;
		SpawnPoints [ 30 ].SetActive ( true ) ;
		SpawnPoints [ 31 ].SetActive ( true ) ;
		SpawnPoints [ 32 ].SetActive ( true ) ;
		SpawnPoints [ 33 ].SetActive ( true ) ;
	}
	
	void ThirdGroup ()
	{
		SpawnPoints [ 34 ].SetActive ( true ) ;
		SpawnPoints [ 35 ].SetActive ( true ) ;
		SpawnPoints [ 36 ].SetActive ( true ) ;
		SpawnPoints [ 37 ].SetActive ( true ) ;
		SpawnPoints [ 38 ].SetActive ( true ) ;
		SpawnPoints [ 39 ].SetActive ( true ) ;
		
		SpawnPoints [ 40 ].SetActive ( true ) ;
		SpawnPoints [ 41 ].SetActive ( true ) ;
		SpawnPoints [ 42 ].SetActive ( true ) ;
		SpawnPoints [ 43 ].SetActive ( true ) ;
		SpawnPoints [ 44 ].SetActive ( true ) ;
		SpawnPoints [ 45 ].SetActive ( true ) ;
		
		SpawnPoints [ 46 ].SetActive ( true ) ;
		SpawnPoints [ 47 ].SetActive ( true ) ;
		SpawnPoints [ 48 ].SetActive ( true ) ;
		SpawnPoints [ 49 ].SetActive ( true ) ;
		SpawnPoints [ 50 ].SetActive ( true ) ;
		SpawnPoints [ 51 ].SetActive ( true ) ;
	}
	
	
}
