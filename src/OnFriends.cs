/*
 * Ten seconds after the scene starts, this activates one block of five FriendOn objects, chosen by
 * the level number in LevelSellect.LevelClickLocation. Levels 4, 6, 8, 12, 15 and 11 map to groups
 * 1 through 6. Any other level starts no coroutine and activates nothing.
 */
using UnityEngine;
using System.Collections;

public class OnFriends : MonoBehaviour {

	int LevelNumber;
	public GameObject[]FriendOn;
	// Use this for initialization
	void Start () {
		// The static value is read once here, so later changes to it have no effect on this scene.
		LevelNumber=LevelSellect.LevelClickLocation ;
		if(LevelNumber ==4){
			StartCoroutine(Wait(10f,1));
		}
		if(LevelNumber ==6){
			StartCoroutine(Wait(10f,2));
		}
		if(LevelNumber ==8){
			StartCoroutine(Wait(10f,3));
		}
		if(LevelNumber ==12){
			StartCoroutine(Wait(10f,4));
		}
		if(LevelNumber ==15){
			StartCoroutine(Wait(10f,5));
		}
		if(LevelNumber ==11){
			StartCoroutine(Wait(10f,6));
		}
	}
	IEnumerator Wait(float sec,int group){
		yield return new WaitForSeconds(sec);
		// Group g enables indices 5(g-1) through 5(g-1)+4, so group 3 covers 10 to 14. Group 6
		// reaches index 29, so the array needs 30 entries for level 11.
		switch(group){
		case 1:
			FriendOn[0].SetActive(true);
			FriendOn[1].SetActive(true);
			FriendOn[2].SetActive(true);
			FriendOn[3].SetActive(true);
			FriendOn[4].SetActive(true);
			break;
		
		case 2:
			FriendOn[5].SetActive(true);
			FriendOn[6].SetActive(true);
			FriendOn[7].SetActive(true);
			FriendOn[8].SetActive(true);
			FriendOn[9].SetActive(true);
			break;
		case 3:
			FriendOn[10].SetActive(true);
			FriendOn[11].SetActive(true);
			FriendOn[12].SetActive(true);
			FriendOn[13].SetActive(true);
			FriendOn[14].SetActive(true);
			break;
		case 4:
			FriendOn[15].SetActive(true);
			FriendOn[16].SetActive(true);
			FriendOn[17].SetActive(true);
			FriendOn[18].SetActive(true);
			FriendOn[19].SetActive(true);
			break;
		case 5:
			FriendOn[20].SetActive(true);
			FriendOn[21].SetActive(true);
			FriendOn[22].SetActive(true);
			FriendOn[23].SetActive(true);
			FriendOn[24].SetActive(true);
			break;
		case 6:
			FriendOn[25].SetActive(true);
			FriendOn[26].SetActive(true);
			FriendOn[27].SetActive(true);
			FriendOn[28].SetActive(true);
			FriendOn[29].SetActive(true);
			break;
		
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
