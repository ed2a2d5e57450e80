/*
 * Walks a menu soldier back and forth between two points, facing a matching look target on each
 * leg. Hitting "P48Pos_1" turns it toward the second point and "P48Pos_2" sends it back toward the
 * first, and every collider name it hits is printed.
 */
using UnityEngine;

public class MainMenuSoliPistol : MonoBehaviour {
	
	public GameObject Pos;
	public GameObject Pos1;
	
	public Transform TransPos;
	public Transform TransPos1;
	
	public float Speed;
	private int PosIndex;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		switch(PosIndex)
		{
		case 0:
			transform.position = Vector3.MoveTowards(transform.position, Pos.transform.position,Time.deltaTime * Speed);
			transform.LookAt(TransPos);
			break;
		case 1:
			transform.position = Vector3.MoveTowards(transform.position, Pos1.transform.position,Time.deltaTime * Speed);
			transform.LookAt(TransPos1);
			break;
		}
	}
	
	void OnCollisionEnter(Collision hit)
	{
		print(""+hit.collider.name);
		
		if(hit.collider.name == "P48Pos_1")
		{
			PosIndex = 1;
		}
		
		if(hit.collider.name == "P48Pos_2")
		{
			PosIndex = 0;
		}
		
	}
}
