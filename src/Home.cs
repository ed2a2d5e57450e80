using UnityEngine;

public class Home : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		Application.LoadLevel(0);
		// Pause from a fail panel must be undone, or the next scene starts with the game frozen.
		Time.timeScale = 1;
	}
}
