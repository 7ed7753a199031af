// Test helper: launches the example (scene 0) on fresh in-memory prefs and plays the player's commands.
using System.IO;
using UnityEngine;

static class Play
{
	static readonly StringWriter log = new StringWriter();

	// A fresh launch; prefs ("key=value") are what earlier sessions saved.
	public static void Start (params string[] prefs)
	{
		Host.Reset();
		Host.PrefsPath = null;
		PlayerPrefs.DeleteAll();
		GameSettings.gameIsPaused = false;
		GameLevelManager.selectCharMenu = GameLevelManager.selectLevelMenuFromPlay = false;
		GameMenusManager.selectCharMenuActive = mainCamera.selectCameraPos = mainCamera.selectLevelPos = false;
		SuperIAB.TestPaid = Tutorial.tutoIsRun = CheckObjectivesIsDone.UnlockLevel = false;
		Player.teeterTime = 0; Player.playerFallStatic = false; Player.reseTTAnim = true;
		GameAttrebutesManager.playerCoins = GameAttrebutesManager.playerAllScores = 0;
		GameAttrebutesManager.saveMeNumber = 3;
		GamePlayerManager.charHolderID = 0; GamePlayerManager.charUnlocked = false;
		GameResultManager.levelIDHolder = GameResultManager.replayCounter = GameResultManager.reachedRank = 0;
		GameResultManager.scoreAmount = 0; GameResultManager.PlayedTime = GameResultManager.meterRunAmount = 0;
		Random.InitState(1);
		foreach (var p in prefs) { var kv = p.Split('='); PlayerPrefs.SetInt(kv[0], int.Parse(kv[1])); }
		Host.Out = log;
		Scenes.Start();
	}

	// Runs the command lines; returns what they printed.
	public static string Do (params string[] lines)
	{
		log.GetStringBuilder().Clear();
		foreach (var l in lines) Commands.Run(l);
		return log.ToString().Replace("\r", "");
	}

	public static string Show () { return Do("show"); }

	public static int Pref (string key) { return PlayerPrefs.GetInt(key); }

	// The player holds the runner on the green line with short touches for that long.
	public static void Steer (float seconds)
	{
		for (float t = 0; t < seconds; t += 0.04f)
			Do(Player.teeterTime > 0.04f ? "touch 100 100 0.02" : Player.teeterTime < -0.04f ? "touch 700 700 0.02" : "wait 0.04");
	}
}
