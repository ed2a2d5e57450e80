/*
 * Moves the tank toward Pos while it faces TransPos until it collides with an object tagged
 * Tank_Position. It then turns to LookPlayer and fires EnemyMissile from PosToFire every FireRate
 * seconds. Invert, sent by TankDie, sets StopTank so Update stops both moving and firing. It also
 * swaps in the death animation and disables EndCollider. Neither Once nor StopTank is reset here,
 * so each phase is one-way.
 */
using UnityEngine;

public class TankMove : MonoBehaviour {
	
	
	public GameObject Pos;
	public GameObject EnemyMissile;
	public GameObject PosToFire;
	public Transform TransPos;
	public Transform LookPlayer;
	public float Speed; 
	bool Once;
	public float FireRate = 0.1f;
	float NextFire;
	bool StopTank;
	public Animation AtStart;
	public Animation AtEnd;
	public Collider EndCollider;
	public AudioClip WalkingSound;
	public AudioClip DieSound;
	// Use this for initialization
	void Start () {
		// This overwrites any DieSound assigned in the inspector with the Resources clip named
		// explode.
		DieSound =  Resources.Load ("explode", typeof(AudioClip)) as AudioClip;
	AtStart.Play ("RotatingAmin");
	}
	
	// Update is called once per frame
	void Update () {
	
	
	if(StopTank == false)
	{
		
		if (Once == false){
		transform.position = Vector3.MoveTowards (transform.position,Pos.transform.position,Time.deltaTime* Speed);
	    transform.LookAt (TransPos);
		}
   
    // The interval is FireRate: with 0.1 that is one missile per 0.1 s, and FireAnim restarts on
    // each shot.
    if(Once == true && Time.time > NextFire)
    {
		NextFire = Time.time;
        Instantiate (EnemyMissile,PosToFire.transform.position ,PosToFire.transform.rotation );
		NextFire = NextFire + FireRate;
		AtStart.Stop ("RotatingAmin");
		AtStart.Play ("FireAnim");
    }
	}
	}
	void Invert(){
	StopTank = true; 
	AtStart.Stop("RotatingAmin");
	AtStart .Stop ("FireAnim");
	AtEnd.Play("TankDie");
	audio.Stop();
	AudioSource.PlayClipAtPoint(DieSound, Camera.main.transform.position);
	EndCollider.enabled = false;
	}
	
	
	 void OnCollisionEnter (Collision hit)
    {
        

        if (hit.gameObject.tag == "Tank_Position")
        {
			print ("Tank hits");
			audio.Stop ();
			Once = true;
			transform.LookAt (LookPlayer);
        	
        }
        
    	}
}
