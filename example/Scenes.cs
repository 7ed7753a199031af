// The game's two scenes built in code, as Unity would load them: the objects the scripts look up by
// name, tag or child name, with the fields a scene's inspector holds and named placeholder art.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Ranks = gameAchievementsManager.InventoryItem.Ranks;
using CharNames = gameAchievementsManager.InventoryItem.CharNames;

public static class Scenes
{
	/// <summary>
	/// The order of this array is the character index throughout this class. Character(i) builds
	/// prefab i, and Prices[i] sets its unlock cost. CharBtn-&lt;name&gt; sends i with
	/// SetSelectedChar, and the fallen-&lt;name&gt; textures in scene 1 follow the same order.
	/// </summary>
	public static readonly string[] Chars = { "Lila", "John", "Rita", "James", "Alex" };
	/// <summary>
	/// Runs parallel to Chars, so both arrays need the same length. Character copies Prices[i] into
	/// UnlockCoinNeed, which makes Lila cost 0 and Alex 400.
	/// </summary>
	static readonly int[] Prices = { 0, 10, 60, 150, 400 };
	// Per level: objectives 0-3 (their type and target), then objective 4, the score that unlocks the next level.
	static readonly string[][] Goals = {
		new[] { "rank 1", "green 3", "teeter 1", "saveme 1", "score 60" },
		new[] { "record", "calm 8", "fast 20", "play 0.5", "score 120" },
		new[] { "with John 40", "replay 1", "rank 2", "every", "score 180" },
		new[] { "green 5", "teeter 2", "play 1", "record", "score 240" },
		new[] { "with Rita 60", "saveme 2", "calm 15", "rank 3", "score 300" },
		new[] { "fast 15", "replay 2", "teeter 3", "green 8", "score 360" },
		new[] { "rank 4", "play 1", "every", "all", "score 420" },
	};

	// What the scenes' animation clips do to the screen: an object named here is on screen only while
	// the rule holds for its Animator (on it or on its parent).
	public static readonly Dictionary<string, Func<Animator, bool>> Animated = new()
	{
		["CharMenu"] = a => a.GetBool("ShowMenuChar"),
		["LevelMenu"] = a => a.GetBool("showLVLMenu"),
		["SocialLinks"] = a => a.GetInteger("status") == 2,
		["ObjectivePanel"] = a => a.GetBool("goUp"),
		["ObjectivesResult"] = a => a.GetBool("showObjctMenu") || a.GetBool("navigateToObjctMenu"),
		["Stats"] = a => a.GetBool("showAchivMenu") || a.GetBool("navigateToAchivMenu"),
	};

	/// <summary>
	/// Pairs each scene index with the method that builds it. Menu and Run both make every object
	/// from scratch through the helpers at the end of this class.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene(0, Menu);
		Host.RegisterScene(1, Run);
	}

	// What the example does on launch (after setting Host.PrefsPath): scene 0, then its first frame.
	public static void Start()
	{
		// Both builders are bound before the first load, so index 0 already has a builder when
		// LoadFirstScene is called.
		Register();
		Host.LoadFirstScene(0);
		Host.Frame();
	}

	// ---- scene 0: the main menu
	static void Menu()
	{
		// Prefabs come first because the managers below hold references to them. There is one
		// character per Chars entry and one room and treadmill per Goals row, so rooms[l] and
		// mills[l] belong to level l + 1.
		var chars = new GameObject[Chars.Length];
		for (int i = 0; i < chars.Length; i++) chars[i] = Character(i);
		var rooms = new GameObject[Goals.Length];
		var mills = new GameObject[Goals.Length];
		for (int l = 0; l < rooms.Length; l++) { rooms[l] = Room(l); mills[l] = Treadmill(l); }
		var row = Row();

		var all = Go("__GameAllManager");
		var glm = all.AddComponent<GameLevelManager>();
		// One level number per Goals row; the seven entries line up with rooms and treadmills by
		// index.
		glm.levelNumbers = new[] { 1, 2, 3, 4, 5, 6, 7 };
		glm.rooms = rooms;
		glm.treadmills = mills;

		var main = Go("__mainManager");
		var gpm = main.AddComponent<GamePlayerManager>();
		main.AddComponent<GameAttrebutesManager>();
		var gom = main.AddComponent<GameObjectivesManager>();
		// LevelsData returns a new array on each call, and Run calls it again. Each scene
		// therefore owns its own objectives data, built from the same Goals table.
		gom.LevelsObjectives = LevelsData();
		var ach = main.AddComponent<gameAchievementsManager>().Achievements;
		ach.Add(new(0, 0, 1, "First steps", 0, 0, 100, CharNames.AnyOne, false, 0, 0, Ranks.On_Form, 0, 0, 0, 0, 0, false, false, false, 10, 0));
		ach.Add(new(1, 1, 2, "Balance", 0, 1, 0, CharNames.John, true, 10, 2, Ranks.none, 0, 5, 0, 0, 0, false, false, false, 20, 1));
		var gmm = main.AddComponent<GameMenusManager>();

		// The menu camera carries the tag MainCamera, and its AudioSource is the music source that
		// SoundControl receives further down.
		var cam = At("MenuCamera", null, 0, 1.5f, -6);
		cam.tag = "MainCamera";
		var camera = cam.AddComponent<Camera>();
		var music = cam.AddComponent<AudioSource>();
		var mc = cam.AddComponent<mainCamera>();
		// These anchors are plain empties at the root with world positions; mainCamera receives
		// only their transforms.
		mc.cameraLookSpawn = At("CamHomeLook", null, 0, 1, 0).transform;
		mc.selectCharCameraPos = At("CamCharPos", null, 1.5f, 1.2f, -3).transform;
		mc.cameraselectCharLookSpawn = At("CamCharLook", null, 0, 1, 0).transform;
		mc.selectLevelCameraPos = At("CamLevelPos", null, 0, 3, -2).transform;
		mc.cameraLevelLookSpawn = At("CamLevelLook", null, 0, 0.5f, 6).transform;
		Go("UICamera").AddComponent<UICameraPosSetToMainCamera>().mainCamera = camera;
		// No reference to CharSpawn is kept here, so it is reached only by its name.
		At("CharSpawn", null, 0, 0, 0);

		var prev = Go("LevelPreview");
		var gtr = prev.AddComponent<gameTreadmillAndRoomManager>();
		// The level buttons further down send SelectLevel to this LevelPreview object. Its manager
		// reaches the room and treadmill arrays through glm.
		gtr.gameLevelManager = glm;
		gtr.roomPosSpawn = At("RoomSpawn", prev, 0, 0, 6).transform;
		gtr.treadmillPosSpawn = At("TreadmillSpawn", prev, 0, 0, 8).transform;

		var ui = Go("UIRoot");
		Sound(ui);
		var top = Go("TopBar", ui);
		Label("Coins", top).gameObject.AddComponent<manageCoins>();
		Label("SaveMes", top).gameObject.AddComponent<manageGems>();
		var lvl = Label("Level", top);
		// The Level label is both the owner of manageAmounts and its curLevel target.
		lvl.gameObject.AddComponent<manageAmounts>().curLevel = lvl;

		var menu = Go("MainMenu", ui);
		gmm.MainMenuWindow = menu;
		gmm.MainUiPanlPanel = menu.AddComponent<UIPanel>();
		// Each of these buttons sends its function name to __mainManager (main), together with a
		// bracketed caption.
		Button("PlayBtn", menu, main, "GoToGame", "Play");
		Button("LevelsBtn", menu, main, "openLevelMenu", "Levels");
		Button("CharsBtn", menu, main, "showCharSelectedMenu", "Characters");
		Button("ObjectivesBtn", menu, main, "openObjectivesMenu", "Objectives");
		Button("ShopBtn", menu, main, "OpenShopMenu", "Shop");
		Button("CreditsBtn", menu, main, "OpenCreditsMenu", "Credits");
		var snd = Go("SoundControl", menu);
		var sc = snd.AddComponent<SoundControl>();
		sc.mainAudio = music;
		// Sound and vibration buttons target their own control object rather than main, and both
		// sound buttons start active.
		sc.pauseBtn = Button("SoundOffBtn", snd, snd, "PauseSound", "Sound off");
		sc.resumeBtn = Button("SoundOnBtn", snd, snd, "ResumeSound", "Sound on");
		var vib = Go("VibrationControl", menu);
		var vc = vib.AddComponent<VibrationControl>();
		vc.pauseBtn = Button("VibrationOffBtn", vib, vib, "Deactive", "Vibration off");
		vc.resumeBtn = Button("VibrationOnBtn", vib, vib, "Active", "Vibration on");
		// Only the vibration-off button is shown at first.
		vc.resumeBtn.SetActive(false);
		var soc = Go("Social", menu);
		Button("SocialBtn", soc, soc, "ShowHideSocials", "Social").AddComponent<socialsBtn>();
		var links = Go("SocialLinks", soc);
		// The Animator sits on SocialLinks but is held by socialHandler on the parent Social
		// object. Per Animated, the links are on screen only while its status integer is 2.
		soc.AddComponent<socialHandler>().socialAnim = links.AddComponent<Animator>();
		links.AddComponent<SocialBtnsManager>();
		Button("WebsiteBtn", links, links, "OpenIxrerenUrl", "Website");
		Button("YouTubeBtn", links, links, "OpenYouTubeUrl", "YouTube");
		Button("TwitterBtn", links, links, "OpenTwitterUrl", "Twitter");
		Button("FacebookBtn", links, links, "OpenFacebookUrl", "Facebook");

		var cm = Go("CharMenu", ui);
		gmm.selectCharMenu = cm;
		gmm.selectCharMenuUiPanlPanel = cm.AddComponent<UIPanel>();
		// The character menu's panel starts fully transparent, and Animated shows it only while
		// gmm.anim has ShowMenuChar set.
		gmm.selectCharMenuUiPanlPanel.alpha = 0;
		gmm.anim = cm.AddComponent<Animator>();
		var det = Label("CharDetails", cm);
		det.gameObject.AddComponent<TypewriterEffect>();
		det.gameObject.AddComponent<CharGetDetails>();
		Label("CharName", det.gameObject);
		gpm.NeedCoinToUnlock = Label("NeedCoins", cm);
		// No caption is passed, so this button gets no UILabel. The UISprite added next is its
		// only visual, and gpm holds both the sprite and the message component.
		var ok = Button("ApproveCharBtn", cm, main, "ApproveCharFunction");
		gpm.ApproveCharBtnMsg = ok.GetComponent<UIButtonMessage>();
		gpm.ApproveCharBtnSprite = ok.AddComponent<UISprite>();
		gpm.charbtns = new UISprite[Chars.Length];
		for (int i = 0; i < Chars.Length; i++)
		{
			// Each character button sends its index i as an int. Its Selected sprite is stored as
			// both the button's HoverSp and gpm.charbtns[i], so the two refer to one object.
			var b = IntButton("CharBtn-" + Chars[i], cm, main, "SetSelectedChar", i, Chars[i]);
			b.AddComponent<BtnSelectedCharId>();
			var csb = b.AddComponent<charSelectBtns>();
			csb.charId = i;
			csb.HoverSp = gpm.charbtns[i] = Icon("Selected", b, "selected");
		}
		Button("CharShopBtn", cm, main, "OpenShopMenu", "Shop");
		gpm.characters = chars;
		gpm.lockSprite = Art("lock");
		gpm.tickSprite = Art("tick");
		gpm.changeCharParticle = Host.MakePrefab("ChangeCharParticle");

		gmm.gamePlayerManager = gpm;
		// All dialogs start inactive. The no-coins dialog passes null for the second button, so
		// Dialog builds only its OK button.
		gmm.showBuyCharMenu = Dialog("BuyCharDialog", ui, "Buy this character?", main, "BuyYesBtn", "BuyingChar", "Buy", "BuyNoBtn", "CloseBuyMenu", "Cancel");
		gmm.showDontHaveCoin = Dialog("NoCoinsDialog", ui, "Not enough coins", main, "NoCoinsOkBtn", "CloseDontHaveMenu", "OK", null, null, null);
		gmm.quitMenu = Dialog("QuitDialog", ui, "Quit the game?", main, "QuitYesBtn", "QuitGame", "Quit", "QuitNoBtn", "CancelQuit", "Cancel");

		// LevelMenu starts inactive, and Animated ties its visibility to showLVLMenu.
		var lm = Go("LevelMenu", ui, false);
		gmm.selectLevelMenu = lm;
		gmm.animLvlMenu = lm.AddComponent<Animator>();
		for (int l = 0; l < Goals.Length; l++)
		{
			// Buttons send the zero-based index, while names and captions count from one. For l =
			// 2 the object is Level3Btn, it sends 2 and it shows [Level 3].
			var b = IntButton("Level" + (l + 1) + "Btn", lm, prev, "SelectLevel", l, "Level " + (l + 1));
			b.AddComponent<UIButton>();
			var lk = Icon("Lock", b, "lock").gameObject;
			// Level 1 never gets a lock manager, and its lock icon is hidden at once. Every other
			// level's lock is left to levelManageLockStatus with the same index.
			if (l > 0) b.AddComponent<levelManageLockStatus>().levelId = l;
			else lk.SetActive(false);
		}
		Button("LevelPlayBtn", lm, main, "GoToGame", "Play");
		Button("LevelBackBtn", lm, main, "ApproveLevelBtn", "Back");

		var om = Go("ObjectivesMenu", ui, false);
		gmm.showObjectivesMenu = om;
		var cod = om.AddComponent<CheckObjectivesIsDone>();
		// The component is given a reference to itself through thisInstance, here and again on the
		// results screen.
		cod.thisInstance = cod;
		var list = Go("ObjectivesList", om);
		var aom = list.AddComponent<AddObjectiveOnMenu>();
		aom.objectiveManager = gom;
		// The row prefab from Row() is the template this list spawns from, laid out by the UIGrid
		// on the same object.
		aom.ObjectivesPrefab = row;
		aom.TableGrid = list.AddComponent<UIGrid>();
		gmm.ObjectivesMenuScript = aom;
		Go("ObjectivesScrollBar", om).AddComponent<scrollBarObjectiveMenu>();
		Button("ObjectivesBackBtn", om, main, "closeObjectivesMenu", "Back");

		// The shop's Back button messages the closer object passed in: __mainManager here, the
		// GameSettings object in scene 1.
		gmm.shopMenu = Shop(ui, main);

		var cr = Go("Credits", ui, false);
		gmm.CreditsMenu = cr;
		var crc = cr.AddComponent<credits>();
		var scroll = Go("CreditsScroll", cr);
		crc.CreditsScrollViewGameObject = scroll;
		crc.CreditsScrollView = scroll.AddComponent<UIScrollView>();
		Label("CreditsText", scroll, "Design, code, art and sound: the studio | Thanks for running!");
		Button("CreditsBackBtn", cr, main, "CloseCreditsMenu", "Back");
	}

	// ---- scene 1: a run
	static void Run()
	{
		// Scene 1 builds its own row prefab, which the objectives result list uses as its
		// template.
		var row = Row();
		var cam = At("SceneCamera", null, 0, 3, -6);
		var cs = cam.AddComponent<cameraScript>();
		// The front view sits behind the origin looking along +z. The back view mirrors it at z =
		// 6, turned 180 degrees about the y axis so it looks back toward the origin.
		cs.frontPos = new Vector3(0, 3, -6);
		cs.frontRot = Quaternion.identity;
		cs.backPos = new Vector3(0, 3, 6);
		cs.backRot = Quaternion.Euler(0, 180, 0);
		Go("UICamera").AddComponent<UICameraPosSetToMainCamera>().mainCamera = cam.AddComponent<Camera>();

		var gsGo = Go("GameSettings");
		var gs = gsGo.AddComponent<GameSettings>();
		// GameSettings is given itself as ThisInstance, and the HUD, pause and save-me buttons in
		// this scene all message its object gsGo.
		gs.ThisInstance = gs;
		gs.autoCharacterMoveAfterTime = 5;
		// n is the count of Ranks values, and every per-rank table below has n entries indexed by
		// the rank's number. The badges array has n - 1 entries because rank 0 gets no badge.
		int n = Enum.GetValues(typeof(Ranks)).Length;
		gs.ranks = new Sprite[n];
		var badges = new Sprite[n - 1];
		gs.rankMeters = new List<float>();
		gs.GeneralDoblings = new float[n];
		gs.GreenDoblings = new float[n];
		gs.needPointToGetCoins = new float[n];
		gs.perRankCoins = new int[n];
		// Worked example for i = 2: rank meter 1.4, GeneralDoblings 26, GreenDoblings 4.6, 150
		// points needed for coins and 15 coins per rank. Sprite names use the rank's enum name.
		for (int i = 0; i < n; i++)
		{
			gs.ranks[i] = Art("rank-" + (Ranks)i);
			if (i > 0) badges[i - 1] = Art("badge-" + (Ranks)i);
			gs.rankMeters.Add(1 + 0.2f * i);
			gs.GeneralDoblings[i] = 30 - 2 * i;
			gs.GreenDoblings[i] = 5 - 0.2f * i;
			gs.needPointToGetCoins[i] = 50 * (i + 1);
			gs.perRankCoins[i] = 5 * (i + 1);
		}
		var data = Go("ObjectivesData");
		var gom = data.AddComponent<GameObjectivesManager>();
		gom.LevelsObjectives = LevelsData();
		// The objectives checker is added to the same object as this scene's own objectives data.
		gs.lvlObjectivesCheck = data.AddComponent<ManageLvlObjectives>();
		var igm = Go("InGameMenu");
		igm.AddComponent<inGameMenuManager>();

		var ui = Go("UIRoot");
		Sound(ui);
		var hud = Go("HUD", ui);
		// These HUD labels keep no reference here; they are reached only by name.
		Label("currentPoints", hud);
		Label("allGetPoints", hud);
		Label("getCoins", hud);
		Label("RunnedMeter", hud);
		Label("gradient", hud);
		gs.min = Label("TimerMin", hud);
		gs.sec = Label("TimerSec", hud);
		gs.millSec = Label("TimerMs", hud);
		// The rank icon has no sprite name, and only its Animator is kept.
		gs.ranksAnimator = Icon("currentRank", hud, null).gameObject.AddComponent<Animator>();
		Go("achiermentBar", hud).AddComponent<UIProgressBar>();
		gs.medalsTable = Go("MedalsTable", hud);
		gs.medalsOnLED = new GameObject[n];
		// One medal per rank, named Medal-0 upward, all hidden at start.
		for (int i = 0; i < n; i++)
		{
			gs.medalsOnLED[i] = Icon("Medal-" + i, gs.medalsTable, "medal-" + i).gameObject;
			gs.medalsOnLED[i].SetActive(false);
		}
		gs.resumeNumbers = Go("ResumeNumbers", hud).AddComponent<UI2DSprite>();
		gs.threeSprite = Art("3");
		gs.twoSprite = Art("2");
		gs.oneSprite = Art("1");
		// The teeter alarms start inactive. Player.Teeter turns on the side matching the sign of
		// its offset, and EndTeeter turns both off.
		gs.teeterLeftAlarm = Go("TeeterLeftAlarm", hud, false);
		gs.teeterLeftAlarmSprite = Picture(gs.teeterLeftAlarm, "alarm-left");
		gs.teeterRightAlarm = Go("TeeterRightAlarm", hud, false);
		gs.teeterRightAlarmSprite = Picture(gs.teeterRightAlarm, "alarm-right");
		Button("PauseBtn", hud, gsGo, "GamePausedBtn", "Pause");

		var op = Go("ObjectivePanel", ui);
		var omg = op.AddComponent<ObjectiveMustGet>();
		// Per Animated, the objective panel is on screen only while this Animator has goUp set.
		omg.anim = op.AddComponent<Animator>();
		omg.audioFx = op.AddComponent<AudioSource>();
		omg.objectiveManager = gom;
		omg.showObjective = Label("ObjectiveText", op);
		omg.ObjectiveText = omg.showObjective.gameObject;
		omg.ObjectiveTextFading = omg.ObjectiveText.AddComponent<TweenAlpha>();
		omg.ObjectiveTick = Icon("ObjectiveTick", op, "tick").gameObject;
		// The tick starts hidden, like the Done tick on each objective row.
		omg.ObjectiveTick.SetActive(false);
		omg.objectiveProgcessBar = Picture(Go("ObjectiveBar", op), "bar");

		var pm = Go("PauseMenu", ui, false);
		gs.pauseMenuGameObject = pm;
		Label("PauseText", pm, "Paused");
		Button("ResumeBtn", pm, gsGo, "ResumeGame", "Resume");
		Button("PauseMainMenuBtn", pm, gsGo, "backToMainMenu", "Main menu");

		var sm = Go("SaveMePanel", ui, false);
		gs.saveMeGameObject = sm;
		gs.saveMeUIPanel = sm.AddComponent<UIPanel>();
		Label("SaveMeText", sm, "Fallen! Continue?");
		gs.saveMeCounterProgressBar = Icon("SaveMeTimer", sm, "countdown");
		gs.saveMeCounterAmount = Label("SaveMeCost", sm);
		// The cost label and the owned-count label each get a component that points back at the
		// GameSettings object.
		gs.saveMeCounterAmount.gameObject.AddComponent<getNeedSaveMe>().gameSetting = gsGo;
		Label("SaveMeHave", sm).gameObject.AddComponent<playerSaveMeAmount>().gameSetting = gsGo;
		Button("SaveMeBtn", sm, gsGo, "SaveMeUsed", "Use save me");
		Button("SkipBtn", sm, gsGo, "CutSaveMeCounter", "Skip");
		gs.shopMenu = Shop(ui, gsGo);

		var tut = Go("Tutorial", ui);
		var tu = tut.AddComponent<Tutorial>();
		// The Tutorial component starts disabled, and GameSettings holds the reference to it.
		tu.enabled = false;
		gs.tutorialScript = tu;
		tu.tutoObjectMenu = Go("TutorialMenu", tut, false);
		string[] steps = { "Touch the left half of the screen to steer left", "Touch the right half to steer right", "Stay on the green line for more points" };
		// The loop chains the steps: every step but the last gets a Thandler whose NextTutoToOpen
		// is set on the following pass. For i = 0, a handler is added to step 1. For i = 1, that
		// handler is pointed at step 2 and a new one is added there. For i = 2, it is pointed at
		// step 3, the done button is added, and the loop breaks, so step 3 has no handler.
		Thandler last = null;
		for (int i = 0; i < steps.Length; i++)
		{
			// Only the first step starts active.
			var s = Go("TutoStep" + (i + 1), tu.tutoObjectMenu, i == 0);
			Label("TutoText" + (i + 1), s, steps[i]);
			if (last != null) last.NextTutoToOpen = s;
			if (i == steps.Length - 1) { Button("TutoDoneBtn", s, tut, "TutorialDown", "Got it"); break; }
			last = s.AddComponent<Thandler>();
			last.TCurAnimToClose = s.AddComponent<TweenScale>();
			// The closing tween is added in a disabled state.
			last.TCurAnimToClose.enabled = false;
		}

		var res = Go("Results", ui, false);
		gs.resultMenuRoot = res;
		var grm = res.AddComponent<GameResultManager>();
		grm.MenuAnimController = res.AddComponent<Animator>();
		grm.audioFx = res.AddComponent<AudioSource>();
		grm.objectiveManager = gom;
		// Five objectives per level, matching the five entries in each Goals row.
		grm.countLevelObjectives = 5;
		res.AddComponent<MoveFinger>();
		res.AddComponent<navigateTouch>();
		var lose = Go("CharLoseImage", res);
		var gcl = lose.AddComponent<GetCharLoos>();
		gcl.BackTxr = lose.AddComponent<UITexture>();
		// Textures follow the Chars order, so charLoosTxr[i] is the texture named
		// fallen-<Chars[i]>.
		gcl.charLoosTxr = Array.ConvertAll(Chars, c => Tex("fallen-" + c));
		var st = Go("Stats", res);
		var srm = st.AddComponent<statsResultManager>();
		srm.ScoreAmount = Label("ResultScore", st);
		srm.DistanceAmount = Label("ResultDistance", st);
		srm.CoinsAmount = Label("ResultCoins", st);
		srm.SaveMeAmount = Label("ResultSaveMes", st);
		// The rank badge starts hidden and uses the n - 1 badges from the rank loop, which skip
		// rank 0.
		srm.rankMohr = Go("RankBadge", st, false);
		var mmr = srm.rankMohr.AddComponent<manageMohrRanks>();
		mmr.curRank = srm.rankMohr.AddComponent<UISprite>();
		mmr.ranks = badges;
		// ObjectivesResult and Stats carry no Animator of their own, so the Animated rules for
		// them read the Results Animator on their parent.
		var ol = Go("ObjectivesResult", res);
		var cod = ol.AddComponent<CheckObjectivesIsDone>();
		cod.thisInstance = cod;
		var mor = ol.AddComponent<ManageObjectiveResult>();
		mor.objectiveManager = gom;
		mor.ObjectivesPrefab = row;
		mor.TableGrid = ol.AddComponent<UIGrid>();
		// The Next button starts hidden and is passed to CheckIfActive together with the two tab
		// buttons. All result buttons message the InGameMenu object.
		grm.nextBtn = Button("NextBtn", res, igm, "GoNext", "Next");
		grm.nextBtn.SetActive(false);
		var cia = res.AddComponent<CheckIfActive>();
		cia.NextBtn = grm.nextBtn;
		cia.btnDis = new[] { Button("ObjectivesTabBtn", res, igm, "NavigateToObjectives", "Objectives"), Button("StatsTabBtn", res, igm, "NavigateToStats", "Stats") };
		Button("MainMenuBtn", res, igm, "GoToMainMenu", "Main menu");
		Button("CharactersBtn", res, igm, "GoToSelectCharMenu", "Characters");
		Button("ReplayBtn", res, igm, "ReplayGame", "Replay");
		var share = Go("ShareWaiting", res);
		res.AddComponent<CloseShare>().shareBgWaiting = share;
		Label("ShareText", share, "Share your score!");
		Button("CloseShareBtn", share, res, "CloseShareF", "Close");
	}

	// ---- prefabs
	static GameObject Character(int i)
	{
		var c = Host.MakePrefab(Chars[i]);
		c.tag = "Player";
		var p = c.AddComponent<Player>();
		p.enabled = false;
		p.characterName = Chars[i];
		p.UnlockCoinNeed = Prices[i];
		p.age = 21 + 4 * i;
		p.weight = 55 + 6 * i;
		p.height = 1.62f + 0.05f * i;
		p.charBalance = 6 + i % 3;
		p.charStamina = 8 - i % 4;
		p.characterAnim = c.AddComponent<Animator>();
		return c;
	}

	/// <summary>
	/// The spawn child is placed by At with a world position, so (0, 0, 2) is absolute rather than
	/// relative to the room.
	/// </summary>
	static GameObject Room(int l)
	{
		var r = Host.MakePrefab("Room-" + (l + 1));
		At("treadmillSpawn", r, 0, 0, 2);
		return r;
	}

	static GameObject Treadmill(int l)
	{
		var t = Host.MakePrefab("Treadmill-" + (l + 1));
		var ts = t.AddComponent<TreadmillScript>();
		// Each level is steeper with a shorter timer. Level 1 (l = 0) gets gradient 0 and timer
		// 180, while level 7 (l = 6) gets gradient 30 and timer 90.
		ts.gradientAmount = 5 * l;
		ts.timerToUpSecond = 180 - 15 * l;
		ts.tAudio = t.AddComponent<AudioSource>();
		ts.stepAudio = t.AddComponent<AudioSource>();
		// Both audio sources start disabled.
		ts.tAudio.enabled = ts.stepAudio.enabled = false;
		var roll = At("rollBody", t, 0, 0.5f, 0);
		roll.AddComponent<Renderer>();
		roll.AddComponent<treadmillRollLoop>();
		// The character spawn point is a child of the roll body.
		At("TreadmillCharSpawn", roll, 0, 0.6f, 0);
		var holder = At("CameraHolder", t, 0, 2.6f, -3);
		// The holder is tagged CameraHolder and its camera MainCamera. The holder gets the target
		// as lookTarget, and the target's CameraTargetLookAt gets the holder's transform.
		holder.tag = "CameraHolder";
		var ch = holder.AddComponent<CameraHolder>();
		var cam = At("TreadmillCamera", holder, 0, 2.6f, -3);
		cam.tag = "MainCamera";
		ch.treadmillCam = cam.AddComponent<Camera>();
		var hb = cam.AddComponent<HeadBobCamera>();
		hb.speed = new Vector3(6, 3, 0);
		hb.power = new Vector3(0.6f, 0.4f, 0);
		var target = At("CameraTarget", t, 0, 1.4f, 1);
		ch.lookTarget = target.transform;
		target.AddComponent<CameraTargetLookAt>().treadmillCamHolder = holder.transform;
		return t;
	}

	// One objective row, for the objectives menu and the results; named ObjName-<index> when spawned.
	static GameObject Row()
	{
		var r = Host.MakePrefab("ObjectiveRow");
		var g = r.AddComponent<GetObjectiveFOrResualt>();
		g.objName = Label("Objective", r);
		g.objReward = Label("Reward", r);
		g.SpriteStatus = Icon("Done", r, "tick").gameObject;
		// The Done tick starts hidden.
		g.SpriteStatus.SetActive(false);
		return r;
	}

	/// <summary>
	/// The shop starts inactive and holds one product. Its buy button sends 0, the index that
	/// product takes in ShopProducts.
	/// </summary>
	static GameObject Shop(GameObject parent, GameObject closer)
	{
		var s = Go("Shop", parent, false);
		var shop = s.AddComponent<WellevexGameShop>();
		shop.SuperIab = s.AddComponent<SuperIAB>();
		shop.appStores = WellevexGameShop.AppStores.AppStoreGooglePlay;
		var p = new ShopProducts { productId = "coins100", price = "0.99", description = "100 coins" };
		p.InAppPurchaseItems.Add(new InAppPurchaseItems { name = "coins", amount = "100" });
		shop.ShopProducts.Add(p);
		Label("ShopText", s, "100 coins for 0.99");
		IntButton("BuyCoinsBtn", s, s, "ShopBuyProduct", 0, "Buy");
		Button("ShopBackBtn", s, closer, "CloseShopMenu", "Back");
		return s;
	}

	static void Sound(GameObject ui)
	{
		// Each scene's UIRoot gets a ClickSound child whose audioHandler is given its own
		// AudioSource.
		var fx = Go("ClickSound", ui);
		fx.AddComponent<audioHandler>().audiofx = fx.AddComponent<AudioSource>();
	}

	static GameObject Dialog(string name, GameObject parent, string text, GameObject target, string yes, string yesFn, string yesText, string no, string noFn, string noText)
	{
		// The dialog starts inactive, and a null second-button name skips the second button.
		var d = Go(name, parent, false);
		Label(name + "Text", d, text);
		Button(yes, d, target, yesFn, yesText);
		if (no != null) Button(no, d, target, noFn, noText);
		return d;
	}

	// ---- data, as the scenes' inspectors hold it
	static objectivesLevels[] LevelsData()
	{
		var levels = new objectivesLevels[Goals.Length];
		for (int l = 0; l < levels.Length; l++)
		{
			var items = new ObjectivesItems[Goals[l].Length];
			for (int j = 0; j < items.Length; j++) items[j] = Objective(j, Goals[l][j], 5 * (l + j + 1), j >= 3 ? 1 : 0);
			levels[l] = new objectivesLevels { LevelID = l, objectivesItems = items };
		}
		return levels;
	}

	/// <summary>
	/// The goal is split on spaces. Its first word picks the objective kind, and its last word,
	/// read with the invariant culture so that 0.5 is one half, gives n. A one-word goal such as
	/// record gives n = 0. A last word that is not a number throws FormatException, and an unknown
	/// first word leaves every flag and the name unset.
	/// </summary>
	static ObjectivesItems Objective(int id, string goal, int coins, int saveMes)
	{
		var o = new ObjectivesItems { ObjectiveID = id, RewardCoins = coins, RewardSaveMe = saveMes };
		var a = goal.Split(' ');
		float n = a.Length > 1 ? float.Parse(a[a.Length - 1], CultureInfo.InvariantCulture) : 0;
		switch (a[0])
		{
			// n is cast to a Ranks value by number, so rank 1 means the Ranks value 1.
			case "rank": o.ReachTheRank = true; o.RankName = (Ranks)(int)n; o.ObjectiveName = "Reach the rank " + o.RankName; break;
			case "calm": o.PlaySomeMinutesWithoutTeeter = true; o.NeedSecondPlay = n; o.ObjectiveName = "Run " + n + " s without teetering"; break;
			// with is the only three-word kind: a[1] is the character name, parsed into CharNames,
			// and n is the meters, as in with John 40.
			case "with": o.RunWith = true; o.RunByChar = Enum.Parse<CharNames>(a[1]); o.NeedMeter = (int)n; o.ObjectiveName = "Run " + n + " m with " + a[1]; break;
			case "fast": o.LoseMinusSomeSecond = true; o.SecondTime = n; o.ObjectiveName = "End a run within " + n + " s"; break;
			case "score": o.UnlockLevelBySomeScore = true; o.NeedScoreToUnlock = (int)n; o.ObjectiveName = "Score " + n + " to unlock the next level"; break;
			case "green": o.StayInGreenLineSomeSecond = true; o.NeedSecond = n; o.ObjectiveName = "Stay " + n + " s on the green line"; break;
			case "teeter": o.TeeteringWithoutLosing = true; o.TeeterCount = (int)n; o.ObjectiveName = "Recover from " + n + " teeters"; break;
			case "play": o.PlaySomeMinutes = true; o.NeedMinutesPlay = n; o.ObjectiveName = "Run for " + n + " minutes"; break;
			case "saveme": o.UseSaveMePower = true; o.SaveMeCounter = (int)n; o.ObjectiveName = "Use save me " + n + " times"; break;
			case "replay": o.ReplayLevelSomeTimes = true; o.replayCounter = (int)n; o.ObjectiveName = "Play this level " + n + " times in a row"; break;
			case "record": o.CrashlastHighScore = true; o.ObjectiveName = "Beat your high score"; break;
			case "every": o.UnlockAllObjectives = true; o.ObjectiveName = "Complete the other objectives"; break;
			case "all": o.PlayAllLevels = true; o.ObjectiveName = "Finish every level"; break;
		}
		return o;
	}

	// ---- helpers
	static GameObject Go(string name, GameObject parent = null, bool active = true)
	{
		// Objects are active unless active is false, and an inactive parent still hides its active
		// children.
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (!active) go.SetActive(false);
		return go;
	}

	static GameObject At(string name, GameObject parent, float x, float y, float z)
	{
		var go = Go(name, parent);
		// The world position is set after parenting, so the coordinates are absolute whatever the
		// parent.
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		var l = Go(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	static UISprite Icon(string name, GameObject parent, string sprite)
	{
		var s = Go(name, parent).AddComponent<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	static UI2DSprite Picture(GameObject go, string sprite)
	{
		var s = go.AddComponent<UI2DSprite>();
		s.sprite2D = Art(sprite);
		return s;
	}

	/// <summary>
	/// The caption, if any, shows in brackets, such as [Play]. With a null caption no UILabel is
	/// added.
	/// </summary>
	static GameObject Button(string name, GameObject parent, GameObject target, string function, string caption = null)
	{
		var go = Go(name, parent);
		var m = go.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = function;
		if (caption != null) go.AddComponent<UILabel>().text = "[" + caption + "]";
		return go;
	}

	/// <summary>
	/// Works like Button, but sends value with the call and always gets a caption.
	/// </summary>
	static GameObject IntButton(string name, GameObject parent, GameObject target, string function, int value, string caption)
	{
		var go = Go(name, parent);
		var m = go.AddComponent<UIButtonMessageInt>();
		m.target = target;
		m.functionName = function;
		m.value = value;
		go.AddComponent<UILabel>().text = "[" + caption + "]";
		return go;
	}

	static Sprite Art(string name) => new Sprite(name, 64, 64);

	static Texture Tex(string name) => new Texture { name = name };
}
