/*
 * Pins the camera to one of two inspector-set poses, front or back, chosen by direction. Update
 * reapplies the pose every frame, so changing direction at runtime switches views at once, and any
 * other movement of this transform is overwritten.
 */
using UnityEngine;

public class cameraScript : MonoBehaviour {

	public enum Direction
	{
		front = 0, 
		back = 1
	}
	
	public Direction direction;
	
	public Vector3 frontPos;
	public Quaternion frontRot;
	
	public Vector3 backPos;
	public Quaternion backRot;
	
	// Use this for initialization
	void Start () 
	{
		if(this.direction == Direction.front) 
		{
			this.transform.position = this.frontPos; 
			this.transform.rotation = this.frontRot;
		}
		
		if(this.direction == Direction.back)
		{
			this.transform.position = this.backPos; 
			this.transform.rotation = this.backRot;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(this.direction == Direction.front) 
		{ 
			this.transform.position = this.frontPos; 
			this.transform.rotation = this.frontRot;
		}
		
		if(this.direction == Direction.back)
		{ 
			this.transform.position = this.backPos; 
			this.transform.rotation = this.backRot;
		}
	}
}
