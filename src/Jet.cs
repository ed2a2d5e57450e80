/*
 * Flies a jet around a loop of four waypoints, moving toward the current one at Speed units per
 * second and facing its matching look target. Touching a collider named "JetPos_1" to "JetPos_3"
 * advances to the next waypoint, and "JetPos_4" sends the jet back to the first, so the route
 * repeats.
 */
using UnityEngine;

public class Jet : MonoBehaviour {
	
	public GameObject Pos;
	public GameObject Pos1;
	public GameObject Pos2;
	public GameObject Pos3;
	
	public Transform TransPos;
	public Transform TransPos1;
	public Transform TransPos2;
	public Transform TransPos3;
	
	public float Speed;
	private int PosIndex;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// PosIndex is the current target, 0 to 3, advanced by the collision markers.
		switch(PosIndex)
		{
		case 0:
			// MoveTowards never overshoots, so the jet stays on the waypoint until a marker
			// collision changes the target.
			transform.position = Vector3.MoveTowards(transform.position, Pos.transform.position,Time.deltaTime * Speed);
			transform.LookAt(TransPos);
			break;
		case 1:
			transform.position = Vector3.MoveTowards(transform.position, Pos1.transform.position,Time.deltaTime * Speed);
			transform.LookAt(TransPos1);
			break;
		case 2:
			transform.position = Vector3.MoveTowards(transform.position, Pos2.transform.position,Time.deltaTime * Speed);
			transform.LookAt(TransPos2);
			break;
		case 3:
			transform.position = Vector3.MoveTowards(transform.position, Pos3.transform.position,Time.deltaTime * Speed);
			transform.LookAt(TransPos3);
			break;
		}
	}
	
	void OnCollisionEnter(Collision hit)
	{
		if(hit.collider.name == "JetPos_1")
		{
			PosIndex = 1;
		}
		
		if(hit.collider.name == "JetPos_2")
		{
			PosIndex = 2;
		}
		
		if(hit.collider.name == "JetPos_3")
		{
			PosIndex = 3;
		}
		
		if(hit.collider.name == "JetPos_4")
		{
			PosIndex = 0;
		}
	}
}
