using UnityEngine;

public class GetCharLoos : MonoBehaviour {
	
	public UITexture BackTxr;
	public Texture[] charLoosTxr;

	public GetCharLoos(){}
	void Awake(){
		int num = PlayerPrefs.GetInt("charSelectedId");
		// charSelectedId is used as an index, so it must be within the bounds of charLoosTxr.
		BackTxr.mainTexture = charLoosTxr[num];
	}
}
