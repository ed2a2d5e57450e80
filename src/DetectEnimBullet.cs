using UnityEngine;

public class DetectEnimBullet : MonoBehaviour {

#region game run away till bullet dont hit 100
	/// <summary>
	/// Static, so it is shared by every instance and outlives a scene; Start resets it to zero.
	/// </summary>
	public static float EnimBulletCount =0;
	public GameObject DemageEffect;
	public GameObject LevelFail;//for showing the levelFail game object
	public UISlider HealthBar;
	public GameObject LevelFailed;//is use for level fail
	public AudioClip HitSound;
	public GameObject ShowAdd;

	void Start () {
 
		EnimBulletCount= 0;
	}
	
	void Update () {	
		// Each frame the bar is set to count/3000, 0 to 1 across the full range.
		HealthBar.sliderValue = EnimBulletCount / 3000;
	}

	void OnCollisionEnter(Collision hit)
	{
			
		if (hit.gameObject.tag == "EnimBullet" || hit.gameObject.tag == "Rocket") 
		{
			if(EnimBulletCount<=3000)
			{
				if (hit.gameObject.tag == "EnimBullet") 
				{
					EnimBulletCount+=1;
			} 
				if (hit.gameObject.tag == "Rocket") 
				{
					// A rocket counts as three bullets.
					EnimBulletCount+=3;

				} 


				HealthBar.sliderValue = EnimBulletCount / 3000;	

				print (EnimBulletCount+"");
				//if the bullets hits our player
				Destroy (hit.gameObject);//destroying the bullets that collides on our player

			
			}
			// Also runs once the count is past 3000, so each later hit shows the ads again.
			if(EnimBulletCount>=3000)
			{
				ShowAdd.GetComponent<OurAdController>().ShowAdmobBanner();
				
				
				ShowAdd.GetComponent<OurAdController>().AdmobInterShow();
				LevelFail.SetActive(true);
				// Freezes the game; Home puts timeScale back to 1.
				Time.timeScale = 0;
			}
			
		}
	}
}
#endregion
