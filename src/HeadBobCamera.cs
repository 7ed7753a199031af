/*
 * Sways the camera's local rotation around its starting angles, using a sine or cosine wave on
 * each axis while the game runs.
 */
using UnityEngine;

public class HeadBobCamera : MonoBehaviour {
	
	public Vector3 speed;
	public Vector3 power;
	public float mulSpeed = 0.5f;
	
	private Vector3 time;
	private Vector3 firstRot;
	
	void Start () {
		firstRot = transform.localEulerAngles;
	}
	
	void Update () {
		
		if(!GameSettings.gameIsPaused){
			if(mulSpeed <= 1.1f){
				// For example, a ratio of 5/10 gives 0.9. Updates stop once the value exceeds 1.1.
				mulSpeed = TreadmillScript.treadmillSpeedStart / TreadmillScript.treadmillSpeedMax + .4f;
			}
			
			Vector3 r = firstRot;
			time.x += Time.deltaTime * speed.x * 1.124345f * mulSpeed;
			time.y += Time.deltaTime * speed.y * 1.124345f * mulSpeed;
			time.z += Time.deltaTime * speed.z * 1.124345f * mulSpeed;
			
			r.x += Mathf.Sin(time.x) * power.x;
			r.y += Mathf.Cos(time.y) * power.y;
			r.z += Mathf.Sin(time.z) * power.z;
			
			transform.localEulerAngles = r;
		}
	}
}
