using UnityEngine;

public class Abc : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){//onclick,touch,print
		print("click");
		// Saves level 2 as the chosen level, then reloads scene 0.
		PlayerPrefs.SetInt("Level",2);
		Application.LoadLevel(0);
	}
}
