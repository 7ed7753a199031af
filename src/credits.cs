/*
 * Scrolls the credits automatically after a one-second delay that restarts each time the object is
 * enabled. It moves the view up while its world y is below 2.671 and down while it is above 2.672,
 * so it settles in that band.
 */
using UnityEngine;

public class credits : MonoBehaviour
{
	public GameObject CreditsScrollViewGameObject;
	public UIScrollView CreditsScrollView;
	public float speed=5;
	bool scrolled = true;
	float startDelay=1;


	void OnEnable(){
		CreditsScrollView.ResetPosition();
		
		startDelay = 1;
	}

	void Update(){
		startDelay -= Time.deltaTime;

		if(scrolled && startDelay <= 0){

			if(CreditsScrollViewGameObject.transform.position.y<2.671f ){
				CreditsScrollView.MoveRelative(new Vector3(0f,speed*Time.deltaTime,0));
			}
			if(CreditsScrollViewGameObject.transform.position.y>2.672f ){
				CreditsScrollView.MoveRelative(new Vector3(0f ,-(speed*Time.deltaTime),0));
			}

		}
	}
}
