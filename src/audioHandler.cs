using UnityEngine;

public class audioHandler : MonoBehaviour
{
	public AudioSource audiofx;


	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Checked every frame, so the effect stops as soon as sound is switched off. A missing key
		// reads as 0 and also disables it.
		if(PlayerPrefs.GetInt("mainSoundStatus") == 0) {
			audiofx.enabled = false;
		} 
	}
}
