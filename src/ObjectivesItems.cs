using UnityEngine;

/// <summary>
/// One objective of a level, as set in the inspector: its id and name, the flag of its type, the
/// target that type reads, and its reward.
/// </summary>
[System.Serializable]
public class ObjectivesItems
{
	public int ObjectiveID;
	public string ObjectiveName;
	
	public bool ReachTheRank;
	public gameAchievementsManager.InventoryItem.Ranks RankName;
	
	public bool PlaySomeMinutesWithoutTeeter;
	public float NeedSecondPlay;
	
	public bool RunWith;
	public gameAchievementsManager.InventoryItem.CharNames RunByChar;
	public int NeedMeter;
	
	public bool LoseMinusSomeSecond;
	public float SecondTime;
	
	public bool UnlockLevelBySomeScore;
	public int NeedScoreToUnlock;
	
	public bool StayInGreenLineSomeSecond;
	public float NeedSecond;
	
	public bool TeeteringWithoutLosing;
	public int TeeterCount;
	
	public bool PlaySomeMinutes;
	public float NeedMinutesPlay;
	
	public bool UseSaveMePower;
	public int SaveMeCounter;
	
	public bool ReplayLevelSomeTimes;
	public int replayCounter;
	
	public bool CrashlastHighScore;
	public bool PlayAllLevels;
	public bool UnlockAllObjectives;
	
	public int RewardCoins;
	public int RewardSaveMe;
}
