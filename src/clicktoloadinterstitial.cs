/*
 * Shows the interstitial ad through the script on "AdmobVNTISInterstitialObject" when this object
 * is clicked. The script is looked up once at start.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {

	private AdmobVNTIS_Interstitial admobScript;

	// Use this for initialization
	void Start () {
		admobScript = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
	}
	
	void OnMouseDown() {
		admobScript.showInterstitial();
	}
}
