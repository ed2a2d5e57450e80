/*
 * Kills a jeep soldier on its first Jeep_Enim_Hit message. It plays a death animation, sends
 * Invert to its JeepEnimMove, plays DieSound, spawns a particle effect and destroys the object
 * after 1.2 s.
 */
using UnityEngine;

public class JeepEnimDie : MonoBehaviour {
	
	private int Count;
	public GameObject ParticalEffect;
	private JeepEnimMove Stop;
	public AudioClip DieSound;
	// Use this for initialization
	void Start () {
		Stop = GetComponent<JeepEnimMove>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	void Jeep_Enim_Hit()
	{
		Count += 1;
		
		// True from the first call, since Count starts at 0.
		if(Count >= 1)
		{
			animation.Play("Daying_squat");
			Stop.SendMessage("Invert",SendMessageOptions.DontRequireReceiver);
			AudioSource.PlayClipAtPoint(DieSound, Camera.main.transform.position);			
			Instantiate(ParticalEffect, transform.position, Quaternion.identity);
			Destroy(this.gameObject,1.2f);
		}
	}
}
