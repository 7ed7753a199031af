/*
 * Shows the player's current level objective on a panel, fills a progress bar from the run
 * statistics in GameResultManager, and, when the objective is met, saves it in PlayerPrefs under
 * "objective-lvl-<level>-ObjID-<index>" and pays its coin and SaveMe rewards. Awake reads the
 * level and the last record score, resets shared static flags, picks the first objective not yet
 * saved and counts replays of the same level. While goUpPanel is set, Update calls CheckObjective
 * every frame. A met or lost objective sets goDownPanel, and afterGetObject or afterLoosObject
 * then picks the next objective and raises the panel again. The static objectiveGetedIds list,
 * cleared in Awake, keeps each reward to one payment even though checks and coroutines repeat
 * every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectiveMustGet : MonoBehaviour {

	/// <summary>
	/// Driven through the bools goUp, goDown and goDownLoos; each panel state in Update sets one of
	/// them true and the other two false.
	/// </summary>
	public Animator anim;
	public GameObjectivesManager objectiveManager;
	/// <summary>
	/// Static copy of objectiveManager, assigned in Awake.
	/// </summary>
	public static GameObjectivesManager objectiveManagerStatic;
	public UILabel showObjective;
	public GameObject ObjectiveTick;
	public GameObject ObjectiveText;
	/// <summary>
	/// Disabled in Awake and enabled only when a RunWith objective is shown while the wrong
	/// character is running.
	/// </summary>
	public TweenAlpha ObjectiveTextFading;

	/// <summary>
	/// Level index read from PlayerPrefs "levelId" in Awake; it indexes LevelsObjectives and is
	/// part of every progress key.
	/// </summary>
	public static int lvlID;
	/// <summary>
	/// Index into the current level's objectivesItems of the objective being shown; set by
	/// GetLastObjectiveMustGet and advanced by LoosedObjective.
	/// </summary>
	private int thisObjectiveId;

	/// <summary>
	/// Ids already rewarded since the last Awake; every reward path checks and adds to it before
	/// paying.
	/// </summary>
	public static List<int> objectiveGetedIds = new List<int>();

	/// <summary>
	/// goUpPanel means the objective is shown and checked each frame; goDownPanel means it was met
	/// or lost and the panel is leaving. Every place that sets one of them true sets the other
	/// false.
	/// </summary>
	private bool goUpPanel;
	private bool goDownPanel;

	public UI2DSprite objectiveProgcessBar;

	/// <summary>
	/// Scratch value with two meanings: the highest saved index in the UnlockLevelBySomeScore
	/// branch, and that index plus one in checkIfGetedAllObjectives. It is not reset between uses.
	/// </summary>
	private int ObjectiveDoneCounter;

	/// <summary>
	/// Set when a LoseMinusSomeSecond time runs out; it selects the goDownLoos animation and lets
	/// LoosedObjective move to the next objective.
	/// </summary>
	private bool loosedObjective;

	/// <summary>
	/// False once the level's last objective is saved, which stops the per-frame CheckObjective
	/// calls.
	/// </summary>
	private bool checkObjectives;

	/// <summary>
	/// Record read once in Awake, so CrashlastHighScore compares against the record from before
	/// this run.
	/// </summary>
	private float lastRecordScoreHolder;

	public AudioSource audioFx;


	/// <summary>
	/// Seconds before the panel first rises.
	/// </summary>
	public float startPanelDelay = 1.3f;

	/// <summary>
	/// Lets only the first AnimStartGoUp coroutine that finishes raise the panel.
	/// </summary>
	private bool startAnim = true;

	void Awake () {

		lastRecordScoreHolder = PlayerPrefs.GetInt ("last-record-Score");
		// Must be read before GetLastObjectiveMustGet below, which indexes LevelsObjectives with
		// it.
		lvlID = PlayerPrefs.GetInt ("levelId");
		loosedObjective = false;

		// Only the UnlockLevelBySomeScore branch sets these flags true; resetting them here keeps
		// an earlier run's result from carrying over.
		ManageObjectiveResult.doneAllObjectivesBool = false;

		CheckObjectivesIsDone.UnlockLevel = false;
		// Starting from empty lets objectives met in this run be rewarded once.
		objectiveGetedIds.Clear (); 

		// Fixed start position of the panel before any animation state is set.
		transform.localPosition = new Vector3 (0, -177, 0);

		startAnim = true;
		goDownPanel = false;
		goUpPanel = false;
		objectiveManagerStatic = objectiveManager;
		GetLastObjectiveMustGet ();
		objectiveProgcessBar.fillAmount = 0;
		checkObjectives = true;
		ObjectiveTextFading.enabled = false;

		// Counts restarts of the same level: entering level 3 fresh gives 0, then restarting it
		// twice gives 2. Any other level resets the count and becomes the held level.
		if (GameResultManager.levelIDHolder == lvlID) {
			GameResultManager.replayCounter += 1;
		} else {
			GameResultManager.replayCounter = 0;
			GameResultManager.levelIDHolder = lvlID;
		}
	}

	void Update () {

		// Sound effects are switched off when mainSoundStatus is 0; nothing here turns them back
		// on.
		if (PlayerPrefs.GetInt ("mainSoundStatus") == 0) {
			audioFx.enabled = false;
		}

		if (!GameSettings.gameIsPaused) {
			
			// The level counts as complete when its last objective is saved: with 5 objectives,
			// the key ending in "ObjID-4" must be 1.
			if (PlayerPrefs.GetInt ("objective-lvl-" + lvlID + "-ObjID-" + (objectiveManager.LevelsObjectives [lvlID].objectivesItems.Length - 1)) == 0) {

				checkObjectives = true;			
				// Started on every frame; startAnim lets only the first one act, after
				// startPanelDelay seconds.
				StartCoroutine (AnimStartGoUp (startPanelDelay));

			} else {

				checkObjectives = false;
				StartCoroutine (AnimStartGoUp (startPanelDelay));
				// While the level is complete, this text and the full bar are set again on every
				// frame.
				showObjective.text = "You have Completed All the Objectives in this Level!";
				objectiveProgcessBar.fillAmount = 1;
			}
		
			if (goUpPanel) {

				anim.SetBool ("goUp", true);
				anim.SetBool ("goDown", false);
				anim.SetBool ("goDownLoos", false);

				// Cleared on every frame the panel is up, so the loss flag survives only after
				// CheckObjective has set it and lowered the panel in the same call.
				loosedObjective = false;

				if (checkObjectives) {
					// Runs on every frame the panel is up, refreshing the text and bar and testing
					// the goal.
					CheckObjective (thisObjectiveId);
				}
			}

			if (goDownPanel) {
				anim.SetBool ("goUp", false);

				// While goDownPanel stays true, a new coroutine is started on every frame; the
				// first one to finish after 1.25 s clears the flag, and the later ones repeat the
				// same steps.
				if (!loosedObjective) {
					anim.SetBool ("goDown", true);
					anim.SetBool ("goDownLoos", false);

					StartCoroutine (afterGetObject (1.25f));	

				} else {
					anim.SetBool ("goDown", false);
					anim.SetBool ("goDownLoos", true);

					StartCoroutine (afterLoosObject (1.25f));
				}	
			}
		}

	}
	/// <summary>
	/// Waits t seconds, then raises the panel only if startAnim is still set, so the many copies
	/// started from Update act once.
	/// </summary>
	public IEnumerator AnimStartGoUp (float t){

		yield return new WaitForSeconds (t);

		if (startAnim) {
			goUpPanel = true;
			goDownPanel = false;
			startAnim = false;
		}
	}

	/// <summary>
	/// Rescans PlayerPrefs so the objective just saved is skipped, then raises the panel for the
	/// next one.
	/// </summary>
	public IEnumerator afterGetObject (float t){
		yield return new WaitForSeconds (t);
		GetLastObjectiveMustGet ();
		goUpPanel = true;
		goDownPanel = false;
	}

	/// <summary>
	/// Waits for the loss animation, then moves past the lost objective and raises the panel again.
	/// </summary>
	public IEnumerator afterLoosObject (float t){
		yield return new WaitForSeconds (t);
		LoosedObjective ();
		goUpPanel = true;
		goDownPanel = false;
	}


	/// <summary>
	/// The loosedObjective guard makes the index advance once, even though several afterLoosObject
	/// coroutines call this. The lost objective's key stays 0, so a later GetLastObjectiveMustGet
	/// scan returns to it.
	/// </summary>
	private void LoosedObjective () {
		if (loosedObjective) {
			thisObjectiveId += 1;
			loosedObjective = false;
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [thisObjectiveId].ObjectiveName;
		}
	}

	/// <summary>
	/// Picks the first objective whose key is 0: keys 1,1,0,0,0 give index 2. When the last
	/// objective is saved, nothing matches and thisObjectiveId keeps its value.
	/// </summary>
	private void GetLastObjectiveMustGet () {

		for (int j = 0; j < objectiveManager.LevelsObjectives [lvlID].objectivesItems.Length; j++) {
			if (PlayerPrefs.GetInt ("objective-lvl-" + lvlID + "-ObjID-" + j) == 0 && PlayerPrefs.GetInt ("objective-lvl-" + lvlID + "-ObjID-" + (objectiveManager.LevelsObjectives [lvlID].objectivesItems.Length - 1)) == 0) {
				thisObjectiveId = j;
				break;
			} 
		}


	}

	/// <summary>
	/// The first objective flag that is true, in the order of this else-if chain, sets the type.
	/// Most branches show the name, fill the bar as progress over target, and once the target is
	/// reached save the key as 1, lower the panel, set CheckhaveGetObjectives and pay the rewards
	/// once.
	/// </summary>
	public void CheckObjective (int ObjectiveID){
	
		if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ReachTheRank) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

			// RankName is cast to int for both the ratio and the test: reachedRank 2 against a
			// RankName of value 4 fills half the bar.
			objectiveProgcessBar.fillAmount = (float)GameResultManager.reachedRank / (int)objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RankName;
			if (GameResultManager.reachedRank >= (int)objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RankName) {
				PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-"+ ObjectiveID, 1);
				goUpPanel = false;	
				goDownPanel = true;
				GameResultManager.CheckhaveGetObjectives = true;
				if (!objectiveGetedIds.Contains (ObjectiveID)) {
					objectiveGetedIds.Add (ObjectiveID);
					objectiveProgcessBar.fillAmount = 0;

					GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
					GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
					// Only this goal's coins and extra lives are passed: saveNewAttrs adds them.
					GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);

				}
			}
		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].PlaySomeMinutesWithoutTeeter) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

			objectiveProgcessBar.fillAmount = GameResultManager.PlayedWithOutTeeterTime / objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].NeedSecondPlay;
			if (GameResultManager.PlayedWithOutTeeterTime >= objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].NeedSecondPlay) {
				PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-"+ ObjectiveID, 1);
				goUpPanel = false;	
				goDownPanel = true;

				GameResultManager.CheckhaveGetObjectives = true;
				if (!objectiveGetedIds.Contains (ObjectiveID)) {
					objectiveGetedIds.Add (ObjectiveID);
					objectiveProgcessBar.fillAmount = 0;
					GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
					GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
					GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
				}
			}
		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RunWith) {
			// Progress counts only when the running character's name matches RunByChar's string
			// form.
			if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RunByChar.ToString() == GameResultManager.CharName) {
				showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

				objectiveProgcessBar.fillAmount = GameResultManager.meterRunAmount / objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].NeedMeter;
				// Meters are truncated before the test: 499.7 against NeedMeter 500 is still not
				// met.
				if ((int)GameResultManager.meterRunAmount >= objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].NeedMeter) {
					PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-"+ ObjectiveID, 1);
					goUpPanel = false;	
					goDownPanel = true;
					GameResultManager.CheckhaveGetObjectives = true;
					if (!objectiveGetedIds.Contains (ObjectiveID)) {
						objectiveGetedIds.Add (ObjectiveID);
						objectiveProgcessBar.fillAmount = 0;

						GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
						GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
						GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
					}
				}
			}else{

				// Wrong character: the text turns orange, starts fading and names the character
				// that is needed, and the bar is not updated.
				ObjectiveTextFading.enabled = true;
				showObjective.color = new Color32 (251, 112, 26, 255);
				showObjective.text = "Run with '" + objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RunByChar + "' to Complete This Objective!";
			}

			}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].LoseMinusSomeSecond) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

			// The bar drains over time: with SecondTime 60, a PlayedTime of 15 leaves 0.75.
			objectiveProgcessBar.fillAmount = 1 - GameResultManager.PlayedTime / objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].SecondTime;
			if (GameResultManager.PlayedTime >= objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].SecondTime) {
				// Running out of time counts as a loss: no key is saved and no reward is paid;
				// Update plays goDownLoos instead.
				loosedObjective = true;

					goUpPanel = false;	
					goDownPanel = true;
					objectiveProgcessBar.fillAmount = 0;
				
			}
		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].UnlockLevelBySomeScore) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

			objectiveProgcessBar.fillAmount = (float)GameResultManager.scoreAmount / objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].NeedScoreToUnlock;
			if (GameResultManager.scoreAmount >= objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].NeedScoreToUnlock) {
				// Keeps the highest saved index, not a count: with keys 1,1,1,1,0 the value is 3.
				for (int e = 0; e < objectiveManager.LevelsObjectives [lvlID].objectivesItems.Length; e++) {
					if (PlayerPrefs.GetInt ("objective-lvl-" + lvlID + "-ObjID-" + e) == 1) {
						ObjectiveDoneCounter = e;
					}
				}

				// With 5 objectives the highest saved index must be at least 3, besides the score
				// being reached.
				if (ObjectiveDoneCounter >= objectiveManager.LevelsObjectives [lvlID].objectivesItems.Length - 2) {
					PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-"+ ObjectiveID, 1);
					goUpPanel = false;	
					goDownPanel = true;
					// Besides the usual steps, this branch alone marks the level as unlocked,
					// sends play back to the level menu and sets doneAllObjectivesBool.
					CheckObjectivesIsDone.UnlockLevel = true;
					GameLevelManager.selectLevelMenuFromPlay = true;


					GameResultManager.CheckhaveGetObjectives = true;
					ManageObjectiveResult.doneAllObjectivesBool = true;

					if (!objectiveGetedIds.Contains (ObjectiveID)) {
						objectiveGetedIds.Add (ObjectiveID);
						objectiveProgcessBar.fillAmount = 0;

						
						GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
						GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
						GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
					}
				}

			}
		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].StayInGreenLineSomeSecond) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

			objectiveProgcessBar.fillAmount = GameResultManager.stayInGreenLineTime / objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].NeedSecond;
			if (GameResultManager.stayInGreenLineTime >= objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].NeedSecond) {
				
				PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-"+ ObjectiveID, 1);
				goUpPanel = false;	
				goDownPanel = true;
				GameResultManager.CheckhaveGetObjectives = true;
				if (!objectiveGetedIds.Contains (ObjectiveID)) {
					objectiveGetedIds.Add (ObjectiveID);
					objectiveProgcessBar.fillAmount = 0;

				
					GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
					GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
					GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
				}
			}
		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].TeeteringWithoutLosing) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

			// The counter is cast to float so the ratio keeps its fraction: 3 teeters of 4 fills
			// 0.75.
			objectiveProgcessBar.fillAmount = (float)GameResultManager.teeterCounter / objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].TeeterCount;
			if (GameResultManager.teeterCounter >= objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].TeeterCount) {
				PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-"+ ObjectiveID, 1);
				goUpPanel = false;	
				goDownPanel = true;

				GameResultManager.CheckhaveGetObjectives = true;
				if (!objectiveGetedIds.Contains (ObjectiveID)) {
					objectiveGetedIds.Add (ObjectiveID);
					objectiveProgcessBar.fillAmount = 0;

					
					GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
					GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
					GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
				}
			}
		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].PlaySomeMinutes) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

			// NeedMinutesPlay is turned into seconds: 2 minutes with a PlayedTime of 90 fills
			// 0.75.
			objectiveProgcessBar.fillAmount = GameResultManager.PlayedTime / (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].NeedMinutesPlay*60);
			if (GameResultManager.PlayedTime >= objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].NeedMinutesPlay*60) {
				PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-"+ ObjectiveID, 1);
				goUpPanel = false;	
				goDownPanel = true;

				GameResultManager.CheckhaveGetObjectives = true;
				if (!objectiveGetedIds.Contains (ObjectiveID)) {
					objectiveGetedIds.Add (ObjectiveID);
					objectiveProgcessBar.fillAmount = 0;

					
					GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
					GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
					GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
				}
			}
		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].UseSaveMePower) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

			// The cast keeps a fractional fill: 1 use of a needed 2 gives 0.5.
			objectiveProgcessBar.fillAmount = (float)GameResultManager.SaveMeCounter / objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].SaveMeCounter;
			if (GameResultManager.SaveMeCounter >= objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].SaveMeCounter) {
				PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-" +ObjectiveID, 1);
				goUpPanel = false;	
				goDownPanel = true;
				GameResultManager.CheckhaveGetObjectives = true;
				if (!objectiveGetedIds.Contains (ObjectiveID)) {
					objectiveGetedIds.Add (ObjectiveID);
					objectiveProgcessBar.fillAmount = 0;

					
					GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
					GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
					GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
				}
			}

		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ReplayLevelSomeTimes) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

			// Uses the restart count from Awake: a target of 2 is reached on the second restart of
			// the level.
			objectiveProgcessBar.fillAmount = (float)GameResultManager.replayCounter / objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].replayCounter;
			if (GameResultManager.replayCounter >= objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].replayCounter) {
				// Started on every frame while the condition holds. objectiveGetedIds keeps the
				// reward to one payment.
				StartCoroutine (checkReplayLvl (1, ObjectiveID));
			}

		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].CrashlastHighScore) {
			// The record is shown with no decimal places after the objective name.
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName + ", High Score: " + lastRecordScoreHolder.ToString ("0");

			objectiveProgcessBar.fillAmount = GameResultManager.scoreAmount / lastRecordScoreHolder;
			// The score must pass the record strictly; equalling it does not count.
			if (GameResultManager.scoreAmount > lastRecordScoreHolder) {
				PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-" +ObjectiveID, 1);
				goUpPanel = false;	
				goDownPanel = true;
				GameResultManager.CheckhaveGetObjectives = true;
				if (!objectiveGetedIds.Contains (ObjectiveID)) {
					objectiveGetedIds.Add (ObjectiveID);
					objectiveProgcessBar.fillAmount = 0;

					
					GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
					GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
					GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
				}

			}
		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].PlayAllLevels) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;

			bool playAllLvlsOneTimeSure = true;
			// Every level id from 0 through 6 must have its key ending in "ObjID-4" set to 1; one
			// missing level keeps the flag false.
			for (int l = 0; l <= 6; l++) {
				if (PlayerPrefs.GetInt ("objective-lvl-" + l + "-ObjID-" + 4) != 1) {
					playAllLvlsOneTimeSure = false;
				}
			}

			if (playAllLvlsOneTimeSure) {
				// Started on every frame while the condition holds; objectiveGetedIds keeps the
				// reward to one payment.
				StartCoroutine (checkplayAllLvlForOneTime (1, ObjectiveID));
			}
		}

		else if (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].UnlockAllObjectives) {
			showObjective.text = objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].ObjectiveName;
			// Started on every frame this objective is checked.
			StartCoroutine (checkIfGetedAllObjectives (1, ObjectiveID));			
		}
	}

	public IEnumerator checkIfGetedAllObjectives (float t, int ObjectiveID){
		
		// Computed before the wait, so it reflects the keys as they were when the coroutine
		// started.
		for (int k = 0; k < objectiveManager.LevelsObjectives [lvlID].objectivesItems.Length; k++) {
			if (PlayerPrefs.GetInt ("objective-lvl-" + lvlID + "-ObjID-" + k) == 1) {
				ObjectiveDoneCounter = k +1;
			}
		}

		yield return new WaitForSeconds (t);
 

		// With 5 objectives and keys 0 to 3 saved, the counter is 4, which meets Length-1 = 4.
		if (ObjectiveDoneCounter >= objectiveManager.LevelsObjectives [lvlID].objectivesItems.Length-1) {

			goUpPanel = false;	
			goDownPanel = true;
			GameResultManager.CheckhaveGetObjectives = true;
			if (!objectiveGetedIds.Contains (ObjectiveID)) {
				objectiveProgcessBar.fillAmount = 1;
				objectiveGetedIds.Add (ObjectiveID);
				objectiveProgcessBar.fillAmount = 1;
				GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
				GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
				GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
			}

			// The goal is saved as done only after a further 2.25 s.
			yield return new WaitForSeconds (t+1.25f);
			// Until this write, GetLastObjectiveMustGet still finds this objective's key at 0.
			PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-" +ObjectiveID, 1);
		}

	}


	public IEnumerator checkplayAllLvlForOneTime (float t, int ObjectiveID){
		
		yield return new WaitForSeconds (t);
		// Every queued copy writes the key again; only the first pays, because of
		// objectiveGetedIds.
		PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-" +ObjectiveID, 1);
		goUpPanel = false;	
		goDownPanel = true;
		GameResultManager.CheckhaveGetObjectives = true;
		if (!objectiveGetedIds.Contains (ObjectiveID)) {
			objectiveProgcessBar.fillAmount = 1;
			objectiveGetedIds.Add (ObjectiveID);
			objectiveProgcessBar.fillAmount = 1;
			GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
			GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
			GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
		}
	}


	public IEnumerator checkReplayLvl (float t, int ObjectiveID){
		
		yield return new WaitForSeconds (t);
		// The key is written by every copy started from CheckObjective; the reward is paid once,
		// guarded by objectiveGetedIds.
		PlayerPrefs.SetInt ("objective-lvl-" + lvlID + "-ObjID-" +ObjectiveID, 1);

		goUpPanel = false;	
		goDownPanel = true;

		
		GameResultManager.CheckhaveGetObjectives = true;
		if (!objectiveGetedIds.Contains (ObjectiveID)) {
			objectiveGetedIds.Add (ObjectiveID);
			objectiveProgcessBar.fillAmount = 1;

			GameResultManager.coinsGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins;
			GameResultManager.SaveMeGetedInThisLvl += objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe;
			GameAttrebutesManager.saveNewAttrs (objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardCoins, 0, objectiveManager.LevelsObjectives [lvlID].objectivesItems [ObjectiveID].RewardSaveMe);
		}
	}
}
