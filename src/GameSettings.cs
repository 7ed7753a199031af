/*
 * Runs one level. Awake resets the shared result counters, reads the level and character ids from
 * PlayerPrefs, and spawns the room, treadmill and character at named child spawn points. While not
 * paused, FixedUpdate advances the timer, score, rank and coin progress, the distance and the
 * idle-move timer. gameOver drives the save-me countdown, and gameDone shows the results. Other
 * scripts pause and resume through the static instance. After Awake, only GameResumeDelay's
 * three-second countdown clears gameIsPaused. Rank data is table-driven: curRankMeterId indexes
 * GeneralDoblings, GreenDoblings, needPointToGetCoins, perRankCoins and rankMeters, so each needs
 * as many entries as ranks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameSettings : MonoBehaviour {
	
	public float starterTimeToAroundWellevexCoins = 60;
	public float generalScorePerInSec = 1f;//1 score per second
	/// <summary>
	/// Seconds between steps of the general rate. Each step adds one point per second to
	/// generalScorePerInSec. The value is replaced from GeneralDoblings at every rank-up.
	/// </summary>
	public float generalTimeScoreForDoubling = 30f;
	public float greenScorePerInSec = 10f; //10 score per seccond
	public float greenTimeScoreForDoubling = 5f; //per 5s score doubled :)
	private float getedScoreNeedTogetCoin=1;
	/// <summary>
	/// The score span of the current rank. AchiermentBar divides by it to fill the progress bar.
	/// </summary>
	public float needPointToGetCoin=1000;
	public int perGetCoin=5;
	/// <summary>
	/// The price of the next save-me. It doubles after each use, so the costs run 1, 2, 4 and so
	/// on.
	/// </summary>
	public int saveMeUsageNumbers = 1;
	
	
	public bool saveMeCounterIsRun = true;
	public float saveMeCounterTime = 3f;
	/// <summary>
	/// A short start delay before Update begins checking whether the tutorial should run.
	/// </summary>
	private float timerRun = 0.05f;
	/// <summary>
	/// Set false when the pause button pauses and true when a resume countdown starts, so the same
	/// button alternates between pausing and resuming.
	/// </summary>
	private bool canResume = true;
	/// <summary>
	/// Seconds left to play the rank animation. GetCoin sets it to 1 on each rank-up.
	/// </summary>
	private float counterAnim = 1;
	
	public GameSettings ThisInstance;
	/// <summary>
	/// Awake fills this from the ThisInstance field, so that field must be assigned for the static
	/// wrappers to work.
	/// </summary>
	public static GameSettings instance = null;
	
	[HideInInspector]
	public float autoCharacterMoveAfterTimeRest;
	[HideInInspector]
	public bool autoCharacterMoveCan;
	public float autoCharacterMoveAfterTime;
	
	
	public GameObject gameAllManager;
	public ManageLvlObjectives lvlObjectivesCheck;
	public GameLevelManager gameLevelManagerScript;
	public GamePlayerManager gamePlayerManagerScript;
	
	public GameObject CurCharacter;
	[HideInInspector]
	public GameObject character;
	
	public GameObject CurRoom;
	
	public GameObject CurTreadmill;
	[HideInInspector]
	public GameObject treadmill;
	
	public static bool gameIsPaused = false;
	public bool gameOver = false;
	public bool gameDone = false;
	
	[HideInInspector]
	public int aroundedWellevexCoins = 0;
	public int lastObtainWellevexCoins = 0;
	
	[HideInInspector]
	public float generalTimeScoreForDoublingRest=0;
	[HideInInspector]
	public float greenScorePerInSecHolder;
	[HideInInspector]
	public float greenTimeScoreForDoublingRest=0;
	
	[HideInInspector]
	public float aroundedScores = 0;
	[HideInInspector]
	public float aroundedScoresRest = 0;
	[HideInInspector]
	public bool canGetGreenScore;
	
	public GameObject pauseMenuGameObject;
	public bool pauseMenuIsShow;
	public GameObject achiermentBar;
	public Animator ranksAnimator;
	public Sprite[] ranks;
	
	public UISprite curRank;
	public int currentRankKey;
	
	/// <summary>
	/// Re-read from PlayerPrefs every frame in Update, so purchases made in the shop take effect at
	/// once.
	/// </summary>
	public int saveMeHave=0;
	
	public bool saveMeMenuIsShow = false;
	[HideInInspector]
	public float saveMeCounterTimeRest=0;
	public UISprite saveMeCounterProgressBar;
	public UILabel saveMeCounterAmount;
	public GameObject saveMeGameObject;
	
	
	public Player characterScript;
	
	public UILabel getCoins;
	public SpriteRenderer showCurrentRank;
	public UILabel allGetPoints;
	public UILabel currentPoints;
	
	public UILabel min;public UILabel sec;public UILabel millSec;
	
	public int lvlId;
	
	/// <summary>
	/// Meters per second, taken as the rank's rankMeters entry times 2.
	/// </summary>
	public float perMeterStartByRank=0;
	public float meterCounter;
	public UILabel runnedMeter;
	private int curRankMeterId;
	
	public GameObject medalsTable;
	public GameObject[] medalsOnLED;
	
	public GameObject resultMenuRoot;
	
	public GameObject shopMenu;
	private bool openShopMenu;
	
	public UIPanel saveMeUIPanel;
	public GameObject teeterRightAlarm;
	public UI2DSprite teeterRightAlarmSprite;
	public GameObject teeterLeftAlarm;
	public UI2DSprite teeterLeftAlarmSprite;
	
	public Tutorial tutorialScript;
	
	//for timer in game
	private System.DateTime gameTime = new System.DateTime();
	/// <summary>
	/// Running time from earlier unpaused stretches. gameTime marks the wall-clock start of the
	/// current stretch.
	/// </summary>
	private System.TimeSpan pauseTimerHolder = new System.TimeSpan();
	
	private System.TimeSpan spanAll = new System.TimeSpan();
	
	public UI2DSprite resumeNumbers;
	public Sprite threeSprite;
	public Sprite twoSprite;
	public Sprite oneSprite;
	
	public List<float> rankMeters = new List<float>();
	
	#region: to get coins per rank
	public float[] GeneralDoblings;
	public float[] GreenDoblings;
	public float[] needPointToGetCoins;
	public int[] perRankCoins;
	/// <summary>
	/// The cumulative score at which the next rank is reached, compared against the total score
	/// rather than the per-rank score.
	/// </summary>
	private float scoreNeedHolder=0;
	#endregion: END/to get coins per rank
	
	
	void Awake () {
		instance = ThisInstance;
		// Static fields keep their values across scene loads, so every result counter is cleared
		// for the new run.
		GameResultManager.PlayedTime = 0;
		GameResultManager.SaveMeCounter = 0;
		GameResultManager.teeterCounter = 0;
		GameResultManager.stayInGreenLineTime = 0;
		GameResultManager.stayInGreenLineTimeHolder.Clear();
		statsResultManager.showRankStat = false;
		GameResultManager.PlayedWithOutTeeterTime = 0;
		GameResultManager.reachedRank=0;
		GameResultManager.coinsGetedInThisLvl = 0;
		GameResultManager.PlayedWithOutTeeterTimeHolder.Clear();
		
		//fix Bug :) You cant add obj when Play lvl Agin
		GameResultManager.CheckhaveGetObjectives=false;
		ManageObjectiveResult.countObjectivesIsDone = 0;
		
		saveMeHave = GameAttrebutesManager.saveMeNumber;
		
		GameLevelManager.selectCharMenu = false;
		
		meterCounter = 0;
		
		
		lastObtainWellevexCoins = PlayerPrefs.GetInt("playerCoins");
		
		gameTime = System.DateTime.Now;
		
		if(PlayerPrefs.HasKey("levelId")) lvlId = PlayerPrefs.GetInt("levelId"); else lvlId = 0;
		
		gameAllManager = GameObject.Find("__GameAllManager");
		// Without the persistent manager object, the first scene is loaded and the rest of Awake
		// is skipped.
		if(gameAllManager){
			gameLevelManagerScript = gameAllManager.GetComponent<GameLevelManager>();
			gamePlayerManagerScript = gameAllManager.GetComponent<GamePlayerManager>();
		}else{
			Application.LoadLevel(0);
			return;
		}
		
		gameIsPaused = false;
		
		if(GameObject.Find("getCoins"))
			getCoins = GameObject.Find("getCoins").GetComponent<UILabel>();
		
		curRank = GameObject.Find("currentRank").GetComponent<UISprite>();
		
		if(GameObject.Find("allGetPoints"))
			allGetPoints = GameObject.Find("allGetPoints").GetComponent<UILabel>();
		currentPoints = GameObject.Find("currentPoints").GetComponent<UILabel>();
		
		runnedMeter = GameObject.Find("RunnedMeter").GetComponent<UILabel>();
		
		//No Sleeping
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		
		//=====INSTANTIATE
		if(PlayerPrefs.HasKey("charSelectedId")){
			// The saved id indexes GameLevelManager's list. The fallback takes element 0 of
			// GamePlayerManager's list.
			CurCharacter = gameLevelManagerScript.characters[PlayerPrefs.GetInt("charSelectedId")];
		}else{
			CurCharacter = gamePlayerManagerScript.characters[0];
		}
		// lvlId indexes both the rooms and the treadmills, so the two arrays must line up per
		// level.
		CurRoom = gameLevelManagerScript.rooms[lvlId];
		
		CurTreadmill = gameLevelManagerScript.treadmills[lvlId];
		
		GameObject roomGO = Instantiate(CurRoom, Vector3.zero, Quaternion.identity) as GameObject;
		treadmill = Instantiate(CurTreadmill, Vector3.zero, Quaternion.identity) as GameObject;
		character = Instantiate(CurCharacter, Vector3.zero, Quaternion.identity) as GameObject;
		//=====END / INSTANTIATE
		
		character.GetComponent<Player>().enabled = true;
		characterScript = character.GetComponent<Player>();
		
		if (!roomGO || !treadmill || !character) {
			Debug.LogError("'Room' or 'Treadmill' or 'Character' gameobject is not set!");
			gameIsPaused = true;
		}else{
			// The treadmill goes to the room's "treadmillSpawn" child, and the character goes to
			// "rollBody/TreadmillCharSpawn" on the treadmill.
			treadmill.transform.position = roomGO.transform.FindChild("treadmillSpawn").transform.position;
			character.transform.position = treadmill.transform.FindChild("rollBody").FindChild("TreadmillCharSpawn").transform.position;
			
		}
		
		saveMeCounterTimeRest = saveMeCounterTime;
		
		achiermentBar = GameObject.Find("achiermentBar");
		
		autoCharacterMoveAfterTimeRest = autoCharacterMoveAfterTime;
		
		// The first rank's intervals are used for the initial countdowns.
		generalTimeScoreForDoublingRest = GeneralDoblings[0];
		greenTimeScoreForDoublingRest = GreenDoblings[0];
		greenScorePerInSecHolder = greenScorePerInSec;
		
		resumeNumbers.sprite2D = null;
		
		// For example, a first entry of 1.5 gives 3 meters per second.
		perMeterStartByRank = rankMeters[0] * 2;
		
		//ranks
		needPointToGetCoin = needPointToGetCoins[0];
		// The first threshold equals the first rank's span; GetCoin adds later spans to it.
		scoreNeedHolder = needPointToGetCoins[0];
		perGetCoin = perRankCoins[0];
		//end/ranks
	}
	
	void FixedUpdate () {
		
		if(!gameIsPaused){
			GameTimer();
			AchiermentBar();
			ScoreCounter();
			GetCoin();
			
			autoCharacterMoveAfterTimeRest -= Time.deltaTime;
			if(autoCharacterMoveAfterTimeRest <= 0){
				autoCharacterMoveCan = true;
			}
			
			RunnedMeterFunction();
			
			GameResultManager.PlayedWithOutTeeterTime += Time.deltaTime;
		}else{
			//For Timer that not going on
			gameTime = System.DateTime.Now;
			// Carrying the elapsed span and restarting gameTime each paused step keeps paused
			// wall-clock time out of the displayed timer.
			pauseTimerHolder = spanAll;
		}
		
		// SaveMe runs on every fixed step while gameOver is set. It keeps the game paused and
		// ticks the countdown.
		if(gameOver){
			saveMeCounterIsRun = true;
			saveMeMenuIsShow = true;
			SaveMe();
			
			characterScript.characterAnim.speed=0;
		}else{
			saveMeCounterIsRun = false;
		}
		
		if(gameDone){
			GameDown();
		}
	}
	
	void Update () {
		timerRun -= Time.deltaTime;
		if (timerRun <= 0) {
			// GetInt returns 0 for a missing key, so the tutorial is enabled on each frame until
			// "tuto_run" is stored as non-zero.
			if(PlayerPrefs.GetInt("tuto_run")==0)
				tutorialScript.enabled = true;
		}
		
		
		saveMeHave = PlayerPrefs.GetInt("saveMeNumber");
		
		// Pressing O pauses and ends the level at once.
		if(Input.GetKeyDown(KeyCode.O)){
			gameIsPaused = true;
			gameDone = true;
		}
		
	}
	
	#region: Game Timer
	void GameTimer () {
		GameResultManager.PlayedTime += Time.deltaTime;
		
		//Really-time
		System.DateTime gameTimeCurrent = System.DateTime.Now;
		// The current stretch is added to the carried time. For example, 40 s before a pause plus
		// 5 s since resuming shows 45 s.
		spanAll = gameTimeCurrent.Subtract(gameTime) + pauseTimerHolder;
		//End/Really-time
		
		min.text = spanAll.Minutes.ToString("00");
		sec.text = spanAll.Seconds.ToString("00");
		// Milliseconds are shown as hundredths, so 437 ms displays as "43". TimeSpan.Minutes wraps
		// at 60.
		millSec.text = (spanAll.Milliseconds/10).ToString("00");
	}
	#endregion: End/game Timer
	
	#region: Game Down to show result
	void GameDown () {
		saveMeGameObject.SetActive(false);
		characterScript.characterAnim.speed = 0;
		
		resultMenuRoot.SetActive(true);
	}
	#endregion: End/Game Down
	
	#region: for ScoreCounter
	void RunnedMeterFunction()
	{
		// For example, 12.7 meters displays as "12 m".
		meterCounter += Time.deltaTime * perMeterStartByRank;
		runnedMeter.text = ((int)meterCounter).ToString("0 m");
		
		GameResultManager.meterRunAmount = meterCounter;
	}
	
	/// <summary>
	/// The general rate grows by one each interval. While canGetGreenScore is set, the green rate
	/// doubles each greenTimeScoreForDoubling seconds; for example, 10 becomes 20 after 5 s and 40
	/// after 10 s. Leaving green restores both its rate and its interval. Both rates add to the
	/// total and to the per-rank score.
	/// </summary>
	void ScoreCounter () {
		
		generalTimeScoreForDoublingRest -= Time.deltaTime;
		if(generalTimeScoreForDoublingRest <= 0){
			generalScorePerInSec++;
			generalTimeScoreForDoublingRest = generalTimeScoreForDoubling;
		}
		aroundedScores += Time.deltaTime * generalScorePerInSec;
		aroundedScoresRest += Time.deltaTime * generalScorePerInSec;
		
		if(canGetGreenScore){
			greenTimeScoreForDoublingRest -= Time.deltaTime;
			if(greenTimeScoreForDoublingRest <= 0){
				greenScorePerInSec = greenScorePerInSec*2;
				greenTimeScoreForDoublingRest = greenTimeScoreForDoubling;
			}
			aroundedScores += Time.deltaTime * greenScorePerInSec;
			aroundedScoresRest += Time.deltaTime * greenScorePerInSec;
		}else{
			greenTimeScoreForDoublingRest = greenTimeScoreForDoubling;
			greenScorePerInSec = greenScorePerInSecHolder;
		}
	}
	#endregion: End/for ScoreCounter
	
	#region: Pause Menu
	public void GamePausedBtn()
	{
		// Pausing is ignored while the save-me menu is shown. The second press only resumes after
		// the first press paused.
		if(!gameIsPaused && !saveMeMenuIsShow && canResume){
			GamePaused();
			canResume = false;
		}else if(!saveMeMenuIsShow && gameIsPaused && !canResume){
			ResumeGame();
		}
	}
	
	/// <summary>
	/// Static entry points forward to instance. Each one returns true.
	/// </summary>
	public static bool GamePausedStatic()
	{
		instance.GamePaused();
		return true;
	}
	
	public void GamePaused () {
		pauseMenuGameObject.SetActive(true);
		
		gameIsPaused = true;
		pauseMenuIsShow = true;
		characterScript.characterAnim.speed = 0;
	}
	
	public static bool ResumeGameStatic()
	{
		instance.ResumeGame();
		return true;
	}
	
	/// <summary>
	/// Does nothing unless the game is paused and the level is not done.
	/// </summary>
	public void ResumeGame () {
		if(!gameDone && gameIsPaused){
			StartCoroutine(GameResumeDelay(3));
		}
	}
	
	public static bool GamePausedTutoStatic()
	{
		instance.GamePausedTuto();
		return true;
	}
	
	/// <summary>
	/// Pauses without showing the pause menu.
	/// </summary>
	public void GamePausedTuto()
	{
		gameIsPaused = true;
		characterScript.characterAnim.speed = 0;
	}
	
	public static bool GameResumeTutoStatic()
	{
		instance.GameResumeTuto();
		return true;
	}
	
	public void GameResumeTuto()
	{
		if(!gameDone && gameIsPaused){
			StartCoroutine(GameResumeDelay(3));
		}
	}
	
	#endregion: End/Pause Menu
	
	
	
	#region: Save Me
	
	/// <summary>
	/// Works only while the countdown has not run out. If enough save-mes are held, one is spent,
	/// the character is restored and play resumes after the three-second countdown; otherwise the
	/// shop opens. For example, with 3 held and a price of 1, 2 are left and the next price is 2.
	/// </summary>
	public void SaveMeUsed()
	{
		if(saveMeCounterTimeRest >= 0){
			
			if(saveMeUsageNumbers <= saveMeHave){
				
				GameResultManager.SaveMeCounter++;
				
				characterScript.timeInTeeter = characterScript.timeCanInteetersMax;
				characterScript.characterCanChengeDir = false;
				
				
				StartCoroutine(GameResumeDelay(3));
				
				
				// The countdown is refilled for the next fall.
				saveMeCounterTimeRest = saveMeCounterTime;
				//going to Start position
				StartCoroutine(repositionChar(0.1f));
				
				saveMeHave -= saveMeUsageNumbers;
				GameAttrebutesManager.saveMeNumber = saveMeHave;
				PlayerPrefs.SetInt("saveMeNumber", saveMeHave);
				
				saveMeUsageNumbers = saveMeUsageNumbers * 2;
				
				//get back defualt animation
				characterScript.characterAnim.SetFloat("teeter",0);
				characterScript.characterAnim.SetBool("fall",false);
				Player.teeterTime = 0;
				// Clearing gameOver stops FixedUpdate from calling SaveMe, so the countdown stops.
				gameOver = false;
				Player.playerFallStatic = false;
				
			}else{
				//go to store
				BuySaveMe();
			}
		}
	}
	
	/// <summary>
	/// Moves the character to z = -10 with a fast animation for t seconds. It is then put back at
	/// the treadmill spawn point and the animation is stopped.
	/// </summary>
	public IEnumerator repositionChar(float t){
		character.transform.position = new Vector3(character.transform.position.x, character.transform.position.y, -10);
		characterScript.characterAnim.speed = 10;
		yield return new WaitForSeconds(t);
		character.transform.position = treadmill.transform.FindChild("rollBody").FindChild("TreadmillCharSpawn").transform.position;
		characterScript.characterAnim.speed = 0;
	}
	
	public void BuySaveMe()
	{
		// Hiding the panel with alpha keeps it active. openShopMenu freezes the countdown in
		// SaveMe until CloseShopMenu runs.
		saveMeUIPanel.alpha = 0;
		shopMenu.SetActive(true);
		openShopMenu = true;
		
		print("Open Buy Save me! Menu. REMEMBER: after back from buy saveme menu Return SAVEMECOUNTERISRUN To True");
	}
	
	public void CloseShopMenu()
	{
		saveMeUIPanel.alpha = 1;
		shopMenu.SetActive(false);
		openShopMenu = false;
	}
	
	#endregion: End/Save Me
	
	#region: Resume Game Util
	
	/// <summary>
	/// Counts down in real time. Each of the digits 3, 2 and 1 shows for one second while p sets
	/// the total length; every call passes 3. Only after the full wait are the pause flags cleared
	/// and movement allowed, so a second resume started in the meantime runs its own countdown
	/// alongside.
	/// </summary>
	public IEnumerator GameResumeDelay (int p) {
		
			canResume = true;
			
			pauseMenuGameObject.SetActive(false);
			saveMeGameObject.SetActive(false);
			
			float threeEndTime = Time.realtimeSinceStartup+1;
			float twoEndTime = Time.realtimeSinceStartup+2;
			float oneEndTime = Time.realtimeSinceStartup+3;
			float pauseEndTime = Time.realtimeSinceStartup + p;
			while (Time.realtimeSinceStartup < pauseEndTime)
			{
				// The app went to the background and the pause menu is back: its Resume counts again.
				if(pauseMenuGameObject.activeSelf){
					resumeNumbers.sprite2D = null;
					yield break;
				}
				if(Time.realtimeSinceStartup <= threeEndTime){
					resumeNumbers.sprite2D = threeSprite;
					resumeNumbers.width = (int)threeSprite.rect.width;
					resumeNumbers.height = (int)threeSprite.rect.height;
					
				}else if(Time.realtimeSinceStartup <= twoEndTime){
					resumeNumbers.sprite2D = twoSprite;
					resumeNumbers.width = (int)twoSprite.rect.width;
					resumeNumbers.height = (int)twoSprite.rect.height;
					
				}else if(Time.realtimeSinceStartup <= oneEndTime){
					resumeNumbers.sprite2D = oneSprite;
					resumeNumbers.width = (int)oneSprite.rect.width;
					resumeNumbers.height = (int)oneSprite.rect.height;
				}
				// Yielding waits one frame before the digit is checked again.
				yield return 0;
			}
			gameIsPaused = false;
			saveMeMenuIsShow = false;
			pauseMenuIsShow = false;
			resumeNumbers.sprite2D = null; //for turn off image
			characterScript.playerCanMove = true;
	}
	
	
	void OnApplicationPause (bool pauseStatus) {
		saveMeCounterIsRun = false;
		
		// Going to the background opens the pause menu, except while the save-me menu is shown,
		// the level is done or the tutorial runs.
		if(pauseStatus && !saveMeMenuIsShow && !gameDone && !Tutorial.tutoIsRun){
			GamePaused();
		}
	}
	
	#endregion: End/Resume Game Util
	
	
	#region: for Achierment Bar and coins
	void AchiermentBar () {
		GameResultManager.scoreAmount = (int)aroundedScores;
		currentPoints.text = aroundedScores.ToString("0");
		ManageLvlObjectives.EarnedScore = (int)aroundedScores;
		
		// For example, 250 points into a span of 1000 fills the bar to 0.25.
		float fillScore = aroundedScoresRest/needPointToGetCoin;
		achiermentBar.GetComponent<UIProgressBar>().value = fillScore;
	}
	
	void GetCoin () {
		#region: per rank obtain
		// The rank-up happens when the total score reaches the cumulative threshold and a higher
		// rank index exists. It awards perGetCoin, then loads the next rank's coins, intervals,
		// span and speed. For example, with spans of 1000 and 2000, the next threshold becomes
		// 3000.
		if(aroundedScores >= scoreNeedHolder && curRankMeterId < (ranks.Length - 1)){
			
			GameResultManager.coinsGetedInThisLvl += perGetCoin;
			GameAttrebutesManager.saveNewAttrs(perGetCoin,0,0);
			if(curRankMeterId < (ranks.Length - 1))
				curRankMeterId++;
			
			lastObtainWellevexCoins += perGetCoin;
			
			perGetCoin = perRankCoins[curRankMeterId];
			
			//for doubling
			generalTimeScoreForDoubling = GeneralDoblings[curRankMeterId];
			greenTimeScoreForDoubling = GreenDoblings[curRankMeterId];
			scoreNeedHolder += needPointToGetCoins[curRankMeterId];
			needPointToGetCoin = needPointToGetCoins[curRankMeterId];
			getedScoreNeedTogetCoin = needPointToGetCoin/aroundedScoresRest;
			perMeterStartByRank = rankMeters[curRankMeterId] * 2;
			counterAnim = 1f;
			//end/fo doubling
			
			aroundedScoresRest = 0;
			
			// currentRankKey advances alongside and selects the rank icon and the medal.
			if(currentRankKey < ranks.Length) 
			currentRankKey++;
		}
		#endregion: End/per rank obtain
		
		// A missing icon at index 0 clears the sprite. Any other missing or out-of-range index
		// shows element 10.
		if(currentRankKey < ranks.Length && ranks[currentRankKey])
		{
			curRank.spriteName = ranks[currentRankKey].name;
			GameResultManager.reachedRank = currentRankKey;
			curRank.width = (int)ranks[currentRankKey].rect.width;
			curRank.height = (int)ranks[currentRankKey].rect.height;
		}else if(currentRankKey == 0)
		{
			curRank.spriteName = null;
		}else{
			curRank.spriteName = ranks[10].name;
		}
		
		
		// The rank animation plays for about one second after each rank-up.
		counterAnim -= Time.deltaTime;
		if(counterAnim >= 0){
			ranksAnimator.SetBool("runAnim", true);
		}else{
			ranksAnimator.SetBool("runAnim", false);
		}
		
		// Medals for earlier ranks stay on, because nothing here turns them off.
		if(medalsOnLED[currentRankKey])
			medalsOnLED[currentRankKey].SetActive(true);
		
		if(allGetPoints)
			allGetPoints.text = lastObtainWellevexCoins.ToString();
		
		if(getCoins)
			getCoins.text = perGetCoin.ToString();
	}
	#endregion: End/for Achierment Bar and coins
	
	#region: For Save Me Menu Timer For SHOW as boolean
		/// <summary>
		/// Called on every fixed step during gameOver. The countdown stops while the pause menu is
		/// shown and freezes while the shop is open. The bar fill is the remaining fraction; for
		/// example, 1.5 s of 3 s gives 0.5. Dropping below zero sets gameDone, which makes
		/// FixedUpdate show the results.
		/// </summary>
		void SaveMe () {
			saveMeCounterAmount.text = saveMeUsageNumbers.ToString();
			
			gameIsPaused = true;
			saveMeGameObject.SetActive(true);
			
			if(saveMeCounterIsRun && !pauseMenuIsShow){
				if(!openShopMenu){
					saveMeCounterTimeRest -= Time.deltaTime;
				}

				float saveMeTimerNow = saveMeCounterTimeRest/saveMeCounterTime;
				saveMeCounterProgressBar.fillAmount = saveMeTimerNow;
				
				if(saveMeCounterTimeRest <0){
					gameDone = true;
				}
				
			}
		}
		
		/// <summary>
		/// With the default 3 s total, one call leaves the countdown at or below zero, so the next
		/// counting step ends the level and SaveMeUsed stops accepting.
		/// </summary>
		void CutSaveMeCounter()
		{
			saveMeCounterTimeRest -= 3f;
		}
	#endregion: End/For Save Me Menu Timer For SHOW as boolean
	
	/*---------- Result Menu Functions ------------*/
	void backToMainMenu()
	{
		// Scene 0 is loaded.
		Application.LoadLevel(0);
	}
}
