/*
 * Tests the runner in scene 1: falling when left alone, surviving a steered teeter, the stretches
 * and counters the objectives read, and per-character distance totals. Each test skips the
 * tutorial with tuto_run=1 and reaches the run by tapping PlayBtn.
 */
using UnityEngine;
using Xunit;

// The runner (src/Player.cs) in the example's scene 1.
public class PlayerTests
{
	static GameSettings Game { get { return GameSettings.instance; } }

	[Fact]
	public void LeftAloneTheRunnerFallsSteeredItSurvivesATeeter ()
	{
		Play.Start("tuto_run=1");
		Play.Do("tap PlayBtn");
		bool alarm = false;
		// Up to 300 steps of 0.1 s, 30 s of play, stopping early at game over. The alarm checked
		// each step is the right one while teeterTime is positive and the left one otherwise.
		for (int i = 0; i < 300 && !Game.gameOver; i++)
		{
			Play.Do("wait 0.1");
			alarm |= (Player.teeterTime > 0 ? Game.teeterRightAlarm : Game.teeterLeftAlarm).activeSelf;
		}
		Assert.True(Game.gameOver && Player.playerFallStatic && alarm);
		Assert.Contains("SaveMeCost: 1", Play.Show());

		Play.Start("tuto_run=1");
		// Right then left for 0.6 s each gives one teeter that is recovered, with a vibration and
		// no fall.
		Assert.Contains("Vibrate", Play.Do("tap PlayBtn", "touch 700 700 0.6", "touch 100 100 0.6", "wait 1"));
		Assert.Equal(1, GameResultManager.teeterCounter);
		Assert.False(Game.gameOver || Game.teeterRightAlarm.activeSelf);
	}

	// What the objectives read: green stretches on leaving the green line, no-teeter stretches over
	// 0.6 s on entering a teeter, and a teeter that ends in a fall is not counted.
	[Fact]
	public void StretchesAreKeptAndTheFallIsNoTeeter ()
	{
		Play.Start("tuto_run=1");
		Play.Do("tap PlayBtn", "wait 2");
		Assert.True(Game.canGetGreenScore);
		Assert.Empty(GameResultManager.stayInGreenLineTimeHolder);
		Play.Do("touch 700 700 0.5");
		Assert.InRange(Assert.Single(GameResultManager.stayInGreenLineTimeHolder), 2f, 2.2f);
		Assert.InRange(Assert.Single(GameResultManager.PlayedWithOutTeeterTimeHolder), 2.2f, 2.5f);
		Assert.False(Game.canGetGreenScore);
		Assert.Equal(0, GameResultManager.stayInGreenLineTime);
		Assert.Equal(0, GameResultManager.PlayedWithOutTeeterTime);
		Play.Do("touch 100 100 0.3", "touch 700 700 0.5");
		Assert.Equal(1, GameResultManager.teeterCounter);
		Assert.Single(GameResultManager.PlayedWithOutTeeterTimeHolder);
		// Four seconds without steering end in a fall, and the counter stays at 1 because that
		// teeter is not counted.
		Play.Do("wait 4");
		Assert.True(Game.gameOver);
		Assert.Equal(1, GameResultManager.teeterCounter);
	}

	[Fact]
	public void TheRunsDistanceIsAddedToTheRunnersOwnTotal ()
	{
		Play.Start("RitaIsUnlock=1", "Lila-distance=500", "Rita-distance=20", "tuto_run=1");
		Play.Do("tap CharsBtn", "tap CharBtn-Rita", "tap ApproveCharBtn", "tap PlayBtn", "wait 2", "key O", "wait 0.5");
		Assert.Equal("Rita", GameResultManager.CharName);
		// Rita's saved 20 plus this run's rounded meters; Lila's 500 must stay untouched.
		Assert.Equal(20 + Mathf.RoundToInt(GameResultManager.meterRunAmount), Play.Pref("Rita-distance"));
		Assert.True(GameResultManager.meterRunAmount > 3);
		Assert.Equal(500, Play.Pref("Lila-distance"));
	}
}
