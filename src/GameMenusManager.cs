/*
 * Drives the main-menu screens by toggling menu objects, panel alpha, animator bools and the
 * static camera flags in mainCamera. mainMenuIsRun marks the main panel as the current screen.
 * Escape then opens the quit prompt; otherwise it closes the shop alone, or closes every other
 * submenu back to main. Start reopens the character or level menu when the gameplay scene has set
 * the matching static flag on GameLevelManager, and each opener clears its flag.
 */
using UnityEngine;

public class GameMenusManager : MonoBehaviour
{
	/// <summary>
	/// Static so other scripts can tell whether the character menu is up; CloseShopMenu uses it to
	/// pick which panel to restore.
	/// </summary>
	public static bool selectCharMenuActive = false;
	
	//MenuBottomRight
	public Animator anim;
	public Animator animLvlMenu;

	public GamePlayerManager gamePlayerManager;

	// main
	public GameObject MainMenuWindow;
	public UIPanel MainUiPanlPanel;

	//characters
	public GameObject selectCharMenu;
	public UIPanel selectCharMenuUiPanlPanel;

	//levels
	public GameObject selectLevelMenu;

	//objectives
	public GameObject showObjectivesMenu;
	public AddObjectiveOnMenu ObjectivesMenuScript;


	//buyChars
	public GameObject	showBuyCharMenu;
	public GameObject	showDontHaveCoin;

	//shop
	public GameObject shopMenu;
	public bool shopMenuOpen = false;

	//quit
	public GameObject quitMenu;

	// credits;
	public GameObject CreditsMenu;
	
	//---global vars
	public bool mainMenuIsRun = false;
	
	void Start()
	{
		// This also sets mainMenuIsRun true and shows the main panel, before the flags below may
		// override both.
		closeObjectivesMenu();
		
		MainMenuWindow.SetActive(true);
		MainUiPanlPanel.alpha = 1;
		
		if(GameLevelManager.selectCharMenu){
			showCharSelectedMenu();
		}else if(GameLevelManager.selectLevelMenuFromPlay){
			openLevelMenu();
		}
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(mainMenuIsRun == false)
			{
				if(shopMenuOpen)
				{
					CloseShopMenu();
					shopMenuOpen = false;

				}
				else
				{
					// Each closer can run even when its menu is not open. CancelQuit runs last, so
					// the main panel ends visible and mainMenuIsRun ends true.
					CloseCreditsMenu();
					ApproveCharFunction();
					ApproveLevelBtn();
					closeObjectivesMenu();
					CancelQuit();
				}
			}
			else
			{
				// Hides the main panel and clears mainMenuIsRun, so a second Escape takes the
				// other branch and CancelQuit brings the main panel back.
				MainUiPanlPanel.alpha = 0;
				mainMenuIsRun = false;
				quitMenu.SetActive(true);
			}
		}
	}
	
	//credits
	
	private void OpenCreditsMenu()
	{
		mainMenuIsRun = false;
		CreditsMenu.SetActive(true);
	}
	
	private void CloseCreditsMenu()
	{
		CreditsMenu.SetActive(false);
	}
	
	//Quit
	
	private void QuitGame()
	{
		Application.Quit();
	}
	
	private void CancelQuit()
	{
		MainUiPanlPanel.alpha = 1;
		mainMenuIsRun = true;
		quitMenu.SetActive(false);
	}
	
	//Characters
	
	private void showCharSelectedMenu()
	{				
		GamePlayerManager.showCharMenu = true;				
		selectCharMenuUiPanlPanel.alpha = 1;

		selectCharMenuActive = true;
		mainCamera.selectCameraPos = true;
		mainCamera.selectLevelPos = false;
		MainUiPanlPanel.alpha = 0;
		
		mainMenuIsRun = false;
		
		anim.SetBool("ShowMenuChar",true);
		
		GameLevelManager.selectCharMenu = false;
	}
	
	private void GoToGame()
	{
		Application.LoadLevel(1);
	}

	private void ApproveCharFunction()
	{
		mainCamera.selectLevelPos = false;
		mainCamera.selectCameraPos = false;
		MainUiPanlPanel.alpha = 1;
		
		mainMenuIsRun = true;
		selectCharMenuActive = false;
		
		anim.SetBool("ShowMenuChar",false);
	}
	
	private void OpenShopMenu()
	{
		shopMenuOpen = true;
		shopMenu.SetActive(true);
		mainMenuIsRun = false;
		MainUiPanlPanel.alpha = 0;
		selectCharMenuUiPanlPanel.alpha = 0;
	}
	
	private void CloseShopMenu()
	{
		shopMenu.SetActive(false);
		shopMenuOpen = false;

		// Returns to the screen the shop was opened over, judged by selectCharMenuActive.
		if(selectCharMenuActive){
			mainMenuIsRun = false;
			selectCharMenuUiPanlPanel.alpha = 1;
		}else{
			mainMenuIsRun = true;
			MainUiPanlPanel.alpha = 1;
		}
	}
	
	//Objectives
	
	private void openObjectivesMenu()
	{

		mainMenuIsRun = false;
		MainUiPanlPanel.alpha = 0;
		showObjectivesMenu.SetActive(true);
		
		// The list is rebuilt on every open from the saved "levelId".
		ObjectivesMenuScript.getObjectivesForLevel(PlayerPrefs.GetInt("levelId"));
	}
	
	private void closeObjectivesMenu()
	{
		mainMenuIsRun = true;
		MainUiPanlPanel.alpha = 1;
		showObjectivesMenu.SetActive(false);
	}


	private void openZalroTixMenu(){
	}

	private void goToZalroTixUrl(string URL){
		
		Application.OpenURL(URL);
	}

	
	//level
	
	private void openLevelMenu()
	{
		selectLevelMenu.SetActive(true);
		mainMenuIsRun = false;
		MainUiPanlPanel.alpha = 0;
		mainCamera.selectLevelPos = true;
		mainCamera.selectCameraPos = false;
		animLvlMenu.SetBool("showLVLMenu",true);
		
		GameLevelManager.selectLevelMenuFromPlay = false;
	}
	
	private void ApproveLevelBtn()
	{
		mainCamera.selectCameraPos = false;
		MainUiPanlPanel.alpha = 1;
		mainMenuIsRun = true;
		mainCamera.selectLevelPos = false;
		mainCamera.selectCameraPos = false;
		animLvlMenu.SetBool("showLVLMenu",false);
	}

	// approve menu and buying chars functions
	private void ShowBuyCharMenu(){
		// Compares the coins with the price GamePlayerManager exposes for the current character,
		// then shows either the confirm window or the not-enough-coins window.
		if(GameAttrebutesManager.playerCoins >= GamePlayerManager.needCoinsThisCharUnlock){
			showBuyCharMenu.SetActive(true);
		}else{
			showDontHaveCoin.SetActive(true);
		}
	}

	private void CloseBuyMenu(){
		showBuyCharMenu.SetActive(false);
	}

	private void CloseDontHaveMenu(){
		showDontHaveCoin.SetActive(false);
	}

	void BuyingChar(){
		// SendMessage runs synchronously, so charUnlocked is read after UnlockNewChar returns.
		// With no receiver, nothing is called and no error is raised.
		gamePlayerManager.SendMessage("UnlockNewChar", SendMessageOptions.DontRequireReceiver);
		if(GamePlayerManager.charUnlocked){
			showBuyCharMenu.SetActive(false);
		}else{
			Debug.LogWarning("We Have some Problem boy! -> in unlock character");
		}
	}
}
