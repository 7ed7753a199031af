/*
 * Handles in-game menu actions. Escape pauses the game when it is not already paused. The other
 * actions reload scene 0 or 1, or switch the results screen between objectives and stats through
 * static flags on GameResultManager and statsResultManager.
 */
using UnityEngine;

public class inGameMenuManager : MonoBehaviour
{
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape) && !GameSettings.gameIsPaused){
			GameSettings.GamePausedStatic();			
		}
	}

	private void GoToMainMenu()
	{
		Application.LoadLevel(0);
	}

	private void GoToSelectCharMenu()
	{
		// The flag is set before scene 0 loads, so GameMenusManager.Start opens the character menu
		// there.
		GameLevelManager.selectCharMenu = true;
		Application.LoadLevel(0);
	}

	private void ReplayGame()
	{
		Application.LoadLevel(1);
	}

	private void NavigateToObjectives()
	{
		StaticNavigateToObjectives();
	}

	private void NavigateToStats()
	{
		StaticNavigateToStats();
	}

	private void GoNext()
	{
		StaticNavigateToStats();
	}



	public static bool StaticNavigateToObjectives()
	{
		GameResultManager.navigateToStats = false;
		GameResultManager.navigateToObjectives = true;

		return true;
	}

	public static bool StaticNavigateToStats()
	{ 	
		GameResultManager.navigateToObjectives = false;
		GameResultManager.navigateToStats = true;

		statsResultManager.showRankStat = true;
		statsResultManager.showStatsCounters = true;

		return true;
	}


}
