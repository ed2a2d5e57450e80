/*
 * Wires the replay and home buttons to one click handler that tells them apart by object name.
 * Replay reloads scene 2 and home loads scene 0, and each resets the bullet counter and unpauses
 * time.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour
{
	public GameObject Replay;
	public GameObject HomeBtn;
	// Use this for initialization
	void Start ()
	{
		UIEventListener.Get(Replay).onClick += MyClicks;
		UIEventListener.Get(HomeBtn).onClick += MyClicks;
	}
	
	// Update is called once per frame
	void Update () {
	}
		
	void MyClicks (GameObject btn)
	{
		if(btn.gameObject.name == Replay.name)
		{
			Application.LoadLevel(2);
			DetectEnimBullet.EnimBulletCount = 0;
			Time.timeScale = 1;
		}
		
		if(btn.gameObject.name == HomeBtn.name)
		{
			Application.LoadLevel(0);
			DetectEnimBullet.EnimBulletCount = 100;
			Time.timeScale = 1;
			
		}
	}
}
