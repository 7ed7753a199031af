using UnityEngine;

/// <summary>
/// Keeps the UI camera at the main camera's position every frame. mainCamera must be assigned.
/// </summary>
public class UICameraPosSetToMainCamera : MonoBehaviour {

    public Camera mainCamera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = this.mainCamera.transform.position;
	}
}
