/*
 * Checks the game's objective and saved-totals rules without loading a scene, using the stub
 * PlayerPrefs and the game's static fields as inputs. Each test first clears PlayerPrefs so keys
 * saved by an earlier test can't change the result. The Objective helper builds a level, picks one
 * objective and resets the static level ID and the CheckhaveGetObjectives flag. Each assert then
 * moves one static input across a threshold and expects CheckObjective to return 0 just short of
 * it and 1 once it is met.
 */
using UnityEngine;
using Xunit;

// The game's rules that run without a scene: the results' objective check and the saved totals.
public class GameRulesTests
{
	/// <summary>
	/// Puts the new item in slot id of a five-slot level with LevelID 2 and fills the other slots
	/// with plain items that carry their own index, so only the chosen objective has flags set. It
	/// also sets levelID to 2 so the saved keys match what Key builds.
	/// </summary>
	static ObjectivesItems Objective (int id)
	{
		var item = new ObjectivesItems { ObjectiveID = id };
		var level = new objectivesLevels { LevelID = 2, objectivesItems = new ObjectivesItems[5] };
		for (int i = 0; i < 5; i++) level.objectivesItems[i] = i == id ? item : new ObjectivesItems { ObjectiveID = i };
		ManageObjectiveResult.objectivePerLevel = level;
		GameResultManager.levelID = 2;
		GameResultManager.CheckhaveGetObjectives = false;
		return item;
	}

	/// <summary>
	/// Save key for an objective of level 2, the level Objective sets up; for example, id 0 gives
	/// objective-lvl-2-ObjID-0.
	/// </summary>
	static string Key (int id) { return "objective-lvl-2-ObjID-" + id; }

	[Fact]
	public void CheckObjectiveSavesTheFirstMetTypeAndReturnsOne ()
	{
		PlayerPrefs.DeleteAll();
		var rank = Objective(0);
		rank.ReachTheRank = true; rank.RankName = gameAchievementsManager.InventoryItem.Ranks.Runner;
		GameResultManager.reachedRank = 2;
		// The test expects reachedRank 2 to miss the Runner rank and 3 to reach it. A miss must
		// save no key, while a hit stores 1 and sets CheckhaveGetObjectives.
		Assert.Equal(0, CheckObjectivesIsDone.CheckObjective(0));
		Assert.False(PlayerPrefs.HasKey(Key(0)));
		GameResultManager.reachedRank = 3;
		Assert.Equal(1, CheckObjectivesIsDone.CheckObjective(0));
		Assert.Equal(1, PlayerPrefs.GetInt(Key(0)));
		Assert.True(GameResultManager.CheckhaveGetObjectives);

		var run = Objective(1);
		run.RunWith = true; run.RunByChar = gameAchievementsManager.InventoryItem.CharNames.Rita; run.NeedMeter = 100;
		GameResultManager.meterRunAmount = 99.9f; GameResultManager.CharName = "Rita";
		// Distance and character must both match: 99.9 of 100 meters as Rita fails, 100 meters as
		// John fails, and 100 meters as Rita passes.
		Assert.Equal(0, CheckObjectivesIsDone.CheckObjective(1));
		GameResultManager.meterRunAmount = 100f; GameResultManager.CharName = "John";
		Assert.Equal(0, CheckObjectivesIsDone.CheckObjective(1));
		GameResultManager.CharName = "Rita";
		Assert.Equal(1, CheckObjectivesIsDone.CheckObjective(1));

		var green = Objective(2);
		green.StayInGreenLineSomeSecond = true; green.NeedSecond = 5;
		GameResultManager.stayInGreenLineTimeHolder.Clear();
		GameResultManager.stayInGreenLineTimeHolder.AddRange(new[] { 2f, 3f });
		// Entries of 2 and 3 seconds are expected to fail even though they add up to 5, so the
		// stays are not summed. Adding a single entry of 5 meets NeedSecond 5.
		Assert.Equal(0, CheckObjectivesIsDone.CheckObjective(2));
		GameResultManager.stayInGreenLineTimeHolder.Add(5f);
		Assert.Equal(1, CheckObjectivesIsDone.CheckObjective(2));

		var minutes = Objective(3);
		minutes.PlaySomeMinutes = true; minutes.NeedMinutesPlay = 2;
		GameResultManager.PlayedTime = 119f;
		// NeedMinutesPlay 2 is checked against PlayedTime in seconds, so 119 s fails and 120 s
		// passes.
		Assert.Equal(0, CheckObjectivesIsDone.CheckObjective(3));
		GameResultManager.PlayedTime = 120f;
		Assert.Equal(1, CheckObjectivesIsDone.CheckObjective(3));
	}

	[Fact]
	public void OnlyTheTimeLimitObjectivePaysItsRewardAtOnce ()
	{
		PlayerPrefs.DeleteAll();
		GameAttrebutesManager.playerCoins = 10; GameAttrebutesManager.saveMeNumber = 1;
		GameResultManager.coinsGetedInThisLvl = 0;
		var lose = Objective(0);
		lose.LoseMinusSomeSecond = true; lose.SecondTime = 30; lose.RewardCoins = 50; lose.RewardSaveMe = 2;
		GameResultManager.PlayedTime = 31f;
		// With a 30 s limit, 31 s is expected to fail and exactly 30 s to pass.
		Assert.Equal(0, CheckObjectivesIsDone.CheckObjective(0));
		GameResultManager.PlayedTime = 30f;
		Assert.Equal(1, CheckObjectivesIsDone.CheckObjective(0));
		// The reward is paid inside CheckObjective itself: the level's coin count takes the 50,
		// saved coins become 10 + 50, and the saved save-me count becomes 1 + 2.
		Assert.Equal(50, GameResultManager.coinsGetedInThisLvl);
		Assert.Equal(60, PlayerPrefs.GetInt("playerCoins"));
		Assert.Equal(3, PlayerPrefs.GetInt("saveMeNumber"));
	}

	[Fact]
	public void PlayAllLevelsNeedsObjectiveFourOfEverySevenLevels ()
	{
		PlayerPrefs.DeleteAll();
		Objective(0).PlayAllLevels = true;
		// Levels 0 to 5 have objective 4 saved, which is six of seven levels, so the check fails;
		// saving level 6 completes the set.
		for (int l = 0; l < 6; l++) PlayerPrefs.SetInt("objective-lvl-" + l + "-ObjID-4", 1);
		Assert.Equal(0, CheckObjectivesIsDone.CheckObjective(0));
		PlayerPrefs.SetInt("objective-lvl-6-ObjID-4", 1);
		Assert.Equal(1, CheckObjectivesIsDone.CheckObjective(0));
	}

	[Fact]
	public void SavedTotalsAddDeltasAndDistanceGoesUnderTheCharactersName ()
	{
		PlayerPrefs.DeleteAll();
		GameAttrebutesManager.playerCoins = 5; GameAttrebutesManager.playerAllScores = 100; GameAttrebutesManager.saveMeNumber = 3;
		// Arguments are added to the static totals as deltas: coins 5 + 10, then scores 100 + 40
		// and save-me 3 + 1, while the second call adds 0 coins.
		GameAttrebutesManager.saveNewAttrs(10);
		GameAttrebutesManager.saveNewAttrs(0, 40, 1);
		Assert.Equal(15, PlayerPrefs.GetInt("playerCoins"));
		Assert.Equal(140, PlayerPrefs.GetInt("playerAllScores"));
		Assert.Equal(4, PlayerPrefs.GetInt("saveMeNumber"));

		PlayerPrefs.SetInt("Lila-distance", 250); GameAttrebutesManager.meterByChar = 7;
		// The saved 250 plus 30 gives 280, so meterByChar (set to 7) is not what gets added.
		GameAttrebutesManager.saveThisCharDistance(30, "Lila");
		Assert.Equal(280, PlayerPrefs.GetInt("Lila-distance"));
	}

	[Fact]
	public void AchievementsAreFoundByLevelAndMatchedExactly ()
	{
		var go = new GameObject("achievements");
		var am = go.AddComponent<gameAchievementsManager>();
		am.Achievements.Add(new gameAchievementsManager.InventoryItem(3, 1, 0, "Balance", 0, 2, 100, gameAchievementsManager.InventoryItem.CharNames.Rita,
			true, 0, 2, gameAchievementsManager.InventoryItem.Ranks.Runner, 0, 5, 1, 2, 0, false, false, false, 10, 1));
		gameAchievementsManager.Achievement.Clear();
		// After the lookups for levels 1 and 0, the static Achievement list is expected to hold ID
		// 3 exactly once.
		am.GetAchievementsByLevelID(1);
		am.GetAchievementsByLevelID(0);
		Assert.Equal(new[] { 3 }, gameAchievementsManager.Achievement);
		// The same values as the item pass. Changing one value from 5 to 5.5, or the name to "3",
		// fails, so values are matched exactly and the character is compared by its name.
		Assert.True(am.CheckAchievementsDoIt(3, 1, 2, 100, "Rita", true, 2, "Runner", 0, 5, 1, 2, 0, false, false, false));
		Assert.False(am.CheckAchievementsDoIt(3, 1, 2, 100, "Rita", true, 2, "Runner", 0, 5.5f, 1, 2, 0, false, false, false));
		Assert.False(am.CheckAchievementsDoIt(3, 1, 2, 100, "3", true, 2, "Runner", 0, 5, 1, 2, 0, false, false, false));
	}
}
