/*
 * Each frame shows the saveMeHave count from the assigned GameSettings in this object's label, and
 * warns every frame while it is unassigned.
 */
using UnityEngine;

public class playerSaveMeAmount : MonoBehaviour {

    public GameObject gameSetting;
 
	// Update is called once per frame
	void Update () {
        if (gameSetting)
        {
            this.transform.GetComponent<UILabel>().text = gameSetting.GetComponent<GameSettings>().saveMeHave.ToString();
        }
        else 
        {
            Debug.LogWarning("The gameSetting is not assigned! to LabelSaveMeCounter");
        }
	}
}
