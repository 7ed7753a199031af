/*
 * Moves the camera holder during play. Over the treadmill's rise time it lowers the holder to
 * minDownPosY and narrows the field of view from startFOV to FOV, and it sways the holder's x with
 * the player's teeter value. It always aims at lookTarget and does nothing while the game is
 * paused.
 */
using UnityEngine;

public class CameraHolder : MonoBehaviour
{
	public float charTeeterTime;
	public Vector3 effectVector;
	public Camera treadmillCam;
	Vector3 velocity = Vector3.zero;
	public float startFOV = 60;
	public float FOV = 55;
	public float minDownPosY=2;
	public float minusFOVPerSec;
	
	public float FOVRest;
	private float minusCamPosY;
	private float cameraMainYPos;
	
	public Transform lookTarget;
	
	// Use this for initialization
	void Start ()
	{		
		float timerTreadmillToUp = TreadmillScript.timerToUpSecondStatic;

		// sets the initial field of view of camera
		if(!treadmillCam){
			treadmillCam = GameObject.FindGameObjectWithTag("MainCamera").camera;
		}
		treadmillCam.fieldOfView = startFOV;
		cameraMainYPos = transform.localPosition.y;
		// calculation needed in later part off the game
		minusCamPosY = (transform.localPosition.y - minDownPosY)/timerTreadmillToUp;
		FOVRest = startFOV;
		minusFOVPerSec = Mathf.Abs(FOV-startFOV)/timerTreadmillToUp;
		
	}
	
	void Update ()
	{
		if(!GameSettings.gameIsPaused){
			
			transform.LookAt(lookTarget);
			
			float teeterTimer = Player.teeterTime;
			
			
			// The check comes before the subtraction, so y can end up to one frame's step below
			// minDownPosY.
			if(cameraMainYPos >= minDownPosY)
				cameraMainYPos -= Time.deltaTime * minusCamPosY;
			
			if(FOVRest >= FOV)
				treadmillCam.fieldOfView = FOVRest -= Time.deltaTime*minusFOVPerSec;
			
			Vector3 tempPos = Vector3.zero ;
			tempPos.y = transform.localPosition.y;
			tempPos.z = transform.localPosition.z;
			
			if(Player.reseTTAnim){
				if (teeterTimer <0 ){
					tempPos.x = 0 ;
				}
				if (teeterTimer >0 ){
					tempPos.x= 0 ;
				}
			}
			else{
				// The target is the current x plus the teeter value, clamped to ±0.5. While
				// reseTTAnim is set the target is 0 instead.
				float curPosX = (transform.localPosition.x + teeterTimer) ;
				tempPos.x = Mathf.Clamp(curPosX,-0.5f , 0.5f);
			}
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition,tempPos, ref velocity ,.4f);	
			// This overwrites the damped y with the scheduled height, so SmoothDamp in effect
			// drives only x.
			transform.localPosition = new Vector3(transform.localPosition.x , cameraMainYPos , transform.localPosition.z);
		}
	}
}
