/*
 * On click, sets the banner margins to 0.1 and 0, then applies a single rule that aligns the
 * banner to the bottom of its parent.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {
	
	private AdmobVNTIS admobScript;
	// Use this for initialization
	void Start () {
		admobScript = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		admobScript.setMargins(0.1f,0f);

		AdmobVNTIS.Rules[] rules = new AdmobVNTIS.Rules[1];
		rules[0] = AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM;
		admobScript.setRules(rules, 1);
	}
}
