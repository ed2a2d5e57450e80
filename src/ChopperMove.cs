using UnityEngine;

public class ChopperMove : MonoBehaviour {


	public GameObject Pos;// position of where chopper stands and fires
	public GameObject EnemyMissile;//fire weapon
	public GameObject PosToFire;// from where fire comes
	public Transform TransPos;
	public Transform LookPlayer;
	public float Speed; //movement speed
	private bool Once;
	public float FireRate = 0.1f;
	private float NextFire;
	private bool StopChopper;// stoping chopper if true
	public Animation AtStart;//animation on start
	public Animation AtEnd;// animation on end
	public Collider Colli;//enable collider
	public AudioClip DieSound;// on Die the audio is played

	// Use this for initialization
	void Start () {
		AtStart.Play("bladesRotating");//playing anim on start
	}
	
	// Update is called once per frame
	void Update () {
		// After Invert the chopper neither moves nor fires.
		if(StopChopper == false)// if  chopper not stoped do fireing
		{
			if(Once == false)
			{
				//chopper go to the defiend position
				transform.position = Vector3.MoveTowards(transform.position, Pos.transform.position,Time.deltaTime * Speed);
				transform.LookAt(TransPos);//chopper will look at the transpos position
			}
			if(Once == true) //fire with fire rate
			{
				// FireRate 0.1 lets at most one missile go every 0.1 seconds, and at most one per
				// frame.
				if(Time.time > NextFire)
				{
					NextFire = Time.time;
					Instantiate(EnemyMissile, PosToFire.transform.position, PosToFire.transform.rotation);
					NextFire += FireRate;
				}
			}
		}
	}
	/// <summary>
	/// Called by ChoperDie after 50 hits.
	/// </summary>
	void Invert()
	{
		StopChopper = true;
		AtStart.Stop("bladesRotating");//stopping start anim
		AtEnd.Play("ChopperDie");// playing the chopper death anim
		audio.Stop();
		AudioSource.PlayClipAtPoint(DieSound, Camera.main.transform.position);
		// Turned off so more hits do not reach the dying chopper.
		Colli.enabled = false;
	}
	
	void OnCollisionEnter(Collision hit)// when the choper will collide on our player 
	{
		// Reaching its "Chopper_Position" makes it stop and begin firing at the player.
		if(hit.gameObject.tag == "Chopper_Position")
		{
			print("Chopper hits");
			Once = true;//doing the firer
			transform.LookAt(LookPlayer);// fire on player
		}
	}
}
