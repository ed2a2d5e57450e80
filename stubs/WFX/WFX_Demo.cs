// Stand-in for the effects pack's demo controller (WFX_Demo): only spawnParticle, which
// WFX_Demo_Wall calls. Not the pack's own class.
using UnityEngine;

public class WFX_Demo : MonoBehaviour
{
	public GameObject[] particles;
	public int current;

	/// <summary>A copy of the current particle prefab.</summary>
	public GameObject spawnParticle ()
	{
		return (GameObject)Instantiate(particles[current]);
	}
}
