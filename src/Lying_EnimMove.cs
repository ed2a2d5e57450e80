using UnityEngine;

public class Lying_EnimMove : MonoBehaviour {
	
	
	public GameObject Pos;
	public GameObject EnemyMissile;
	public GameObject PosToFire;
	public Transform TransPos;
	public Transform LookPlayer;
	public float Speed;
	bool Once;
	bool Stop;
	public float FireRate = 0.1f;
	float NextFire;
	Collider EndColli;

	// Use this for initialization
	void Start () {
	animation .Play ("Run");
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
   
    // NextFire becomes fire time plus FireRate, so shots come every FireRate: 0.1 gives one per
    // 0.1 s.
    if(Once == true && Time.time > NextFire)
    {
		NextFire = Time.time;
        Instantiate (EnemyMissile,PosToFire.transform.position ,PosToFire.transform.rotation );
		NextFire = NextFire + FireRate;
	}
	}
	}
	
	/// <summary>
	/// On death, this freezes movement and firing and turns off the collider so no further
	/// collisions register.
	/// </summary>
	void Invert(){
	Stop = true;
	EndColli.enabled = false;
	
	}
	
	
	
	 void OnCollisionEnter (Collision hit)
    {
        

        if (hit.gameObject.tag == "Lying_Position")
        {
			
			Once = true;
			transform.LookAt (LookPlayer);
			animation.Play("Fire_lying");
        }
        
    	}
}
