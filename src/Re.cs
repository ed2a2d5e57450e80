using UnityEngine;

public class Re : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// timeScale carries over scene loads, so the pause freeze is reset here.
	/// </summary>
	void OnClick(){
	
	Application.LoadLevel(2);
	Time.timeScale = 1;
	Disactive.SetActive(false);
	}
	public GameObject Disactive;
}
