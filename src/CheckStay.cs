using UnityEngine;

public class CheckStay : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Only logs contact with "Friend" objects; no state changes here.
	/// </summary>
	void OnCollisionExit (Collision hit)
	{
		if (hit.gameObject.tag == "Friend")
		{
			print("Exit");
		}
	}
	
	void OnCollisionEnter (Collision hit)
	{
		if (hit.gameObject.tag == "Friend")
		{
			print("hits maaaa");
		}
	}
}
