/*
 * Drives a friendly soldier that walks to the "Friend_Position1" marker and then squats and fires
 * missiles at FireRate. When the shared enemy bullet counter equals 2990 it plays a death
 * animation, destroys itself after three seconds and spawns one replacement from the "Friend"
 * resource at "SoliderSpawn".
 */
using UnityEngine;
using System.Collections;

public class Friend : MonoBehaviour {
	
	public GameObject Pos;
	public GameObject EnemyMissile;
	public GameObject PosToFire;
	public GameObject NewSoliPos;
	
	public Transform TransPos;
	public Transform NewSolider;
	
	public float Speed;
	private bool Once;
	
	private bool StopWhenHit ;
	private bool OneSpawn;
	
	private string[] Tags = new string[] {"NormalEnemy","LyingEnemy","R_L_Enemy","Tank","APC","Chopper"};
	
	public float FireRate = 0.1f;
	private float NextFire;
	public RaycastHit hit;
	
	public AudioClip ShootSound;
	public AudioClip DieSound;
	public Friend friendScript;

	// Use this for initialization
	void Start () {
		
		Pos = GameObject.Find("Friend_Position1"); 
		NewSoliPos = GameObject.Find("SoliderSpawn"); 
		
		NewSolider = Resources.Load("Friend", typeof(Transform)) as Transform;
		
		print(""+ Pos.name);
		OneSpawn = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// StopWhenHit freezes all movement and firing once the death sequence has started.
		if(!StopWhenHit)
		{
			// Once is set by touching a "Friend_Pos" collider, so the soldier walks until then and
			// shoots afterwards.
			if(!Once)
			{
				transform.position = Vector3.MoveTowards(transform.position, Pos.transform.position,Time.deltaTime * Speed);
				
				transform.LookAt(TransPos);
			}
			
			
			
			// NextFire ends at now plus FireRate, so with 0.1 shots come about every 0.1 s.
			if(Once && Time.time > NextFire )
			{
				NextFire = Time.time;
				AudioSource.PlayClipAtPoint(ShootSound, Camera.main.transform.position);
				NextFire = NextFire + FireRate;
				
				Instantiate(EnemyMissile, PosToFire.transform.position, PosToFire.transform.rotation);
			}
			
			if(DetectEnimBullet.EnimBulletCount == 2990 && !StopWhenHit)
			{
				NewToCall();
			}
			
		}
	}
	
	void NewToCall()
	{
		if(!StopWhenHit)
		{
			// Set first so that later frames and repeat calls skip this whole block.
			StopWhenHit = true;
			animation.Play("MG_Die_on_belt");
			AudioSource.PlayClipAtPoint(DieSound, Camera.main.transform.position);
			// The object stays for three seconds while the death animation plays.
			Destroy(gameObject,  3f);
			
			if(!OneSpawn){
				OneSpawn = true;
				Instantiate(Resources.Load("Friend"), NewSoliPos.transform.position, Quaternion.identity );
			}	
		}
	}
	
	void OnCollisionEnter (Collision hit)
	{
		if(hit.gameObject.tag == "Friend_Pos")
		{
			Once = true;
			animation.Play("MG_TwoHands_shooting_squat");
		}
		
		if(hit.gameObject.tag == "Bullet")
		{
			print("hits meeeeee");
		}
	}
	
	IEnumerator Wait(float sec)
	{
		yield return new WaitForSeconds(sec);
	}
}
