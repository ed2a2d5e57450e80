/*
 * Counts hits delivered to APC_Hit and plays HitSound at the main camera for each one; at thirty
 * hits it spawns three effects and sends Invert to the APC_Move fetched in Start.
 */
using UnityEngine;

public class APC_Die : MonoBehaviour {

	int Count;
	public GameObject ParticalEffect;
	public GameObject ParticalEffect2;
	public GameObject ParticalEffect3;
	APC_Move StopApc;
	public AudioClip HitSound;
	// Use this for initialization
	void Start () {
		StopApc = GetComponent<APC_Move>();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void APC_Hit(){
		
		Count++;
		AudioSource.PlayClipAtPoint(HitSound, Camera.main.transform.position);
		// Count is never reset, so every hit after the thirtieth repeats the effects and the
		// Invert message.
		if(Count >=30){
			Instantiate(ParticalEffect, transform.position, Quaternion.identity);
			Instantiate(ParticalEffect2, transform.position, Quaternion.identity);
			Instantiate(ParticalEffect3, transform.position, Quaternion.identity);
			StopApc.SendMessage("Invert", SendMessageOptions.DontRequireReceiver);
			
		}
		
	}
}
