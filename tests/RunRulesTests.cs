/*
 * Checks the rules of a run in scene 1: coins per rank, the doubling continue cost, saving and
 * paying objectives, and unlocking levels. Run seeds the level and which of its objectives are
 * already done, then starts play. The tests steer or wait and read back prefs and the shown text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules of a run that the jobs rest on, played in the example's scene 1.
public class RunRulesTests
{
	static void Run (int level, params int[] done)
	{
		// Run(1, 0, 1, 3) seeds levelId=1 and marks objectives 0, 1 and 3 of level 1 done.
		var prefs = new List<string> { "tuto_run=1", "levelId=" + level };
		foreach (var d in done) prefs.Add("objective-lvl-" + level + "-ObjID-" + d + "=1");
		Play.Start(prefs.ToArray());
		Play.Do("tap PlayBtn");
	}

	[Fact]
	public void EachRankPaysItsCoinsAtItsScore ()
	{
		// Objective 4 is done, so no objective reward mixes in. Total coins reach 5 at rank 1 and
		// 15 at rank 2, and getCoins shows what the next rank pays.
		Run(0, 4);
		foreach (var (rank, score, coins, next) in new[] { (1, 50, 5, "10"), (2, 150, 15, "15") })
		{
			while (GameResultManager.reachedRank < rank) Play.Steer(0.04f);
			Assert.InRange(GameSettings.instance.aroundedScores, score, score + 3);
			Assert.Equal(coins, Play.Pref("playerCoins"));
			var s = Play.Show();
			Assert.Contains("getCoins: " + next, s);
			Assert.Contains("currentRank: rank-" + (gameAchievementsManager.InventoryItem.Ranks)rank, s);
		}
		Assert.Contains("RankBadge: badge-Good_Shape", Play.Do("key O", "wait 0.5", "tap NextBtn", "wait 4", "show"));
	}

	[Fact]
	public void EachContinueCostsTwiceTheLastUntilTheShopOpens ()
	{
		Run(0, 4);
		foreach (var (cost, left) in new[] { (1, 2), (2, 0), (4, 0) })
		{
			// With three save-mes held, the first continue costs 1 and leaves 2, and the second
			// costs 2 and leaves 0. The third costs 4 and cannot be paid, so the shop opens and
			// the count stays 0.
			Assert.Contains("SaveMeCost: " + cost + "\nSaveMeHave: " + (cost < 4 ? left + cost : 0), Play.Do("touch 700 700 1", "wait 3", "show"));
			var s = Play.Do("tap SaveMeBtn", "wait 3.1", "show");
			Assert.Equal(left, Play.Pref("saveMeNumber"));
			Assert.Equal(cost == 4, s.Contains("ShopText"));
		}
	}

	// The objective panel saves the first unfinished objective done when its run meets it and pays
	// exactly its own reward once (ranks pay their coins besides).
	[Fact]
	public void EachObjectiveTypeIsSavedDoneInTheRunAndPaidOnce ()
	{
		Check(0, 0, () => Play.Do("wait 5"));
		Check(0, 1, () => Play.Do("wait 4"));
		Check(0, 2, () => Play.Do("wait 1.5", "touch 700 700 0.5", "touch 100 100 0.6", "wait 1.5"));
		Check(0, 3, () => Play.Do("touch 700 700 1", "wait 3", "tap SaveMeBtn", "wait 5"));
		Check(0, 4, () => Play.Steer(6));
		Check(1, 0, () => Play.Do("wait 3"));
		Check(1, 1, () => Play.Steer(8.5f));
		Check(2, 1, () => Play.Do("key O", "wait 0.2", "tap ReplayBtn", "wait 3"));
	}

	static void Check (int level, int id, Action play)
	{
		// Objectives 0 to id - 1 are marked done, so the one under test is the first unfinished.
		// The expected coins are its reward plus each reached rank's pay.
		var done = new int[id];
		for (int j = 0; j < id; j++) done[j] = j;
		Run(level, done);
		play();
		Assert.Equal(1, Play.Pref("objective-lvl-" + level + "-ObjID-" + id));
		int coins = ObjectiveMustGet.objectiveManagerStatic.LevelsObjectives[level].objectivesItems[id].RewardCoins;
		for (int r = 0; r < GameResultManager.reachedRank; r++) coins += GameSettings.instance.perRankCoins[r];
		Assert.Equal(coins, Play.Pref("playerCoins"));
	}

	[Fact]
	public void ObjectiveFourDoneAtTheResultsUnlocksTheNextLevel ()
	{
		// Objective 2 is left open, and objective 4 is saved only once the results show, not while
		// steering.
		Run(1, 0, 1, 3);
		Play.Steer(9);
		Assert.Equal(0, Play.Pref("objective-lvl-1-ObjID-4"));
		Play.Do("key O", "wait 0.5");
		Assert.Equal(1, Play.Pref("objective-lvl-1-ObjID-4"));
		var s = Play.Do("tap MainMenuBtn", "wait 0.1", "show");
		Assert.True(s.Contains("[Level 3]\nLevel4Btn") && s.Contains("[Level 4]\nLock: lock"));
	}
}
