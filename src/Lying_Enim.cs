/*
 * Kills the enemy on a hit: it plays the death animation, stops the movement script through
 * Invert, plays a sound and an effect, and destroys the object after 4 s.
 */
using UnityEngine;

public class Lying_Enim : MonoBehaviour {
	int Count;	
	public GameObject ParticalEffect;
	
	Lying_EnimMove Stop;
	public AudioClip DieSound;
	// Use this for initialization
	void Start () {
		Stop = GetComponent<Lying_EnimMove>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	 
 void Lying_Hit(){ 
  		Count++;
        // Count is raised first, so the very first hit already passes this check.
        if (Count >= 1)
        {
			
			animation.Play("Daying_on_belt");
			Stop.SendMessage("Invert",SendMessageOptions.DontRequireReceiver);
			AudioSource.PlayClipAtPoint(DieSound, Camera.main.transform.position);
			Instantiate(ParticalEffect,transform.position,Quaternion.identity);
			Destroy(gameObject,4);
        }
    }
}
