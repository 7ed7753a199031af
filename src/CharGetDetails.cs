/*
 * Fills a character info panel. Start caches this object, its CharName child label and the
 * GamePlayerManager in static fields, then calls getCharDetails. That method reads the Player on
 * the manager's charHolder and writes its name and stats into the labels. Because the fields are
 * static, other code can call getCharDetails again to refresh the panel, but only after Start has
 * run.
 */
using UnityEngine;

public class CharGetDetails : MonoBehaviour {
	
	public static GamePlayerManager gamePlayerManager;
	public static Player charecterPlayerScript;
	
	
	public static GameObject selfGameObject;
	public static UILabel charNameGameObject;
	
	public static Transform thisTransform;
	
	// Use this for initialization
	void Start () {		
			
		thisTransform = transform;
		
		selfGameObject = gameObject;
	
		charNameGameObject = gameObject.transform.FindChild("CharName").GetComponent<UILabel>();
		
		gamePlayerManager = GameObject.Find("__mainManager").GetComponent<GamePlayerManager>();
		
		getCharDetails();
	
	}
	
	
	
	public static void getCharDetails()
	{	
		
		thisTransform.GetComponent<TypewriterEffect>().enabled = false;
		thisTransform.GetComponent<TypewriterEffect>().enabled = true;
		
		charecterPlayerScript = gamePlayerManager.charHolder.GetComponent<Player>();
		
		var priceText = "";
		
		// A zero unlock cost shows as free. Otherwise the custom format turns, for example, 150
		// into "150 Coins".
		if(charecterPlayerScript.UnlockCoinNeed == 0)
		{
			priceText = "free";
		}
		else
		{
			priceText = charecterPlayerScript.UnlockCoinNeed.ToString("0 Coins");	
		}
		
		charNameGameObject.text = charecterPlayerScript.characterName;
		
		selfGameObject.GetComponent<UILabel>().text = 	"Age: "+ charecterPlayerScript.age +
														"\nWeight: "+ charecterPlayerScript.weight +
														"\nHeight: "+ charecterPlayerScript.height +
														"\nBalance: "+ charecterPlayerScript.charBalance +
														"\nStamina: "+ charecterPlayerScript.charStamina +
														"\nDistance Covered: "+ charecterPlayerScript.distanceCovered +
														"\nUnlock: "+ priceText;
	}
	
	
}
