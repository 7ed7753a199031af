using UnityEngine;

public class GameAttrebutesManager : MonoBehaviour
{
	public static int playerCoins;
	public static int playerAllScores;
	public static int saveMeNumber = 3;
	public static int meterByChar;
	public static Player characterScript;
	
	public bool nulledGame;
	
	/// <summary>
	/// Needs an object tagged Player with a Player component before setOrGetAttrs reads its
	/// characterName.
	/// </summary>
	void Awake(){
		characterScript = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		setOrGetAttrs();
	}
	
	private void setOrGetAttrs(){

		/************************************
		 * 
		 * below code set on db when 
		 * othe attrebutes not setted
		 * 
		 * **********************************/

		// set or Get money status
		if(!PlayerPrefs.HasKey("playerCoins")){
			PlayerPrefs.SetInt("playerCoins",playerCoins);
		}else{
			playerCoins  = PlayerPrefs.GetInt("playerCoins");
		}

		
		// set or Get player total score
		if(!PlayerPrefs.HasKey("playerAllScores")){
			PlayerPrefs.SetInt("playerAllScores",playerAllScores);
		}else{
			playerAllScores  = PlayerPrefs.GetInt("playerAllScores");
		}

		// set or Get saveME status
		if(!PlayerPrefs.HasKey("saveMeNumber")){
			PlayerPrefs.SetInt("saveMeNumber",saveMeNumber);
		}else  if(nulledGame){
			saveMeNumber  =0;
		}else{
			saveMeNumber  = PlayerPrefs.GetInt("saveMeNumber");
		}
		
		//  set or get meter by character
		if(!PlayerPrefs.HasKey(characterScript.characterName + "-distance")){
			PlayerPrefs.SetInt(characterScript.characterName+"-distance",0);
			meterByChar = 0;
		}else{
			meterByChar  = PlayerPrefs.GetInt(characterScript.characterName+"-distance");
		}

		PlayerPrefs.Save();

	}
	
	/// <summary>
	/// Values are added, so pass deltas. Defaults of 0 leave a field unchanged, but all three keys
	/// are still rewritten.
	/// </summary>
	public static bool saveNewAttrs(int coins = 0 , int newScores = 0 , int newSaveMeNumber=0){
		
		playerCoins 	+= coins;
		playerAllScores += newScores;
		saveMeNumber 	+= newSaveMeNumber;
		
		//set and save
		PlayerPrefs.SetInt("playerCoins",playerCoins);
		PlayerPrefs.SetInt("playerAllScores",playerAllScores);
		PlayerPrefs.SetInt("saveMeNumber",saveMeNumber);
		PlayerPrefs.Save();

		return true;
	}

	/// <summary>
	/// Adds the run's distance to the saved total of the character named by charName.
	/// </summary>
	public static bool saveThisCharDistance( int distanceByChar , string charName = ""){

		meterByChar = PlayerPrefs.GetInt(charName+"-distance") + distanceByChar;

		//set char distabce and save
		PlayerPrefs.SetInt(charName+"-distance",meterByChar);
		PlayerPrefs.Save();

		return true;
	}

}
