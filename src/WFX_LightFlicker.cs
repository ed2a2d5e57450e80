/*
 * Toggles the light on and off, waiting at least one frame and until time seconds of frame time
 * have passed between toggles.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (Light))]
public class WFX_LightFlicker : MonoBehaviour {

	public float time = 0.05f;
	private float timer;

	void Start () {

		timer = time;
		StartCoroutine("Flicker");

	}
	
	IEnumerator Flicker()
	{
		while(true)
		{
			light.enabled = !light.enabled;
			do
			{
				timer -= Time.deltaTime;
				yield return null;
			}while(timer > 0);
			timer = time;
		
		}
		
	}

}
