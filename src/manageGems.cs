using UnityEngine;

/// <summary>
/// Despite the field name, this shows the saved save-me count.
/// </summary>
public class manageGems : MonoBehaviour {

	public UILabel allCoins;
	
	// Use this for initialization
	void Start () 
	{
		this.allCoins = this.transform.GetComponent<UILabel>();
		this.allCoins.text = PlayerPrefs.GetInt("saveMeNumber").ToString();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		this.allCoins.text = PlayerPrefs.GetInt("saveMeNumber").ToString();
	}
}
