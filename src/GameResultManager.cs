/*
 * Drives the end-of-level result menu from static run data that other scripts fill in during play.
 * Awake loads the stored record score and the sound setting. Start resets the per-level flags,
 * reads levelId, and saves the run's teeter-free time and any new record. Update then decides
 * every frame which menu the Animator shows and whether the next button can be used.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameResultManager : MonoBehaviour {
	public Animator MenuAnimController;
	public static Animator MenuAnimControllerStatic;
	public GameObject nextBtn;

	public static int levelID;
	public static int levelIDHolder = 0;
	public static float meterRunAmount;
	public static int scoreAmount;
	public static string CharName;
	public static int teeterCounter = 0;
	public static float PlayedTime;
	public static float PlayedWithOutTeeterTime = 0;
	public static List<float> PlayedWithOutTeeterTimeHolder = new List<float>();
	public static List<float> stayInGreenLineTimeHolder = new List<float>();
	public static int reachedRank =0;
	public static float stayInGreenLineTime =0;
	
	public static int SaveMeCounter =0;
	public static int replayCounter =0;
	public static int coinsGetedInThisLvl = 0;
	public static int SaveMeGetedInThisLvl = 0;
	public static int lastRecordScoreHolder;
	
	public GameObjectivesManager objectiveManager;
	public objectivesLevels objectivePerLevel;
	public int countLevelObjectives;
	public static bool haveGetObjectives = false;
	public static bool CheckhaveGetObjectives = false;
	public static bool CanNext;
	public AudioSource audioFx;
	public static bool navigateToObjectives = false;
	public static bool navigateToStats = false;
	

	void Awake () {
		// This is read in Awake, before Start may overwrite the stored record, so
		// lastRecordScoreHolder keeps the record from before this run.
		lastRecordScoreHolder = 	PlayerPrefs.GetInt("last-record-Score");
		if(PlayerPrefs.GetInt("mainSoundStatus") == 1)
			audioFx.enabled = true;
		else
			audioFx.enabled = false;
	}
	
	// Use this for initialization
	void Start () {
		CanNext = false;
		navigateToObjectives = false;
		navigateToStats = false;
		haveGetObjectives = false;
		SaveMeGetedInThisLvl =0;
		MenuAnimControllerStatic = MenuAnimController;
		levelID = PlayerPrefs.GetInt("levelId");
		// Only a stretch longer than 0.6 is added to the list; the list is static and is never
		// cleared here, so entries from earlier runs remain.
		if(PlayedWithOutTeeterTime > 0.6f)
		{
			PlayedWithOutTeeterTimeHolder.Add(PlayedWithOutTeeterTime);
			
		}
		if(scoreAmount > PlayerPrefs.GetInt("last-record-Score"))
		{
			
			PlayerPrefs.SetInt("last-record-Score", scoreAmount);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		checkMenuStatus();
	}
	
	
	void checkMenuStatus()
	{
		// The menu state is recomputed each frame from CheckhaveGetObjectives, so clearing that
		// flag switches the view back to achievements.
		if(CheckhaveGetObjectives) 
		{
			haveGetObjectives = true;
			statsResultManager.delayShowRankStatic = 3.1f;
		}
		else
			haveGetObjectives = false;
				if(haveGetObjectives) 
				{
					MenuAnimControllerStatic.SetBool("showAchivMenu",false);
					MenuAnimControllerStatic.SetBool("showObjctMenu",true);
					nextBtn.SetActive(true);
					CanNext = true;
				}
				else
				{
					MenuAnimControllerStatic.SetBool("showObjctMenu",false);
					MenuAnimControllerStatic.SetBool("showAchivMenu",true);
					nextBtn.SetActive(false);
					CanNext = false;
				}
				// These checks come after the show choice, so they override it; if both navigation
				// flags are set, navigateToStats runs last and its settings stand.
				if(navigateToObjectives)
				{
					MenuAnimControllerStatic.SetBool("showObjctMenu",false);
					MenuAnimControllerStatic.SetBool("showAchivMenu",false);
					MenuAnimControllerStatic.SetBool("navigateToAchivMenu",false);
					MenuAnimControllerStatic.SetBool("navigateToObjctMenu",true);
					nextBtn.SetActive(false);
					CanNext = false;
				}
				if(navigateToStats)
				{
					MenuAnimControllerStatic.SetBool("showObjctMenu",false);
					MenuAnimControllerStatic.SetBool("showAchivMenu",false);
					MenuAnimControllerStatic.SetBool("navigateToObjctMenu",false);
					MenuAnimControllerStatic.SetBool("navigateToAchivMenu",true);
					nextBtn.SetActive(false);
					CanNext = false;
				}
		
	}
}
