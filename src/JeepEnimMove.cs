/*
 * Keeps a soldier idle until its parent APC_Move reports arrival, then runs it to Pos. On touching
 * a Jeep_Position collider it squats facing LookPlayer and fires EnemyMissile every FireRate
 * seconds until an Invert message stops it.
 */
using UnityEngine;

public class JeepEnimMove : MonoBehaviour {

	public GameObject Pos;
	public GameObject EnemyMissile;
	public GameObject PosToFire;
	public Transform TransPos;
	public Transform LookPlayer;
	public float Speed;
	private bool Once;
	public float FireRate = 0.1f;
	private float NextFire;
	private bool StopWhenHit;
	private bool StartTankEnim;
	private APC_Move MoveEnim;
	
	void Start () {
		// The object must have a parent holding APC_Move, because Update reads that flag every
		// frame.
		MoveEnim = gameObject.transform.parent.gameObject.GetComponent<APC_Move>();		
	}
	
	// Update is called once per frame
	void Update () {
		if(MoveEnim.CollidesDestination == true && StopWhenHit == false)
		{
			if(Once == false)
			{
				animation.Play("Run");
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
				}
			}
		}
	}
	void Invert()
	{
		// Only halts the Update logic; JeepEnimDie handles the death effects and removal.
		StopWhenHit = true;
	}
	void StartMovement()
	{
		StartTankEnim = true;
	}
	
	void OnCollisionEnter(Collision hit)
	{
		if(hit.gameObject.tag == "Jeep_Position")
		{
			Once = true;
			transform.LookAt(LookPlayer);
			animation.Play("Fire_squat");
		}
	}
	
}
