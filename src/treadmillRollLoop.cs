/*
 * Scrolls the belt texture vertically by the speed ratio times a timer that starts at 5. For
 * example, speed 5 of 100 at timer 5 gives an offset of 0.25. The scrolling freezes while the game
 * is paused or activeRollLoop is false.
 */
using UnityEngine;

public class treadmillRollLoop : MonoBehaviour {

	public float offsetSpeed;
	public float timerUp;
	// Use this for initialization
	void Start () {
		this.timerUp = 5;
		this.renderer.material.mainTextureOffset = new Vector2(0,0);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!GameSettings.gameIsPaused && TreadmillScript.activeRollLoop)
		{
		this.timerUp += Time.deltaTime;
		
		offsetSpeed = (TreadmillScript.treadmillSpeedStart/ TreadmillScript.treadmillSpeedMax)* this.timerUp;
		
		this.renderer.material.mainTextureOffset = new Vector2(0,offsetSpeed);
		}
		
	}
}
