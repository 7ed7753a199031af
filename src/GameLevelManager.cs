using UnityEngine;
public class GameLevelManager : MonoBehaviour
{
	public int defaultLevel = 0;
	
	/*
	 * selected level 
	 * 
	 * */
	public int levelSelected;
	
	
	public int[] levelNumbers;					// array level
	
	
	/*
	 * 
	 * rooms and treadmills are one to one reletion
	 * */	
	public GameObject[] rooms;					// array rooms
	public GameObject[] treadmills;				// array treadmills

	public GameObject[] characters;				// array characters
	
	public static bool selectCharMenu = false;
	
	public static bool selectLevelMenuFromPlay = false;

	void Awake()
	{			
		// Needs an object named __mainManager with a GamePlayerManager in the loading scene.
		characters =(GameObject.Find("__mainManager").GetComponent<GamePlayerManager>()).characters;
		
		// Survives scene loads. A second copy, created when scene 0 reloads, destroys itself so
		// only the first remains.
		DontDestroyOnLoad(gameObject);
		if(FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}		

		// set default level if no levelManager exists
		if(!PlayerPrefs.HasKey("levelId"))
		{
			PlayerPrefs.SetInt("levelId",defaultLevel); 	
			PlayerPrefs.Save();
		}

	}

}
