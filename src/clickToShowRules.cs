using UnityEngine;

public class clickToShowRules : MonoBehaviour {

	private AdmobVNTIS admobScript;
	// Use this for initialization
	void Start () {
		admobScript = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		AdmobVNTIS.Rules[] array = new AdmobVNTIS.Rules[2];
		array[0] = AdmobVNTIS.Rules.ALIGN_PARENT_LEFT;
		array[1] = AdmobVNTIS.Rules.CENTER_VERTICAL;
		// Combines left edge with vertical centre; the count matches the array length.
		admobScript.setRules(array, 2);
	}
}
