/*
 * Reads the level chosen earlier from the static LevelSellect.LevelClickLocation, shows that
 * number in a label, and activates the matching object among Level1 to Level15. Each check is
 * separate, so a value from 1 to 15 switches on exactly one object. Any other value, such as 0,
 * still sets the label but activates nothing. Nothing here deactivates the other level objects, so
 * their state in the scene decides whether they start hidden.
 */
using UnityEngine;

public class SellectLevel : MonoBehaviour {
	
	
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;
	public GameObject Level11;
	public GameObject Level12;
	public GameObject Level13;
	public GameObject Level14;
	public GameObject Level15;
	int LevelNumber;
	public Material ChangeSkybox;
	public UILabel Level_Number;
	// Use this for initialization
	void Start () {
		
		LevelNumber =  LevelSellect.LevelClickLocation;
		
		// For example, a value of 7 shows "7" here and reaches only the Level7 branch below.
		Level_Number.text = LevelNumber.ToString();
		
		if(LevelNumber == 1)
		{
			
			Level1.SetActive(true);
			
			}
		if(LevelNumber == 2)
		{
			
			Level2.SetActive(true);
			
			}if(LevelNumber == 3)
		{
			
			Level3.SetActive(true);
			
			}if(LevelNumber == 4)
		{
			
			Level4.SetActive(true);
			
			}if(LevelNumber == 5)
		{
			
			Level5.SetActive(true);
			
			}if(LevelNumber == 6)
		{
			
			Level6.SetActive(true);
			
			}
			if(LevelNumber == 7)
		{
			
			Level7.SetActive(true);
			
			}
			if(LevelNumber == 8)
		{
			
			Level8.SetActive(true);
			
			}
			if(LevelNumber == 9)
		{
			
			Level9.SetActive(true);
			
			}
			if(LevelNumber == 10)
		{
			
			Level10.SetActive(true);
			
			}
			if(LevelNumber == 11)
		{
			
			Level11.SetActive(true);
			
			}
			if(LevelNumber == 12)
		{
			
			Level12.SetActive(true);
			
			}
			if(LevelNumber == 13)
		{
			
			Level13.SetActive(true);
			
			}
			if(LevelNumber == 14)
		{
			
			Level14.SetActive(true);
			
			}if(LevelNumber == 15)
		{
			
			Level15.SetActive(true);
			
			}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
