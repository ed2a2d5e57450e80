using UnityEngine;
using System.Collections;

public class R_L_EnimMove : MonoBehaviour {
	
	
	public GameObject Pos;
	public GameObject EnemyMissile;
	public GameObject PosToFire;
	public Transform TransPos;
	public Transform LookPlayer;
	public float Speed;
	bool Once;
	public float FireRate = 0.1f;
	float NextFire;
	bool Stop;
	Collider EndColli;

	// Use this for initialization
	void Start () {
	animation.Play("MRG_Run");
	 EndColli = gameObject.GetComponent<Collider>();
	}
	
	// Update is called once per frame
	void Update () {
		 
		 
	if(Stop == false)
	{
		
		if (Once == false){
		transform.position = Vector3.MoveTowards (transform.position,Pos.transform.position,Time.deltaTime* Speed);
	    transform.LookAt (TransPos);
		}
   
    // The shot interval is FireRate, because NextFire becomes fire time plus FireRate.
    if(Once == true && Time.time > NextFire)
    {
		
		NextFire = Time.time;
		animation.Play("MRG_Fire_standing");
        Instantiate (EnemyMissile,PosToFire.transform.position ,PosToFire.transform.rotation );
		// A new Wait starts on every shot, so the reload plays 2.8 s after each one, even after
		// later shots, unless the enemy has died by then.
		StartCoroutine(Wait(2.8f));
		NextFire = NextFire + FireRate;
		
	}
	}
	}
	void Invert(){
		
		Stop = true;
		EndColli.enabled = false;
	}
	IEnumerator Wait(float TimeToWait)
	{
	 
	yield return new WaitForSeconds(TimeToWait);
	 if(Stop == false) animation.Play("MRG_Reload_standing");
	}
	
	
	 void OnCollisionEnter (Collision hit)
    {
        

        if (hit.gameObject.tag == "R_L_Position")
        {
			
			transform.LookAt (LookPlayer);
			Once = true;
			
        }
        
    	}
}
