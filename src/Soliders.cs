using UnityEngine;
using System.Collections;

/// <summary>
/// While StillAll is false, moves toward Pos until it touches a Friend_Pos collider, then fires on
/// a timer.
/// </summary>
public class Soliders : MonoBehaviour {
	
	public GameObject Pos;
	public GameObject EnemyMissile;
	public GameObject PosToFire;
		public float Speed;
	public Transform TransPos;
	bool Once = false;
	bool StopWhenHit = false;
	bool OneAnim = false;
	public float FireRate = 0.1f;
    private float NextFire;
	
	
	AudioClip ShootSound,DieSound;
	
	void Start () {
		ShootSound = Resources.Load("M 16 Gun Firing Brust Sound", typeof(AudioClip)) as AudioClip;
		DieSound = Resources.Load("Player die", typeof(AudioClip)) as AudioClip;
	}
	
	void Update () {
		if(SolidersActive.StillAll==false){
			if(StopWhenHit==false){
				if(Once==false){
					transform.position = Vector3.MoveTowards(transform.position, Pos.transform.position, 
        		    Time.deltaTime * Speed);
					transform.LookAt(TransPos);
				}
				if(Once==true){
					// Fires once the time passes NextFire. With FireRate 0.1, a shot at t=5.0
					// sets NextFire to 5.1, so the next shot comes after t=5.1.
					if(Time.time > NextFire)
					{
						NextFire = Time.time;
				// The fire animation starts once per freeze cycle; Still clears OneAnim so it
				// plays again after a pause.
				if(OneAnim==false){Trigger();}
					NextFire += FireRate;
						Instantiate(EnemyMissile, PosToFire.transform.position, PosToFire.transform.rotation);
					  // Skips the sound while one is still playing, so the shot goes out but the
					  // sound does not overlap.
					  if (!audio.isPlaying)
					   audio.PlayOneShot(ShootSound, 1);
					}
				}
		}
				// These exact counts trigger death for every soldier running that frame, and any
				// count of 3000 or more kills them all. Die can run on several frames while the
				// count stays at one value; only the first one acts.
				if(DetectEnimBullet.EnimBulletCount==200||
				   DetectEnimBullet.EnimBulletCount==400||
				   DetectEnimBullet.EnimBulletCount==600||
				   DetectEnimBullet.EnimBulletCount==800||
				   DetectEnimBullet.EnimBulletCount==1000||
				   DetectEnimBullet.EnimBulletCount==1200||
				   DetectEnimBullet.EnimBulletCount==1400||
				   DetectEnimBullet.EnimBulletCount==1600||
				   DetectEnimBullet.EnimBulletCount==1800||
				   DetectEnimBullet.EnimBulletCount>=3000){
						Die ();
				}

		}
		else{
			Still();
		}
	}
	
	 IEnumerator Wait(float sec) {
		yield return new WaitForSeconds(sec);
	}
	
	void  Trigger (){ 
		animation.Play("Fire_squat");
		OneAnim=true;
	}
	
	 void Die (){ 
		if(StopWhenHit==true) return;
		StopWhenHit=true;
		// Setting Once stops the march, and StopWhenHit stops firing during the 3-second death
		// animation.
		Once=true;
		 animation.Play("Daying_on_belt");
		 audio.clip = DieSound;
	  	 audio.Play();
		 Destroy(gameObject, 3f);
	 }
	
	void Still (){ 
	 animation.Play("Pointing_standing");
	 audio.Pause();
	  OneAnim=false;
	}
	
	void OnCollisionEnter(Collision hit){
        if(hit.gameObject.tag == "Friend_Pos"){
             Once=true;
        }
    }
}
