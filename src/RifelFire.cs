using UnityEngine;

/// <summary>
/// The player's rifle. FireEvents sends Shoot every frame while the fire button is held, and
/// FireRate sets how often a shot goes out. A shot hits the first collider along the rifle's
/// forward, and an enemy there gets the hit message of its kind.
/// </summary>
public class RifelFire : MonoBehaviour {

	public float FireRate = 0.1f;
	public AudioClip ShootSound;
	float NextFire;
	string[] Tags = new string[] {"NormalEnemy","LyingEnemy","R_L_Enemy","Tank","APC","Chopper","Jeep_Enemy"};
	string[] HitMessages = new string[] {"Hit","Lying_Hit","R_L_Hit","Tank_Hit","APC_Hit","Chopper_Hit","Jeep_Enim_Hit"};

	void Shoot()
	{
		if(Time.time > NextFire)
		{
			NextFire = Time.time;
			AudioSource.PlayClipAtPoint(ShootSound, transform.position);
			NextFire += FireRate;
			RaycastHit hit;
			if(Physics.Raycast(transform.position, transform.forward, out hit))
			{
				int kind = System.Array.IndexOf(Tags, hit.collider.tag);
				if(kind >= 0)
				{
					hit.collider.SendMessage(HitMessages[kind], SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
