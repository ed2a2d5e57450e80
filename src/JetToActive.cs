/*
 * Turns on jets at start depending on which level object is active. Levels 2 and 14 enable the
 * first jet, level 9 enables only the second, and levels 4, 6, 8, 12 and 15 enable both. Jets that
 * are not listed keep their current state.
 */
using UnityEngine;

public class JetToActive : MonoBehaviour {
	
	public GameObject[] Jets; 
	public GameObject Level2;
	public GameObject Level4;
	public GameObject Level6;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level12;
	public GameObject Level14;
	public GameObject Level15;
	// Use this for initialization
	void Start () {
		
		if(Level2.activeSelf)
		{
			print("level2");
			Jets[0].SetActive(true);
		}
		
		if(Level4.activeSelf)
		{
			Jets[0].SetActive(true);
			Jets[1].SetActive(true);
		}
		
		if(Level6.activeSelf)
		{
			Jets[0].SetActive(true);
			Jets[1].SetActive(true);
		}
		
		if(Level8.activeSelf)
		{
			Jets[0].SetActive(true);
			Jets[1].SetActive(true);
		}
		
		if(Level9.activeSelf)
		{
			Jets[1].SetActive(true);
		}
		
		if(Level12.activeSelf)
		{
			Jets[0].SetActive(true);
			Jets[1].SetActive(true);
		}
		
		if(Level14.activeSelf)
		{
			Jets[0].SetActive(true);
		}
		
		if(Level15.activeSelf)
		{
			Jets[0].SetActive(true);
			Jets[1].SetActive(true);
		}
	}
}
