using UnityEngine;

public class PlayAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Unity calls OnEnable on every activation, not only the first.
	/// </summary>
	void OnEnable () {
	
	
	
	}
}
