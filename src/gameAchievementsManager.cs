/*
 * Holds the inspector-edited list of achievement definitions and answers queries about it. Start
 * publishes the instance list through the static AchievementsAll, so both names refer to the same
 * list object. GetAchievementsByLevelID collects matching ids into the static Achievement list.
 * CheckAchievementsDoIt tests whether a definition with exactly the given requirements exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class gameAchievementsManager : MonoBehaviour {

	public static List<InventoryItem> AchievementsAll = new List<InventoryItem>();
	
	public List<InventoryItem> Achievements = new List<InventoryItem>();
	
	public static List<int> Achievement = new List<int>();
	
	public static List<bool> result = new List<bool>();
	
	
	
	void Start()
	{
		AchievementsAll = this.Achievements;
	}

	public void GetAchievementsByLevelID(int lvlID)
	{
		// Appends without clearing, so calling it twice for the same level adds each id twice.
		for (int i = 0; i < Achievements.Count; i++)
		{
			if(Achievements[i].ForLvlID == lvlID)
			{
				Achievement.Add(Achievements[i].ID);
			}
		}
	}
	
	
	/// <summary>
	/// Returns true as soon as one entry matches every given field exactly, and false for an empty
	/// list. Enum fields are compared by name, so RunningWith must be a name such as "Lila" and
	/// NeedRank one such as "Runner". Floats use exact equality, so 2.5 does not match 2.4999.
	/// Priority, AchievementName, UnlockLevelScoreNeed, playWithoutTeeter and the rewards take no
	/// part in the match.
	/// </summary>
	public bool CheckAchievementsDoIt(	int AchivID,int lvlID,int UnlockedLevelID,float NeedRunningMeters,
	                                  string RunningWith,bool ByOrwithoutThisChar,int TeeterCounter,string NeedRank,float LoseLvlSec,
									  float StayGreenLineSec,int UseSaveMePower,float PlayLevelMinuts,int ReplayLevelTimes,bool PlayAllLevels,
									  bool BeatLastHighscore,bool UnlockAllAchievements)
	{
		for (int i = 0; i < Achievements.Count; i++)
		{
			if(Achievements[i].ForLvlID == lvlID &&	Achievements[i].ID == AchivID &&
				   Achievements[i].UnlockedLevelID == UnlockedLevelID &&
				   Achievements[i].NeedRunningMeters == NeedRunningMeters &&
				   Achievements[i].RunningWith.ToString() == RunningWith &&
				   Achievements[i].ByOrwithoutThisChar == ByOrwithoutThisChar &&
				   Achievements[i].TeeterCounter == TeeterCounter &&
				   Achievements[i].NeedRank.ToString() == NeedRank &&
				   Achievements[i].LoseLvlSec == LoseLvlSec &&
				   Achievements[i].StayGreenLineSec == StayGreenLineSec &&
				   Achievements[i].UseSaveMePower == UseSaveMePower &&
				   Achievements[i].PlayLevelMinuts == PlayLevelMinuts &&
				   Achievements[i].ReplayLevelTimes == ReplayLevelTimes &&
				   Achievements[i].PlayAllLevels == PlayAllLevels &&
				   Achievements[i].BeatLastHighscore == BeatLastHighscore &&
				   Achievements[i].UnlockAllAchievements == UnlockAllAchievements)
			{
				return true;
			}
		}
		
		return false;
	}

	
	/// <summary>
	/// One achievement definition: its id and level, the requirements a run must meet, and the coin
	/// and save-me rewards. It is serializable, so the list can be filled in the inspector.
	/// </summary>
	[System.Serializable]
	public class InventoryItem
	{
	    public int ID = 0;
		public int ForLvlID;

		public int Priority;

	    public string AchievementName;

	    public int UnlockLevelScoreNeed = 0;

	    public int UnlockedLevelID = 0;
		
		/// <summary>
		/// Stored as whole meters, while CheckAchievementsDoIt compares it with a float argument.
		/// </summary>
		public int NeedRunningMeters = 0;
		
		/// <summary>
		/// AnyOne is first, so it is the default value (0) for a new item.
		/// </summary>
		public enum CharNames
		{
			AnyOne ,Lila ,John ,Rita ,James ,Alex
		}
		
		public CharNames RunningWith;
		public bool ByOrwithoutThisChar;

		public float playWithoutTeeter;
		public int TeeterCounter;

		public enum Ranks
		{
			/// <summary>
			/// Ranks run upward in order from none (0), which is the default.
			/// </summary>
			none, On_Form, Good_Shape, Runner, Athlete, Super_Athlete, Usain_Bolt, Mig_Mig, The_God_of_Treadmills, Still_Running,No_More_Ranks_Left
		}
		
		public Ranks NeedRank;

		public float LoseLvlSec;
		public float StayGreenLineSec;

		public int UseSaveMePower;

		public float PlayLevelMinuts;
		public int ReplayLevelTimes;
		public bool PlayAllLevels;

		public bool BeatLastHighscore;
		public bool UnlockAllAchievements;

	    public int RewardCoins = 0;
		public int RewardSaveMe = 0;

		/// <summary>
		/// Copies every argument into the field of the same name.
		/// </summary>
		public InventoryItem(int ID,int ForLvlID,int Priority, string AchievementName, int UnlockLevelScoreNeed, int UnlockedLevelID,int NeedRunningMeters,CharNames RunningWith,
		                     bool ByOrwithoutThisChar,float playWithoutTeeter, int TeeterCounter, Ranks NeedRank, float LoseLvlSec, float StayGreenLineSec, int UseSaveMePower,
		                     float PlayLevelMinuts,int ReplayLevelTimes,bool PlayAllLevels,bool BeatLastHighscore,bool UnlockAllAchievements,int RewardCoins, int RewardSaveMe)
		{
			this.ID = ID;
			this.ForLvlID = ForLvlID;

			this.Priority = Priority;

	        this.AchievementName = AchievementName;
	        this.UnlockLevelScoreNeed = UnlockLevelScoreNeed;

	        this.UnlockedLevelID = UnlockedLevelID;

			this.NeedRunningMeters = NeedRunningMeters;

			this.RunningWith = RunningWith;
			this.ByOrwithoutThisChar = ByOrwithoutThisChar;
			
			this.playWithoutTeeter = playWithoutTeeter;
			this.TeeterCounter = TeeterCounter;

			this.NeedRank = NeedRank;

			this.LoseLvlSec = LoseLvlSec;
			this.StayGreenLineSec = StayGreenLineSec;

			this.UseSaveMePower = UseSaveMePower;

			this.PlayLevelMinuts = PlayLevelMinuts;
			this.ReplayLevelTimes = ReplayLevelTimes;
			this.PlayAllLevels = PlayAllLevels;

			this.BeatLastHighscore = BeatLastHighscore;
			this.UnlockAllAchievements = UnlockAllAchievements;

	        this.RewardCoins = RewardCoins;
			this.RewardSaveMe = RewardSaveMe;
	    }
	}

}
