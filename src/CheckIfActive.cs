/*
 * Each frame, hides every btnDis object while NextBtn is active and shows them all while it is
 * inactive.
 */
using UnityEngine;

public class CheckIfActive : MonoBehaviour {

	public GameObject NextBtn;
	public GameObject[] btnDis;


	// Update is called once per frame
	void Update () {
		if (NextBtn.active)
		{
			foreach(GameObject obj in btnDis)
			{ 
				obj.SetActive(false);
			}
		}
		else
		{
			foreach(GameObject obj in btnDis)
			{
				obj.SetActive(true);
			}

		}

	}
}
