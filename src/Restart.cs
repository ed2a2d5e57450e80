using UnityEngine;

public class Restart : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnClick(){
	
	// timeScale carries over scene loads, so the pause freeze is reset here.
	Application.LoadLevel(2);
	Time.timeScale = 1;
	}
}
