/*
 * On click, applies two layout rules to the banner, aligning it to the left of its parent and
 * centering it vertically, and passes the rule count alongside the array.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour {

	private AdmobVNTIS admobScript;
	// Use this for initialization
	void Start () {
		admobScript = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown() {
		AdmobVNTIS.Rules[] rules = new AdmobVNTIS.Rules[2];
		rules[0] = AdmobVNTIS.Rules.ALIGN_PARENT_LEFT;
		rules[1] = AdmobVNTIS.Rules.CENTER_VERTICAL;
		admobScript.setRules(rules, 2);
	}
}
