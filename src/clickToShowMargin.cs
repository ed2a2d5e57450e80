/*
 * Sets the banner ad margins to 0.3 and 0.3 through the AdmobVNTIS script when clicked.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour {

	private AdmobVNTIS admobScript;
	// Use this for initialization
	void Start () {
		admobScript = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		admobScript.setMargins(0.3f,0.3f);
	}
}
