/*
 * Shows the banner ad on click and writes 30% of the screen width and height into this object's
 * GUI text.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour {

	private AdmobVNTIS admobScript;
	// Use this for initialization
	void Start () {
		admobScript = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		admobScript.showBanner();
		guiText.text = (0.3*Screen.width)+" "+(0.3*Screen.height);
	}
}
