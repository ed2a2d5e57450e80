/*
 * Wires the four menu buttons to one click handler, which tells them apart by GameObject name.
 * Start shows whichever sound button matches the shared SoundOnBtn.OnOff flag. Clicking either
 * sound button swaps which of the two is visible.
 */
using UnityEngine;

public class MainMenuGUI : MonoBehaviour {
		
		public GameObject PlayBtn;
		public GameObject MoreGames;
		public GameObject SoundOff;
		public GameObject SoundOn;
		
	// Use this for initialization
	void Start () {
		
		UIEventListener.Get(PlayBtn).onClick +=MyOnClick;
		UIEventListener.Get(MoreGames).onClick +=MyOnClick;
		UIEventListener.Get(SoundOff).onClick +=MyOnClick;
		UIEventListener.Get(SoundOn).onClick +=MyOnClick;
		
		if(SoundOnBtn.OnOff == true){
		
		SoundOn.SetActive(false);
		SoundOff.SetActive(true);
		
		}
		else
		{
			
			SoundOn.SetActive(true);
		SoundOff.SetActive(false);
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void MyOnClick(GameObject btn) {

  		// Buttons are matched by name, so any other object sharing a button's name would take that
  		// branch too.
  		if (btn.gameObject.name == PlayBtn .name) {
			// Loads scene index 1 from the build settings.
			Application .LoadLevel (1);
			
			}
			
		
		if (btn.gameObject.name == MoreGames .name) {
			Application .OpenURL 	("https://play.google.com/store/search?q=examplestudio");
			
			}
			
			if (btn.gameObject.name == SoundOn .name) {
				
			SoundOn.SetActive(false);
		SoundOff.SetActive(true);
			
			}
			
			if (btn.gameObject.name == SoundOff .name) {
				
			SoundOn.SetActive(true);
		SoundOff.SetActive(false);
			
			}
		}
}
