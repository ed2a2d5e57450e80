using UnityEngine;

public class Loading : MonoBehaviour {

	public UISlider Slider;
	public AsyncOperation Asy;
	
	// Use this for initialization
	void Start () {
		Asy = Application.LoadLevelAsync(3);
	}
	// Update is called once per frame
	void Update () {
		
		// Mirrors load progress, 0 to 1, on the NGUI slider.
		Slider.sliderValue = Asy.progress;
		
		if(Asy.progress == 1)
		{
			Application.LoadLevel(3);
		}
	}
}
