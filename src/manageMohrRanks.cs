/*
 * Shows the sprite for GameResultManager.reachedRank, which counts from 1, sized to that sprite's
 * rect. A rank of 0 or less hides this object.
 */
using UnityEngine;

public class manageMohrRanks : MonoBehaviour
{
	public UISprite curRank;
	public Sprite[] ranks;

	void Start(){
		int rankId = GameResultManager.reachedRank - 1;

		if(rankId >= 0){
			curRank.spriteName = ranks[rankId].name;
			curRank.width = (int)ranks[rankId].rect.width;
			curRank.height = (int)ranks[rankId].rect.height;
		}else{
			gameObject.SetActive(false);
		}
	}

	void Update(){
	}
}
