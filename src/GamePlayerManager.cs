/*
 * Runs the main-menu character picker. Unlock flags for each character and the selected index are
 * kept in PlayerPrefs. Awake seeds any missing flags, restores the saved choice and builds the
 * first preview at the "CharSpawn" point. SetSelectedChar swaps the preview when a button is
 * picked, and UnlockNewChar spends coins on the character being shown. Static fields share the
 * shown index, its price and the unlock result with other scripts. Update keeps the preview facing
 * the camera and, on Escape, returns from a locked preview to the saved character.
 */
using UnityEngine;

public class GamePlayerManager : MonoBehaviour {
	
	public int defaultCharecterId = 0;
	
	public int characterSelected;
	public GameObject[] characters;
	public GameObject charHolder;
	public Transform SpawnCharInMainMenu;
	public GameObject changeCharParticle;
	public Transform mainCam;
	
	public Shader shaderMain;
	
	public Sprite lockSprite;
	public Sprite tickSprite;
	
	public UISprite ApproveCharBtnSprite;
	public UIButtonMessage ApproveCharBtnMsg;
	public UILabel NeedCoinToUnlock;
	
	#region:for Buying chatacters
	public static bool showCharMenu;
	public static int needCoinsThisCharUnlock;
	
	private Player thisCharScript;
	public static bool charUnlocked;
	public static int charHolderID;
	public UISprite[] charbtns;
	
	#endregion:END/for Buying chatacters
	
	public static GameObject[] charactersStatic=null;
	
	void Awake(){
		
		// Copied to a static so other scripts and UnlockNewChar can reach the prefab list without
		// a reference to this component.
		charactersStatic = characters;
		
		//set Chars as locked
		for(int i=0;i<characters.Length; i++){
			// The key is the prefab name plus "IsUnlock". A key that already exists keeps its
			// value, so earlier purchases survive every launch.
			if(!PlayerPrefs.HasKey(characters[i].name+"IsUnlock")){
				PlayerPrefs.SetInt(characters[i].name+"IsUnlock", 0);
				PlayerPrefs.Save();
			}
		}
		
		mainCam = GameObject.FindGameObjectWithTag("MainCamera").transform;
		
		//set last selected Character
		if(PlayerPrefs.HasKey("charSelectedId")){
			// The saved id is used only if its character is still unlocked; for example, a saved
			// id of 3 whose flag is 0 falls back to defaultCharecterId. With no saved key, only
			// the default id is written, and characterSelected and charHolderID keep their current
			// values.
			if(PlayerPrefs.GetInt(
				charactersStatic[PlayerPrefs.GetInt("charSelectedId")].GetComponent<Player>().characterName + "IsUnlock"
			)==1){
				charHolderID = characterSelected = PlayerPrefs.GetInt("charSelectedId");
			}else{
				charHolderID = characterSelected = defaultCharecterId;
			}
		
		}else{
			PlayerPrefs.SetInt("charSelectedId", defaultCharecterId);
			PlayerPrefs.Save();
		}
		
		//Must be unlocked
		PlayerPrefs.SetInt(
			characters[characterSelected].GetComponent<Player>().characterName + "IsUnlock", 1
		);
		
		SpawnCharInMainMenu = GameObject.Find("CharSpawn").transform;
		
		// The first preview is built only when the spawn point exists in the loaded scene.
		if(SpawnCharInMainMenu)
			ChangeCharHolder(characterSelected);
	}
	
	/// <summary>
	/// Replaces the preview with prefab ChardId and sets the approve button from that character's
	/// saved flag. An unlocked character shows the tick, routes the button to "ApproveCharFunction"
	/// and becomes the saved selection. A locked one shows its price and the lock, routes the
	/// button to "ShowBuyCharMenu", and leaves the saved selection unchanged so Escape can return
	/// to it.
	/// </summary>
	private void ChangeCharHolder(int ChardId, bool particleMake=false)
	{
		if (charHolder)
			Destroy(charHolder.gameObject);
	
		charHolder = Instantiate(characters[ChardId], SpawnCharInMainMenu.position, SpawnCharInMainMenu.rotation) as GameObject;
		thisCharScript = charHolder.GetComponent<Player>();
		
		if (PlayerPrefs.GetInt(thisCharScript.characterName + "IsUnlock") == 1) {
			needCoinsThisCharUnlock = 0;
			NeedCoinToUnlock.gameObject.SetActive(false);
			
			ApproveCharBtnSprite.spriteName = tickSprite.name;
			// The size is taken from the sprite rect so the button matches the sprite's pixel
			// size.
			ApproveCharBtnSprite.width = (int)tickSprite.rect.width;
			ApproveCharBtnSprite.height = (int)tickSprite.rect.height;
			
			ApproveCharBtnMsg.functionName = "ApproveCharFunction";
			
			
			thisCharScript.charIsUnlock = true;
			
			PlayerPrefs.SetInt("charSelectedId", ChardId);
			PlayerPrefs.Save();
			
		} else {
			needCoinsThisCharUnlock = (int)thisCharScript.UnlockCoinNeed;
			NeedCoinToUnlock.gameObject.SetActive(true);
			// The "0" format prints the price with no decimals.
			NeedCoinToUnlock.text = thisCharScript.UnlockCoinNeed.ToString("0");
			
			ApproveCharBtnSprite.spriteName = lockSprite.name;
			ApproveCharBtnSprite.width = (int)lockSprite.rect.width;
			ApproveCharBtnSprite.height = (int)lockSprite.rect.height;
			
			ApproveCharBtnMsg.functionName = "ShowBuyCharMenu";
			
			
			thisCharScript.charIsUnlock = false;
		}
		
		
		// The optional change effect is spawned at the preview point and destroyed after 2
		// seconds.
		if (particleMake && changeCharParticle) {
			GameObject pSpawn = Instantiate(changeCharParticle, SpawnCharInMainMenu.position, SpawnCharInMainMenu.rotation) as GameObject;
			Destroy(pSpawn, 2f);
		}
	}
	
	/// <summary>
	/// Buys the character currently previewed (charHolderID), and does so only while its flag is
	/// still 0, so a repeated call does not charge twice. The new coin total, the flag and the
	/// selection are all written before the single Save call.
	/// </summary>
	public void UnlockNewChar(){
		
		Player charItem = charactersStatic[charHolderID].GetComponent<Player>();
		if (PlayerPrefs.GetInt(charItem.characterName + "IsUnlock") == 0) {
			GameAttrebutesManager.playerCoins -= (int)charItem.UnlockCoinNeed;
			
			PlayerPrefs.SetInt(charItem.characterName + "IsUnlock", 1);
			PlayerPrefs.SetInt("playerCoins", GameAttrebutesManager.playerCoins);
			PlayerPrefs.SetInt("charSelectedId", charHolderID);
			PlayerPrefs.Save ();
			
			charUnlocked = true;
			// Rebuilding the preview turns the button into the tick and hides the price now that
			// the flag is 1.
			ChangeCharHolder(charHolderID);
			charItem.charIsUnlock = true;
		}
	}
	
	/// <summary>
	/// A click on the character already shown does nothing. Otherwise only the matching button
	/// sprite stays enabled as the highlight, the preview is rebuilt and the details panel is
	/// refreshed.
	/// </summary>
	private void SetSelectedChar(int CharId)
	{
		if(CharId!=charHolderID){
			for(int i=0;i<charbtns.Length;i++){
				if(i!=CharId){
					
					charbtns[i].enabled = false;
				}else{
					
					charbtns[i].enabled = true;
				}
			}
			charHolderID=CharId;
			ChangeCharHolder(CharId);
			CharGetDetails.getCharDetails();
		}
	}
	
	#region:Update Section
	
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(GameMenusManager.selectCharMenuActive){
				// A locked character was only being looked at, so Escape restores the saved one
				// and moves the highlight back to its button.
				if(!thisCharScript.charIsUnlock){
					charHolderID = PlayerPrefs.GetInt("charSelectedId");
					ChangeCharHolder(charHolderID);
					foreach(UISprite cb in charbtns){
						cb.enabled = false;
					}
					charbtns[PlayerPrefs.GetInt("charSelectedId")].enabled = true;
				}
			}
		}
		
		// The target uses the preview's own height, so the model turns only about its vertical
		// axis toward the camera.
		Vector3 targetPosition = new Vector3(mainCam.position.x, charHolder.transform.position.y, mainCam.position.z);
		charHolder.transform.LookAt(targetPosition);
	}
	
	#endregion:End/Update Section
}
