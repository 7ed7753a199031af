/*
 * Eases the main camera between three poses: character select, level select and the home position
 * it had at Start. The static flags choose the target, with selectCameraPos taking priority over
 * selectLevelPos, and when neither is set the camera returns home. Each Update moves a fraction of
 * the remaining distance and turns toward the matching look target.
 */
using UnityEngine;

public class mainCamera : MonoBehaviour {

    private Vector3 firstCamPos;

	public Transform cameraLookSpawn;
	public Transform cameraselectCharLookSpawn;

	public Transform selectCharCameraPos;
	
	public static bool selectCameraPos = false;
	
	public static bool selectLevelPos = false;
	public Transform cameraLevelLookSpawn;
	public Transform selectLevelCameraPos;

	public float timeToChangTargetLook = 1.3f;
	public float timeToChangPos = 1.3f;
	// Use this for initialization
	void Start () 
	{
		firstCamPos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{

        if (selectCameraPos)
        {
            if (selectCharCameraPos)
            {
                // Lerping by timeToChangPos·deltaTime gives easing. At 1.3 and 60 fps, about 2.2%
                // of the remaining gap is covered per frame, so the camera slows as it nears the
                // target and only approaches it.
                this.transform.position = Vector3.Lerp(this.transform.position, this.selectCharCameraPos.position, (timeToChangPos * Time.deltaTime));
            }

            if (cameraselectCharLookSpawn)
            {
                Quaternion newLookSelectChar = Quaternion.LookRotation(cameraselectCharLookSpawn.position - this.transform.position);
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, newLookSelectChar, Time.deltaTime * timeToChangTargetLook);
            }
        }
        else if (selectLevelPos)
        {
            if (selectLevelCameraPos)
            {
                this.transform.position = Vector3.Lerp(this.transform.position, this.selectLevelCameraPos.position, (timeToChangPos * Time.deltaTime));
            }


            if (cameraLevelLookSpawn)
            {
                Quaternion newLook = Quaternion.LookRotation(cameraLevelLookSpawn.position - this.transform.position);
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, newLook, Time.deltaTime * timeToChangTargetLook);
            }
        }
        else
        {
            // The home position needs no null check because firstCamPos is a value captured in
            // Start.
            this.transform.position = Vector3.Lerp(this.transform.position, this.firstCamPos, (timeToChangPos * Time.deltaTime));

            if (cameraLookSpawn)
            {
                Quaternion newLook = Quaternion.LookRotation(cameraLookSpawn.position - this.transform.position);
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, newLook, Time.deltaTime * timeToChangTargetLook);
            }
        }


	
	}
}
