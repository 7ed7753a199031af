/*
 * Restores the saved music on/off choice on Awake and keeps the button pair in step: playing shows
 * pause and hides resume, and the reverse when off. A missing key counts as on, and any stored
 * value other than 1 counts as off.
 */
using UnityEngine;
public class SoundControl : MonoBehaviour
{
	public AudioSource mainAudio;
	public GameObject pauseBtn; 
	public GameObject resumeBtn; 

	private void Awake(){
		if(PlayerPrefs.HasKey("mainSoundStatus")){
			if(PlayerPrefs.GetInt("mainSoundStatus") == 1){
				ResumeSound();
			}else{
				PauseSound();
			}
		}else{
			ResumeSound();
		}
	}

	private void ResumeSound(){
		pauseBtn.SetActive(true);
		mainAudio.enabled = true;
		PlayerPrefs.SetInt("mainSoundStatus",1);
		resumeBtn.SetActive(false);
	}
	
	private void PauseSound(){
		resumeBtn.SetActive(true);
		mainAudio.enabled = false;
		PlayerPrefs.SetInt("mainSoundStatus",0);
		pauseBtn.SetActive(false);
	}

}
