/*
 * Kills this enemy on its first hit: it logs the hit count, plays the knockback death animation,
 * spawns an effect, plays the death sound, stops R_L_EnimMove through Invert, and destroys the
 * object 0.6 s later.
 */
using UnityEngine;

public class R_L_Enemy : MonoBehaviour {
	
	int Count;	
	public GameObject ParticalEffect;
	
	R_L_EnimMove Stop;
	public AudioClip DieSound;
	// Use this for initialization
	void Start () {
		Stop = GetComponent<R_L_EnimMove>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	 
 void R_L_Hit(){ 
  		Count++;
        print("hits: " + Count);
        
        if (Count >= 1)
        {
			
			animation.Play("MRG_Die_knocked_backward");
			Instantiate(ParticalEffect,transform.position,Quaternion.identity);
			AudioSource.PlayClipAtPoint(DieSound, Camera.main.transform.position);
        	Stop.SendMessage("Invert",SendMessageOptions.DontRequireReceiver);
        	                Destroy(gameObject,.6f);
            
        }
		
	
    }
}
