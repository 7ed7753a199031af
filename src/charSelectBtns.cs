/*
 * Highlights a character button in Awake when its charId equals the saved selected id.
 */
using UnityEngine;

public class charSelectBtns : MonoBehaviour {

	public int charId;
	public bool enableStatus = true;
	public UISprite HoverSp;
	
	void Awake() 
	{
		if(charId == PlayerPrefs.GetInt("charSelectedId"))
		{
			this.HoverSp.enabled = true;
		}
		else
		{
			this.HoverSp.enabled = false;
		}
	}

}
