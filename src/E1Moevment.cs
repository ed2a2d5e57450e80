/*
 * Runs an enemy soldier toward Pos. On touching a Position-tagged collider it squats facing
 * LookPlayer and fires EnemyMissile from PosToFire every FireRate seconds, with a quiet pistol
 * sound. An Invert message halts all of this and disables the soldier's own collider.
 */
using UnityEngine;

public class E1Moevment : MonoBehaviour {

	public GameObject Pos;
	public GameObject EnemyMissile;
	public GameObject PosToFire;
	public Transform TransPos;
	public Transform LookPlayer;
	public float Speed;
	private bool Once;
	private float NextFire;
	public float FireRate = 0.1f;
	private bool StopWhenHit;
	private Collider EndColli;							//Life End Collider
	private AudioClip ShootSound;
	public int ClipIndex;
  
	// Use this for initialization
	void Start () {
		//playing "Run" animation

		animation.Play("Run");                                        
		//get the Collider of this enemy
		EndColli = gameObject.GetComponent <Collider> ();
		// Loaded by name from a Resources folder; Resources.Load gives null if no clip named
		// Pistol1 is there.
		ShootSound = Resources.Load("Pistol1",typeof(AudioClip)) as AudioClip; //look in Resources folder for "Pistol1" sound.
		
	}
	
	// Update is called once per frame
	void Update () {
		if(StopWhenHit == false)
		{
			if(Once == false)
			{
				transform.position = Vector3.MoveTowards(transform.position, Pos.transform.position,Time.deltaTime * Speed);
				transform.LookAt(TransPos);
			}
			if(Once == true)
			{
				if(Time.time > NextFire)
				{
					NextFire = Time.time;
					Instantiate(EnemyMissile, PosToFire.transform.position, PosToFire.transform.rotation);
					NextFire += FireRate;
					// The early return only skips the sound. The missile and NextFire are already
					// handled, so firing continues while a sound is still playing.
					if(audio.isPlaying == true)
					{
						return;
					}
					audio.PlayOneShot(ShootSound,.25f);
					
				}
			}
		}
	}
	void Invert()
	{
		StopWhenHit = true;	
		EndColli.enabled = false;
	}

	void OnCollisionEnter(Collision hit)
	{
		if(hit.gameObject.tag == "Position")
		{
			Once = true;
			transform.LookAt(LookPlayer);

			animation.Play("Fire_squat");
		}
	}
}
