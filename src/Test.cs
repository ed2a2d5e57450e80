/*
 * On click, restores game time, plays the left and right opening animations, hides the AdMob
 * banner, and deactivates Disactive 1.1 s later. Time is restored first because the scaled
 * WaitForSeconds cannot finish at a time scale of 0.
 */
using UnityEngine;
using System.Collections;

public class Test : MonoBehaviour {
	public Animation OpeningLeft;
	public Animation OpeningRight;
	public GameObject Disactive;
	public GameObject HideBanner;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnClick(){
		
		Time.timeScale = 1;
		
		print ("Click");
	OpeningLeft .Play("OpeningLeft");
	OpeningRight .Play("OpeningRight");
		
		HideBanner.GetComponent<OurAdController> ().HideAdmobBanner ();
		StartCoroutine(Wait(1.1f));
	}
	IEnumerator Wait(float sec)
	{
	
	yield return new WaitForSeconds(sec);
	Disactive.SetActive (false); 	
	}
}
