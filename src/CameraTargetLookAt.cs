/*
 * Keeps this look-at target's local x on the camera holder's local x, clamped to ±0.3. When no
 * holder is assigned it finds one by the "CameraHolder" tag.
 */
using UnityEngine;

public class CameraTargetLookAt : MonoBehaviour
{
	public Transform treadmillCamHolder;

	void Start()
	{
		if(!treadmillCamHolder){
			treadmillCamHolder = GameObject.FindGameObjectWithTag("CameraHolder").transform;
		}
	}

	void Update()
	{
		if(treadmillCamHolder){
			transform.localPosition = new Vector3(Mathf.Clamp(treadmillCamHolder.localPosition.x,-0.3f,0.3f) ,transform.localPosition.y,transform.localPosition.z);
		}


	}

}
