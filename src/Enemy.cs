/*
 * Kills its enemy on the first FriendBullet contact. It plays a death animation, sends Invert to
 * E1Moevment, plays DieSound, spawns ParticalEffect and destroys the object after 1.2 s.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	private int Count;
	public GameObject ParticalEffect;
	private E1Moevment Stop;
	public AudioClip DieSound;
	// Use this for initialization
	void Start () {
		Stop = GetComponent<E1Moevment>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	void Hit()
	{
		Count += 1;
		// Count starts at 0, so this holds from the first call on.
		if(Count >= 1)
		{
			animation.Play("Daying_squat");
			Stop.SendMessage("Invert",SendMessageOptions.DontRequireReceiver);
			AudioSource.PlayClipAtPoint(DieSound, Camera.main.transform.position);			
			Instantiate(ParticalEffect, transform.position, Quaternion.identity);
			Destroy(this.gameObject,1.2f);
		}
	}
	void OnCollisionEnter(Collision hit)
	{
		if(hit.gameObject.tag == "FriendBullet")
		{
			print("Goli Lagi Mujhay:" +hit.gameObject.name);
			Hit();
		}
	}
	/// <summary>
	/// Leaving contact with a bullet also counts as a hit.
	/// </summary>
	void OnCollisionExit(Collision hit)
	{
		if(hit.gameObject.tag == "FriendBullet")
		{
			print("Goli Lagi Mujhay:" +hit.gameObject.name);
			Hit();
		}
	}

}
