using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class socialsBtn : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
