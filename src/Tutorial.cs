/*
 * Shows the tutorial and pauses play through GameSettings until TutorialDown runs. TutorialDown
 * resumes play and stores "tuto_run" as 1, so later runs skip the tutorial.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
	public GameObject tutoObjectMenu;
	public static bool tutoIsRun=false;

	/// <summary>
	/// Seeding 0 here means Start, which runs after Awake, always finds the key, so a first run
	/// shows the tutorial.
	/// </summary>
	private void Awake ()
	{
		if(!PlayerPrefs.HasKey("tuto_run"))
		{
			PlayerPrefs.SetInt("tuto_run",0); 	
			PlayerPrefs.Save();
		}
	}

	private void Start()
	{
		tutoIsRun = false;

		print("tuto_run : " + PlayerPrefs.GetInt("tuto_run"));
		if(PlayerPrefs.GetInt("tuto_run")==0)
		{
			tutoIsRun = true;
			GameSettings.GamePausedTutoStatic();
			tutoObjectMenu.SetActive(true);
		}else{
			tutoIsRun = false;
			GameSettings.GameResumeTutoStatic();
			tutoObjectMenu.SetActive(false);
		}

	}

	private void TutorialDown()
	{
		tutoIsRun = false;

		GameSettings.GameResumeTutoStatic();
		tutoObjectMenu.SetActive(false);
		PlayerPrefs.SetInt("tuto_run",1); 		
		PlayerPrefs.Save();
	}

}
