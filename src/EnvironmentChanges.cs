/*
 * Picks the skybox, background and lighting once at start from the level chosen in the level
 * select. Levels 3 to 5 get the desert skybox, levels 4 and 5 also swap the desert background, and
 * level 8 and above switch to the snow level, light and skybox.
 */
using UnityEngine;

public class EnvironmentChanges : MonoBehaviour {
	
	private int LevelNumber;
	public Material ChangeDesertSkybox;
	public Material SnowLevelSkyBox;
	public GameObject SnowLevel;
	public GameObject DesertLevel;
	public GameObject DesertBGChange;
	public GameObject NewDesertBG;
	public GameObject DirLight;
	public GameObject DirLight_Snow;
	// Use this for initialization
	void Start () {
		LevelNumber = LevelSellect.LevelClickLocation;
		
		if(LevelNumber >=3 && LevelNumber<=5)
		{
			RenderSettings.skybox = ChangeDesertSkybox;
		}
		
		if(LevelNumber >=4 && LevelNumber<=5)
		{
			DesertBGChange.SetActive(false);
			NewDesertBG.SetActive(true);
		}
		
		if(LevelNumber >= 8)
		{
			SnowLevel.SetActive(true);
			DesertLevel.SetActive(false);
			DirLight.SetActive(false);
			DirLight_Snow.SetActive(true);
			RenderSettings.skybox = SnowLevelSkyBox;
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
