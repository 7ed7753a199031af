/*
 * Shows the saved level index plus one, so level 0 reads "1".
 */
using UnityEngine;

public class manageAmounts : MonoBehaviour
{
	public UILabel curLevel;

	void Start(){
		curLevel.text = (PlayerPrefs.GetInt("levelId")+1).ToString();
	}

	void Update(){
	}
}
