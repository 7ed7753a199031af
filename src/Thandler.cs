/*
 * Advances a tutorial step: it starts the closing tween, waits 0.4 seconds for it to play, then
 * hides this step and shows the next one.
 */
using UnityEngine;
using System.Collections;

public class Thandler : MonoBehaviour
{
	public GameObject NextTutoToOpen;
	public TweenScale TCurAnimToClose;

	private void NextTuto(string tutorialId){

		print(tutorialId);
		StartCoroutine(ShowNextTuto());
	}

	public IEnumerator ShowNextTuto(){
		TCurAnimToClose.enabled = true;
		yield return new WaitForSeconds(0.4f);
		gameObject.SetActive(false);
		NextTutoToOpen.SetActive(true);

	}

}
