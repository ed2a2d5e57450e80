/*
 * On click, shows the pause panel; 1.1 s later it freezes game time and shows ads through the
 * OurAdController on ShowAdd.
 */
using UnityEngine;
using System.Collections;

public class PauseMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
	
		ShowPanel.SetActive (true);
		StartCoroutine(Wait(1.1f));
		}
	public GameObject ShowPanel;
	public GameObject ShowAdd;
	
	IEnumerator Wait(float sec)
	{
	
	yield return new WaitForSeconds(sec);
	// This runs after the wait because WaitForSeconds counts scaled time and would not finish once
	// the time scale is 0.
	Time.timeScale = 0; 	
	
	ShowAdd.GetComponent<OurAdController> ().ShowAdmobBanner ();
		ShowAdd.GetComponent<OurAdController> ().ShowHeyZap ();
	}
	}
