using UnityEngine;

public class FireEvents : MonoBehaviour {
//this script is attached to fire button in ui
	public GameObject Fire;//geting game object which is assoiciated with our firebutton in ui
	private bool ConFire;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(ConFire)
		{
			// Calls Shoot every frame while the button is held, so the rate is set by the
			// receiver.
			Fire.SendMessage("Shoot",SendMessageOptions.DontRequireReceiver);//calling or firering the shoot function in RifelFire script
		}
	}
	
	/// <summary>
	/// NGUI calls this with true on press and false on release.
	/// </summary>
	void OnPress(bool IsEnable)
	{
		if(IsEnable)//if button is pressed 
		{
			ConFire = true;//true to shoot
		}
		else
		{
			ConFire = false;//not true to shoot
		}
	}
}
