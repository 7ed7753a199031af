/*
 * Each frame copies saveMeUsageNumbers from the assigned GameSettings into this object's label,
 * and logs a warning every frame while none is assigned.
 */
using UnityEngine;

public class getNeedSaveMe : MonoBehaviour
{
    public GameObject gameSetting;

    void Update()
    {
        if(gameSetting)
        {
            this.transform.GetComponent<UILabel>().text = gameSetting.GetComponent<GameSettings>().saveMeUsageNumbers.ToString();
        }
        else
        {
            Debug.LogWarning("The gameSetting is not assigned! to LabelSaveMeCounter");
        }
    }

}
