/*
 * Hides the banner ad through the AdmobVNTIS script on "AdmobVNTISObject" when this object is
 * clicked.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour {

	private AdmobVNTIS admobScript;
	// Use this for initialization
	void Start () {
		admobScript = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		admobScript.hideBanner();
	}
}
