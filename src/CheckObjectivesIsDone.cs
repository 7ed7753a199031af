/*
 * Decides whether one objective of the current level counts as done, by checking the run results
 * held in GameResultManager's statics against the objective settings in
 * ManageObjectiveResult.objectivePerLevel. CheckObjective tests the objective's flags in a fixed
 * order and stops at the first condition that is met. It then sets
 * GameResultManager.CheckhaveGetObjectives, stores a PlayerPrefs key such as
 * objective-lvl-3-ObjID-2 (level 3, objective 2) with value 1, and returns 1. If no condition is
 * met, it records the objective in the shared objId and may start one or both delayed coroutines.
 * These run on the instance assigned in Start, so Start must have run first.
 */
using UnityEngine;
using System.Collections;

public class CheckObjectivesIsDone : MonoBehaviour {
	/// <summary>
	/// Set in the Inspector; Start copies it into the static instance that runs the coroutines.
	/// </summary>
	public CheckObjectivesIsDone thisInstance;

	public static CheckObjectivesIsDone instance = null;
	void Start () {
		instance = thisInstance;

	}
	public static int objId;
	public static bool UnlockLevel = false;
	/// <summary>
	/// Returns 1 for a met objective and 0 otherwise; an objective with several flags set returns
	/// on the first flag that passes, so later flags are never reached.
	/// </summary>
	public static int CheckObjective(int ObjectiveID)
	{
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].ReachTheRank)
		{
			// RankName is compared by its integer value, so the reached rank must be at or above
			// that enum position.
			if(GameResultManager.reachedRank >= ((int)ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].RankName))
			{
				GameResultManager.CheckhaveGetObjectives = true;
				PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
				return 1;
			}
		}
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].PlaySomeMinutesWithoutTeeter)
		{
			// Passes if any recorded stretch without teetering reaches NeedSecondPlay; an empty
			// holder list never passes.
			for(int i=0; i<GameResultManager.PlayedWithOutTeeterTimeHolder.Count; i++)
			{
				if(GameResultManager.PlayedWithOutTeeterTimeHolder[i] >= ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].NeedSecondPlay)
				{
					GameResultManager.CheckhaveGetObjectives = true;
					PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
					return 1;
				}
			}
		}


		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].RunWith)
		{
			// meterRunAmount is truncated before the comparison, so 99.9 against a NeedMeter of
			// 100 fails; the character's enum name must also match CharName exactly.
			if((int)GameResultManager.meterRunAmount >= ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].NeedMeter &&
			   ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].RunByChar.ToString() == GameResultManager.CharName)
			{
				GameResultManager.CheckhaveGetObjectives = true;
				PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
				return 1;
			}
		}


		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].LoseMinusSomeSecond)
		{
			// Passes when the run ended within SecondTime. This is the only branch that also pays
			// RewardCoins and RewardSaveMe, both into the level totals and through saveNewAttrs.
			if(GameResultManager.PlayedTime <= ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].SecondTime)
			{
				GameResultManager.CheckhaveGetObjectives = true;
				PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
				GameResultManager.coinsGetedInThisLvl = GameResultManager.coinsGetedInThisLvl + ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].RewardCoins;
				GameResultManager.SaveMeGetedInThisLvl = GameResultManager.SaveMeGetedInThisLvl + ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].RewardSaveMe;
				GameAttrebutesManager.saveNewAttrs(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].RewardCoins, 0, ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].RewardSaveMe);
				return 1;
			}
		}
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].TeeteringWithoutLosing)
		{
			if(GameResultManager.teeterCounter >= ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].TeeterCount)
			{
				GameResultManager.CheckhaveGetObjectives = true;
				PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
				return 1;
			}
		}
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].StayInGreenLineSomeSecond)
		{
			for(int i=0; i<GameResultManager.stayInGreenLineTimeHolder.Count; i++)
			{
				if(GameResultManager.stayInGreenLineTimeHolder[i] >= ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].NeedSecond)
				{
					GameResultManager.CheckhaveGetObjectives = true;
					PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
					return 1;
				}
			}
		}
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].PlaySomeMinutes)
		{
			// NeedMinutesPlay is multiplied by 60, so a value of 2 needs a PlayedTime of at least
			// 120.
			if(GameResultManager.PlayedTime >= ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].NeedMinutesPlay * 60f)
			{
				GameResultManager.CheckhaveGetObjectives = true;
				PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
				return 1;
			}
		}
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].UseSaveMePower)
		{
			if(GameResultManager.SaveMeCounter >= ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].SaveMeCounter)
			{
				GameResultManager.CheckhaveGetObjectives = true;
				PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
				return 1;
			}
		}
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].ReplayLevelSomeTimes)
		{
			if(GameResultManager.replayCounter >= ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].replayCounter)
			{
				GameResultManager.CheckhaveGetObjectives = true;
				PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
				return 1;
			}
		}
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].CrashlastHighScore)
		{
			// The comparison is strictly greater, so equalling the stored record does not pass.
			if(GameResultManager.scoreAmount > GameResultManager.lastRecordScoreHolder)
			{
				GameResultManager.CheckhaveGetObjectives = true;
				PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
				return 1;
			}
		}		
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].PlayAllLevels)
		{
			bool PlayedAllLevels = true;
			// Checks the objective-4 key for levels 0 through 6; a single level without it makes
			// this objective fail.
			for(int i=0; i<7; i++)
			{
				if(PlayerPrefs.GetInt("objective-lvl-"+i+"-ObjID-4") != 1)
				{
					PlayedAllLevels = false;
				}
			}
			if(PlayedAllLevels)
			{
				GameResultManager.CheckhaveGetObjectives = true;
				PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+ObjectiveID, 1);
				return 1;
			}
		}

		//set the last objective of level
		objId = ObjectiveID;
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[objId].UnlockLevelBySomeScore)
		{
			instance.StartCoroutine(checkLastObject(0.015f));
		}
		if(ManageObjectiveResult.objectivePerLevel.objectivesItems[ObjectiveID].UnlockAllObjectives)
		{
			instance.StartCoroutine(checkIfGetedAllObjectives(0.015f));
		}

		return 0;
	}
	/// <summary>
	/// After t seconds, marks objId done and sets UnlockLevel and
	/// GameLevelManager.selectLevelMenuFromPlay. This happens when the score reaches
	/// NeedScoreToUnlock and at least countObjectives minus one objectives are done, for example 4
	/// of 5.
	/// </summary>
	public static IEnumerator checkLastObject(float t)
	{
		yield return new WaitForSeconds(t);
		if(GameResultManager.scoreAmount >= ManageObjectiveResult.objectivePerLevel.objectivesItems[objId].NeedScoreToUnlock &&
		   ManageObjectiveResult.countObjectivesIsDone >= ManageObjectiveResult.countObjectives-1)
		{
			GameResultManager.CheckhaveGetObjectives = true;
			PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+objId, 1);
			UnlockLevel = true;
			GameLevelManager.selectLevelMenuFromPlay = true;
		}

	}
	/// <summary>
	/// Uses the same count test as checkLastObject but without the score condition; it sets
	/// UnlockLevel and leaves selectLevelMenuFromPlay untouched.
	/// </summary>
	public static IEnumerator checkIfGetedAllObjectives(float t)
	{
		yield return new WaitForSeconds(t);
		if(ManageObjectiveResult.countObjectivesIsDone >= ManageObjectiveResult.countObjectives-1)
		{
			GameResultManager.CheckhaveGetObjectives = true;
			PlayerPrefs.SetInt("objective-lvl-"+GameResultManager.levelID+"-ObjID-"+objId, 1);
			UnlockLevel = true;
		}

	}
}
