using UnityEngine;

public class ChoperDie : MonoBehaviour {

	private int Count;//decraring private variable
	public GameObject ParticalEffect;//use make the partical
	public GameObject ParticalEffect2;//for effects
	public GameObject ParticalEffect3;//for effects
	private ChopperMove StopChopper;//refrince for ChopperMove script
	public AudioClip HitSound;


	void Start () {
		StopChopper = GetComponent<ChopperMove>();//geting the ChopperMove script
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void Chopper_Hit(){
		Count += 1;//increse the count
		print("hits: "+Count);
		AudioSource.PlayClipAtPoint(HitSound, Camera.main.transform.position);
		// Takes 50 hits; later hits keep passing this check and repeat the effects and the
		// destroy.
		if(Count >= 50){
			Instantiate(ParticalEffect, transform.position, transform.rotation);//Partical effect with same postion and rotation
			Instantiate(ParticalEffect2, transform.position, transform.rotation);//Partical effect with same postion and rotation
			Instantiate(ParticalEffect3, transform.position, transform.rotation);//Partical effect with same postion and rotation
			// Stops ChopperMove firing and plays its death animation and sound.
			StopChopper.SendMessage("Invert",SendMessageOptions.DontRequireReceiver);//calling the invert method in chopperMove script
			// Three seconds leaves time for the death animation before removal.
			Destroy(this.gameObject,3);//destroying the chooper after 3 sec
		}
	}
}
