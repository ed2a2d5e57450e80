using UnityEngine;

public class NextLevel : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// NGUI sends OnClick here; it loads build index 1, like Play.
	/// </summary>
	void OnClick(){
	
	Application.LoadLevel(1);
	}
}
