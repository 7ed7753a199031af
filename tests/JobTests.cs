/*
 * Plays the example game as a user would, through the Play helper. Start seeds saved prefs from
 * key=value strings; Do runs commands such as tap, key, touch, wait, send and show. Outcomes are
 * read from the shown text, from saved prefs via Pref, or from the game's static fields.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Jobs 1-15 of shared/JOBS.md, played in the example as a player would.
public class JobTests
{
	static int Pref (string key) { return Play.Pref(key); }

	[Fact]
	public void OpenTheGame ()
	{
		Play.Start();
		// With nothing seeded, the defaults are 0 coins, 3 save-mes and level 1, and Lila is
		// unlocked.
		Assert.Contains("Coins: 0\nSaveMes: 3\nLevel: 1\n", Play.Show());
		Assert.Equal(1, Pref("LilaIsUnlock"));
		// Each of these keys must exist after the first start, though none was seeded.
		foreach (var k in new[] { "levelId", "charSelectedId", "playerCoins", "saveMeNumber", "Lila-distance", "AlexIsUnlock", "objective-lvl-6-ObjID-4" })
			Assert.True(PlayerPrefs.HasKey(k), k);
		Assert.NotNull(GameObject.Find("Lila(Clone)"));
		// The level shown is levelId plus one, so levelId=2 displays Level: 3, and
		// charSelectedId=2 spawns Rita with her saved distance of 9.
		Play.Start("playerCoins=42", "saveMeNumber=5", "levelId=2", "charSelectedId=2", "RitaIsUnlock=1", "Rita-distance=9");
		Assert.Contains("Coins: 42\nSaveMes: 5\nLevel: 3\n", Play.Show());
		Assert.NotNull(GameObject.Find("Rita(Clone)"));
		Assert.Equal(9, GameAttrebutesManager.meterByChar);
	}

	[Fact]
	public void MoveBetweenMenus ()
	{
		Play.Start();
		var s = Play.Do("tap CharsBtn", "wait 1", "show");
		Assert.True(s.Contains("ApproveCharBtn") && !s.Contains("\nPlayBtn"));
		Assert.True(GameObject.Find("MenuCamera").transform.position.x > 0.5f);
		s = Play.Do("key Escape", "tap LevelsBtn", "show");
		Assert.True(s.Contains("Level1Btn") && !s.Contains("ApproveCharBtn") && !s.Contains("\nPlayBtn"));
		Assert.DoesNotContain("Level1Btn", Play.Do("tap LevelBackBtn", "tap CreditsBtn", "wait 2", "show"));
		Assert.True(GameObject.Find("CreditsScroll").transform.position.y > 0);
		Assert.Contains("ShopText", Play.Do("key Escape", "tap ShopBtn", "show"));
		s = Play.Do("key Escape", "show");
		Assert.True(s.Contains("\nPlayBtn") && !s.Contains("ShopText") && !s.Contains("CreditsText"));
		Assert.Contains("QuitDialogText", Play.Do("key Escape", "show"));
		Assert.Contains("\nPlayBtn", Play.Do("tap QuitNoBtn", "show"));
		Play.Do("key Escape", "tap QuitYesBtn");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void ChooseACharacter ()
	{
		Play.Start("RitaIsUnlock=1", "Rita-distance=77");
		var s = Play.Do("tap CharsBtn", "tap CharBtn-John", "show");
		// John is locked at 10 coins, so approving shows a lock, and only one character carries
		// the selected marker.
		Assert.Contains("CharName: John", s);
		Assert.Contains("Unlock: 10 Coins", s);
		Assert.Contains("ApproveCharBtn: lock", s);
		Assert.Contains("[John]\nSelected: selected", s);
		Assert.Single(Regex.Matches(s, "Selected: selected"));
		Play.Do("key Escape");
		Assert.True(GameObject.Find("Lila(Clone)") != null && GameObject.Find("John(Clone)") == null);
		Assert.Equal(0, Pref("charSelectedId"));
		s = Play.Do("tap CharsBtn", "tap CharBtn-Rita", "show");
		Assert.Contains("Distance Covered: 77", s);
		Assert.Contains("ApproveCharBtn: tick", s);
		Assert.Contains("\nPlayBtn", Play.Do("tap ApproveCharBtn", "show"));
		Assert.Equal(2, Pref("charSelectedId"));
	}

	[Fact]
	public void BuyACharacter ()
	{
		Play.Start("playerCoins=50");
		Assert.Contains("BuyCharDialogText", Play.Do("tap CharsBtn", "tap CharBtn-John", "tap ApproveCharBtn", "show"));
		var s = Play.Do("tap BuyYesBtn", "show");
		// From 50 coins, buying John for 10 leaves 40 and selects him as id 1.
		Assert.Equal(new[] { 1, 40, 1 }, new[] { Pref("JohnIsUnlock"), Pref("playerCoins"), Pref("charSelectedId") });
		Assert.True(!s.Contains("BuyCharDialog") && s.Contains("ApproveCharBtn: tick"));
		// Alex cannot be bought with the remaining 40 coins, so the no-coins dialog appears
		// instead of the buy dialog and nothing is spent or unlocked.
		s = Play.Do("tap CharBtn-Alex", "tap ApproveCharBtn", "show");
		Assert.True(s.Contains("NoCoinsDialogText") && !s.Contains("BuyCharDialogText"));
		Assert.DoesNotContain("NoCoinsDialog", Play.Do("tap NoCoinsOkBtn", "show"));
		Assert.Equal(new[] { 0, 40 }, new[] { Pref("AlexIsUnlock"), Pref("playerCoins") });
	}

	[Fact]
	public void ChooseALevel ()
	{
		// Objective 4 of level 1 being done unlocks level 2 only; level 3 stays locked.
		Play.Start("objective-lvl-0-ObjID-4=1");
		var s = Play.Do("tap LevelsBtn", "show");
		Assert.True(s.Contains("[Level 3]\nLock: lock") && s.Contains("[Level 2]\nLevel3Btn"));
		// Tapping the locked level leaves levelId at 0. Level 2 then saves the zero-based id 1 and
		// swaps in its own room and treadmill.
		Play.Do("tap Level3Btn");
		Assert.Equal(0, Pref("levelId"));
		Play.Do("tap Level2Btn");
		Assert.Equal(1, Pref("levelId"));
		Assert.True(GameObject.Find("Room-2(Clone)") && GameObject.Find("Treadmill-2(Clone)") && !GameObject.Find("Room-1(Clone)"));
		Play.Do("tap LevelPlayBtn");
		Assert.Equal(1, Host.CurrentScene);
		Assert.NotNull(GameObject.Find("Room-2(Clone)"));
	}

	[Fact]
	public void SeeTheLevelsObjectives ()
	{
		Play.Start("levelId=1");
		var s = Play.Do("tap ObjectivesBtn", "show");
		Assert.Equal(5, Regex.Matches(s, "Objective: ").Count);
		Assert.Contains("Objective: Run 8 s without teetering\nReward: Coins: 15 | Save Me:0", s);
		Assert.Contains("Objective: Score 120 to unlock the next level\nReward: Coins: 30 | Save Me:1", s);
		Assert.Contains("\nPlayBtn", Play.Do("tap ObjectivesBackBtn", "show"));
	}

	[Fact]
	public void SoundAndVibrationOffSilenceTheRun ()
	{
		// Runs the same checks with sound and vibration on, then with both switched off, which
		// saves 0 for both prefs.
		foreach (var on in new[] { true, false })
		{
			Play.Start("tuto_run=1");
			if (!on) Assert.Contains("SoundOnBtn", Play.Do("tap SoundOffBtn", "tap VibrationOffBtn", "show"));
			int v = on ? 1 : 0;
			Assert.Equal(new[] { v, v }, new[] { Pref("mainSoundStatus"), Pref("vibrationStatus") });
			Assert.Equal(on, GameObject.Find("MenuCamera").GetComponent<AudioSource>().enabled);
			// After play and a held touch, "Vibrate" must appear in the output and each audio
			// source must be enabled exactly when the setting is on.
			var s = Play.Do("tap PlayBtn", "touch 700 700 1", "wait 0.5");
			var mill = GameObject.Find("Treadmill-1(Clone)").GetComponent<TreadmillScript>();
			Assert.Equal(on, s.Contains("Vibrate"));
			Assert.Equal(on, mill.tAudio.enabled);
			Assert.Equal(on, mill.stepAudio.enabled);
			Assert.Equal(on, GameObject.Find("ClickSound").GetComponent<AudioSource>().enabled);
		}
	}

	[Fact]
	public void SocialLinksAndShare ()
	{
		Play.Start("tuto_run=1");
		Assert.Contains("WebsiteBtn", Play.Do("tap SocialBtn", "show"));
		foreach (var b in new[] { "Website", "YouTube", "Twitter", "Facebook" })
			Assert.Contains("OpenURL: http", Play.Do("tap " + b + "Btn"));
		Assert.DoesNotContain("WebsiteBtn", Play.Do("tap SocialBtn", "show"));
		// Key O ends the run, and the share panel then appears.
		Assert.Contains("ShareText", Play.Do("tap PlayBtn", "key O", "wait 1", "show"));
		Assert.DoesNotContain("ShareText", Play.Do("tap CloseShareBtn", "show"));
	}

	[Fact]
	public void ShopCreditsOnlyAPaidPurchase ()
	{
		Play.Start();
		try
		{
			// Without a paid purchase, the buy button credits nothing, and sending AddItemsToValue
			// straight to the shop is refused outside an animation event.
			Play.Do("tap ShopBtn", "tap BuyCoinsBtn");
			Assert.Equal(0, Pref("playerCoins"));
			Assert.Contains("not an animation event: AddItemsToValue", Play.Do("send Shop AddItemsToValue"));
			Assert.Equal(0, Pref("playerCoins"));
			// TestPaid is static, so the finally block switches it off again for later tests.
			SuperIAB.TestPaid = true;
			Assert.Contains("Coins: 100", Play.Do("tap BuyCoinsBtn", "show"));
			Assert.Equal(100, Pref("playerCoins"));
		}
		finally { SuperIAB.TestPaid = false; }
	}

	[Fact]
	public void Run ()
	{
		Play.Start("tuto_run=1");
		Play.Do("tap PlayBtn", "wait 1");
		// Treadmill speed grows during a run, so it is sampled one second in and compared after
		// five more.
		float speed = TreadmillScript.treadmillSpeedStart;
		var s = Play.Do("wait 5", "show");
		Assert.True(TreadmillScript.treadmillSpeedStart > speed);
		Assert.True(GameObject.Find("Lila(Clone)").GetComponent<Player>().enabled);
		// About six seconds of unsteered play scores between 55 and 80 and reaches rank On_Form
		// with the first medal.
		Assert.InRange(GameResultManager.scoreAmount, 55, 80);
		Assert.True(s.Contains("currentRank: rank-On_Form") && s.Contains("Medal-1: medal-1") && s.Contains("RunnedMeter: 1"));
		Assert.Equal(10, Pref("playerCoins"));
		Assert.NotEqual(0, Player.teeterTime);
		Assert.True(GameObject.Find("TreadmillCamera").GetComponent<Camera>().fieldOfView < 60);
		// Key O makes the runner lose, and the lose image follows within 0.2 s.
		Assert.Contains("CharLoseImage", Play.Do("key O", "wait 0.2", "show"));
		// Past the descent time (level 7's is shortest) the view stays at its narrowest, 55.
		Play.Start("tuto_run=1", "levelId=6");
		Play.Do("tap PlayBtn");
		Play.Steer(70);
		Assert.InRange(GameObject.Find("TreadmillCamera").GetComponent<Camera>().fieldOfView, 54.9f, 55);
	}

	[Fact]
	public void FallAndContinue ()
	{
		Play.Start("tuto_run=1");
		// A one-second touch at the right makes the runner fall. Three seconds later the save-me
		// offer costs 1 of the 3 held.
		var s = Play.Do("tap PlayBtn", "touch 700 700 1", "wait 3", "show");
		Assert.Contains("SaveMeCost: 1\nSaveMeHave: 3", s);
		Assert.Contains("SaveMeTimer: countdown fill", s);
		// Continuing starts a resume count from 3, and after 3.1 s the run is live again with one
		// save-me spent.
		s = Play.Do("tap SaveMeBtn", "show");
		Assert.True(s.Contains("ResumeNumbers: 3") && !s.Contains("SaveMeText"));
		Play.Do("wait 3.1");
		Assert.False(GameSettings.gameIsPaused || Player.playerFallStatic || GameSettings.instance.gameOver);
		Assert.Equal(2, Pref("saveMeNumber"));
		// A second fall offers a save-me again, and leaving it untapped for another 3 s ends on
		// the lose screen.
		s = Play.Do("touch 700 700 1", "wait 3", "show");
		Assert.True(s.Contains("SaveMeText") && !s.Contains("CharLoseImage"));
		Assert.Contains("CharLoseImage", Play.Do("wait 3", "show"));
	}

	[Fact]
	public void PauseAndResume ()
	{
		Play.Start("tuto_run=1");
		Play.Do("tap PlayBtn", "wait 1");
		// Each of the three ways to pause must freeze the score, then let it grow again once the
		// resume count has run out.
		foreach (var pause in new[] { "tap PauseBtn", "key Escape", "pause" })
		{
			Assert.Contains("PauseText: Paused", Play.Do(pause, "show"));
			int score = GameResultManager.scoreAmount;
			Play.Do("wait 1");
			Assert.Equal(score, GameResultManager.scoreAmount);
			Assert.Contains("ResumeNumbers: 3", Play.Do("tap ResumeBtn", "show"));
			Play.Do("wait 3.5");
			Assert.False(GameSettings.gameIsPaused);
			Assert.True(GameResultManager.scoreAmount > score);
		}
	}

	[Fact]
	public void TutorialOnTheFirstRun ()
	{
		// No tuto_run pref is seeded, so the first play shows the tutorial and pauses the game.
		Play.Start();
		Assert.Contains("TutoText1", Play.Do("tap PlayBtn", "wait 1", "show"));
		Assert.True(GameSettings.gameIsPaused);
		// Tutorial steps advance only when NextTuto is sent to each step object with its step
		// name.
		Assert.Contains("TutoText2", Play.Do("send TutoStep1 NextTuto step1", "wait 1", "show"));
		var s = Play.Do("send TutoStep2 NextTuto step2", "wait 1", "show");
		Assert.True(s.Contains("TutoText3") && !s.Contains("TutoText2"));
		Assert.DoesNotContain("TutoText", Play.Do("tap TutoDoneBtn", "wait 3.5", "show"));
		// Finishing the tutorial saves tuto_run, so a replay starts without the tutorial and
		// unpaused.
		Assert.Equal(1, Pref("tuto_run"));
		Assert.False(GameSettings.gameIsPaused);
		Assert.DoesNotContain("TutoText", Play.Do("key O", "wait 0.5", "tap ReplayBtn", "wait 1", "show"));
		Assert.False(GameSettings.gameIsPaused);
	}

	[Fact]
	public void ObjectivePanelDuringARun ()
	{
		Play.Start("tuto_run=1", "objective-lvl-0-ObjID-0=1");
		// Objective 0 is seeded done, so the panel shows objective 1, at 0.6 fill after two
		// seconds.
		Assert.Contains("ObjectiveText: Stay 3 s on the green line\nObjectiveBar: bar fill 0.6", Play.Do("tap PlayBtn", "wait 2", "show"));
		Play.Do("wait 3");
		// Three more seconds meet the green-line goal, which is saved done and replaced on the
		// panel by the next objective.
		Assert.Equal(1, Pref("objective-lvl-0-ObjID-1"));
		Assert.Contains("ObjectiveText: Recover from 1 teeters", Play.Show());
		// "Complete the other objectives" with the score goal still open is not saved done.
		Play.Start("tuto_run=1", "levelId=2", "objective-lvl-2-ObjID-0=1", "objective-lvl-2-ObjID-1=1", "objective-lvl-2-ObjID-2=1");
		Play.Do("tap PlayBtn", "wait 6");
		Assert.Equal(0, Pref("objective-lvl-2-ObjID-3"));
		// A pause while a lost time-limit goal slides down skips that one goal only.
		Play.Start("tuto_run=1", "levelId=1", "objective-lvl-1-ObjID-0=1", "objective-lvl-1-ObjID-1=1");
		Play.Do("tap PlayBtn");
		while (GameResultManager.PlayedTime < 20.3f) Play.Steer(0.04f);
		// Pause for two seconds, then resume with 3.2 s for the count. One more second of play
		// must then show the goal that follows, Run for 0.5 minutes.
		Play.Do("tap PauseBtn", "wait 2", "tap ResumeBtn", "wait 3.2");
		Play.Steer(1);
		Assert.Contains("ObjectiveText: Run for 0.5 minutes", Play.Show());
	}

	[Fact]
	public void Results ()
	{
		Play.Start("tuto_run=1");
		// Right then left for 0.6 s each makes one recovered teeter. The one-second right touch
		// then causes a fall, and SkipBtn passes the save-me offer to reach the results.
		var s = Play.Do("tap PlayBtn", "touch 700 700 0.6", "touch 100 100 0.6", "touch 700 700 1", "wait 3", "tap SkipBtn", "wait 0.5", "show");
		Assert.Contains("Objective: Recover from 1 teeters\nReward: Coins: 15 | Save Me:0\nDone: tick", s);
		Assert.True(s.Contains("CharLoseImage: fallen-Lila") && s.Contains("NextBtn") && !s.Contains("StatsTabBtn"));
		int score = GameResultManager.scoreAmount, meters = (int)GameResultManager.meterRunAmount;
		// With no earlier scores, the record and the all-scores total both equal this run's score.
		// Lila's distance is the rounded meters, while the results screen shows the meters
		// truncated.
		Assert.Equal(new[] { score, score, Mathf.RoundToInt(GameResultManager.meterRunAmount) },
			new[] { Pref("last-record-Score"), Pref("playerAllScores"), Pref("Lila-distance") });
		s = Play.Do("tap NextBtn", "wait 3", "show");
		Assert.True(s.Contains("ResultScore: " + score + "\nResultDistance: " + meters) && s.Contains("StatsTabBtn") && !s.Contains("Objective:"));
		// A half-second touch at the left switches the results panel back to the objectives.
		Assert.Contains("Objective: Reach the rank", Play.Do("touch 100 700 0.5", "wait 0.1", "show"));
		Assert.DoesNotContain("Objective:", Play.Do("tap StatsTabBtn", "show"));
		Assert.Contains("ApproveCharBtn", Play.Do("tap CharactersBtn", "wait 0.1", "show"));
		// Returning to the menu scene must not leave a second __GameAllManager at the root.
		Assert.Single(Host.Roots(), g => g.name == "__GameAllManager");
	}
}
