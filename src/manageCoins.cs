using UnityEngine;

/// <summary>
/// Re-reads the saved coin count every frame so the label picks up changes made anywhere.
/// </summary>
public class manageCoins : MonoBehaviour {

    public UILabel allCoins;
	// Use this for initialization
	void Start () 
    {
        allCoins = this.transform.GetComponent<UILabel>();
        allCoins.text = PlayerPrefs.GetInt("playerCoins").ToString();

        
	}
	
	// Update is called once per frame
	void Update () 
    {
        allCoins.text = PlayerPrefs.GetInt("playerCoins").ToString();

   
	}
}
