/*
 * Hides shareBgWaiting when its private CloseShareF method is invoked.
 */
using UnityEngine;

public class CloseShare : MonoBehaviour {
	public GameObject shareBgWaiting;

	void CloseShareF()
	{
		shareBgWaiting.SetActive(false);
	}
}
