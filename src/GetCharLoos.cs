/*
 * Shows the charLoosTxr texture at the index saved as charSelectedId.
 */
using UnityEngine;

public class GetCharLoos : MonoBehaviour {
	
	public UITexture BackTxr;
	public Texture[] charLoosTxr;

	void Awake(){
		BackTxr.mainTexture = charLoosTxr[PlayerPrefs.GetInt("charSelectedId")];
	}
}
