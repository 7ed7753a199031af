/*
 * Restores the saved vibration on/off choice into a button pair. When the key is missing, 1 is
 * stored without calling Active, so the buttons keep their scene state on the first run.
 */
using UnityEngine;

public class VibrationControl : MonoBehaviour
{
	public GameObject pauseBtn; 
	public GameObject resumeBtn; 

	private void Awake(){
		if(PlayerPrefs.HasKey("vibrationStatus")){
			if(PlayerPrefs.GetInt("vibrationStatus") == 1){
				Active();
			}else{
				Deactive();
			}
		}else{
			PlayerPrefs.SetInt("vibrationStatus",1);
		}
	}
	
	private void Active(){
		pauseBtn.SetActive(true);
		PlayerPrefs.SetInt("vibrationStatus",1);
		resumeBtn.SetActive(false);
	}
	
	private void Deactive(){
		resumeBtn.SetActive(true);
		PlayerPrefs.SetInt("vibrationStatus",0);
		pauseBtn.SetActive(false);
	}
}
