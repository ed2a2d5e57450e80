/*
 * Counts hits on the tank and plays the hit sound on every one. From the 30th hit on, it spawns
 * three effects, sends Invert so TankMove stops and plays its death sequence, and destroys the
 * tank 2.5 s later.
 */
using UnityEngine;

public class TankDie : MonoBehaviour {
	int Count;	
	public GameObject ParticalEffect;
	public GameObject ParticalEffect2;
	public GameObject ParticalEffect3;
	
	TankMove StopTank;
	public AudioClip HitSound;
	// Use this for initialization
	void Start () {
		StopTank = GetComponent<TankMove>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	 
 void Tank_Hit(){ 
  		Count++;
        print("hits: " + Count);
        AudioSource.PlayClipAtPoint(HitSound, Camera.main.transform.position);
        // Hits that land after the 30th but before the object is destroyed also reach this branch.
        if (Count >= 30)
        {
			Instantiate(ParticalEffect,transform.position,Quaternion.identity);
			Instantiate(ParticalEffect2,transform.position,Quaternion.identity);
			Instantiate(ParticalEffect3,transform.position,Quaternion.identity);
        	StopTank.SendMessage("Invert",SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject,2.5f);
            
        }
		
	
    }
}
