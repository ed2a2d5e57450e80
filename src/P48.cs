/*
 * Moves the object around a loop of four waypoints at Speed units per second and faces a matching
 * look target on each leg. Update steers toward the waypoint chosen by PosIndex. OnCollisionEnter
 * advances PosIndex by collider name, and P48Pos_4 wraps it back to 0.
 */
using UnityEngine;

public class P48 : MonoBehaviour {

	public GameObject Pos;
	public GameObject Pos1;
	public GameObject Pos2;
	public GameObject Pos3;
	
	public Transform TransPos;
	public Transform TransPos1;
	public Transform TransPos2;
	public Transform TransPos3;
	public float Speed;
	int PosIndex;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// PosIndex selects the current target waypoint and starts at 0, heading to Pos.
		switch(PosIndex){
		case 0:
			// MoveTowards limits each step to Time.deltaTime*Speed and never overshoots, so the
			// object rests on the waypoint until a collision changes PosIndex.
			transform.position = Vector3.MoveTowards(transform.position ,Pos.transform.position,Time.deltaTime*Speed);
			transform.LookAt(TransPos);
			break;
		case 1:
			transform.position = Vector3.MoveTowards(transform.position ,Pos1.transform.position,Time.deltaTime*Speed);
			transform.LookAt(TransPos1);
			break;
		case 2:
			transform.position = Vector3.MoveTowards(transform.position ,Pos2.transform.position,Time.deltaTime*Speed);
			transform.LookAt(TransPos2);
			break;
		case 3:
			transform.position = Vector3.MoveTowards(transform.position ,Pos3.transform.position,Time.deltaTime*Speed);
			transform.LookAt(TransPos3);
			break;
		}
		
	}
	void OnCollisionEnter(Collision hit){
		
		print(""+hit.collider.name);
		// The collider's name decides the next index, not which Pos field was being approached.
		// Hits on colliders with other names leave PosIndex unchanged.
		if(hit.collider.name =="P48Pos_1"){
			PosIndex =1;
		}
		
		if(hit.collider.name =="P48Pos_2"){
			PosIndex =2;
			
		}
		if(hit.collider.name =="P48Pos_3"){
			PosIndex =3;
		}
		if(hit.collider.name =="P48Pos_4"){
			PosIndex =0;
		}
	}
	
		

	
	
}
