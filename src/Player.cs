/*
 * Moves the runner sideways each frame by a signed offset, teeterTime, that drift and touch
 * steering change. The offset's size against two widths decides green-line scoring, teetering and
 * the fall. The offset and the fall and animation-reset flags are static, so Start resets them for
 * each run. Time on the green line and time between teeters are pushed into GameResultManager's
 * holders.
 */
using UnityEngine;

/// <summary>
/// The runner on the treadmill. It drifts sideways once the level allows it, the player steers it
/// back with touches on the left or right half of the screen; on the green line the level pays the
/// green score, past the teeter line it teeters, and teetering too long makes it fall.
/// </summary>
public class Player : MonoBehaviour {
	
	public string characterName;
	public float UnlockCoinNeed;
	public bool charIsUnlock;
	
	public int age;
	public float weight;
	public float height;
	public float charBalance;
	public float charStamina;
	public int distanceCovered;
	
	public Animator characterAnim;
	
	public float timeInTeeter;
	/// <summary>
	/// Seconds of unbroken teetering allowed before Fall. timeInTeeter counts down from this value
	/// and is refilled on each recovery.
	/// </summary>
	public float timeCanInteetersMax = 3f;
	public bool characterCanChengeDir = true;
	public bool playerCanMove = true;
	
	public float changeDirTime = 3f;
	public float steerSpeed = 1.5f;
	/// <summary>
	/// Offset limits: an absolute teeterTime up to 0.1 counts as the green line, above 0.5 as
	/// teetering, and anything between as neither.
	/// </summary>
	public float greenLineWidth = 0.1f;
	public float teeterLineWidth = 0.5f;
	
	public static float teeterTime;
	public static bool playerFallStatic;
	public static bool reseTTAnim = true;
	
	private int direction = 1;
	private float changeDirRest;
	private bool isTeetering;
	private float spawnPosX;
	
	void Awake () {
		distanceCovered = PlayerPrefs.GetInt(characterName + "-distance");
	}
	
	void Start () {
		GameResultManager.CharName = characterName;
		teeterTime = 0;
		playerFallStatic = false;
		reseTTAnim = true;
		timeInTeeter = timeCanInteetersMax;
		spawnPosX = transform.position.x;
	}
	
	void Update () {
		if(GameSettings.gameIsPaused || !playerCanMove || playerFallStatic)
			return;
		
		// Animation speed rises with the treadmill; a start speed half the maximum gives 1.5.
		characterAnim.speed = 1 + TreadmillScript.treadmillSpeedStart / TreadmillScript.treadmillSpeedMax;
		
		//drift
		if(GameSettings.instance.autoCharacterMoveCan){
			if(characterCanChengeDir){
				changeDirRest -= Time.deltaTime;
				if(changeDirRest <= 0){
					// Random.Range with ints excludes 2, so each side has an even chance.
					direction = Random.Range(0, 2) == 0 ? -1 : 1;
					changeDirRest = changeDirTime;
				}
			}
			teeterTime += direction * TreadmillScript.characterDirectionSpeed * Time.deltaTime;
		}
		
		//steering by touch
		if(Input.GetMouseButton(0)){
			if(Input.mousePosition.x < Screen.width / 2)
				teeterTime -= steerSpeed * Time.deltaTime;
			else
				teeterTime += steerSpeed * Time.deltaTime;
		}
		
		GreenLine();
		Teeter();
		
		// The offset is applied from the spawn x, so teeterTime 0 keeps the runner where it
		// started.
		transform.position = new Vector3(spawnPosX + teeterTime, transform.position.y, transform.position.z);
	}
	
	void GreenLine () {
		if(Mathf.Abs(teeterTime) <= greenLineWidth){
			GameSettings.instance.canGetGreenScore = true;
			GameResultManager.stayInGreenLineTime += Time.deltaTime;
			characterCanChengeDir = true;
		}else if(GameSettings.instance.canGetGreenScore){
			GameResultManager.stayInGreenLineTimeHolder.Add(GameResultManager.stayInGreenLineTime);
			GameResultManager.stayInGreenLineTime = 0;
			GameSettings.instance.canGetGreenScore = false;
		}
	}
	
	void Teeter () {
		if(Mathf.Abs(teeterTime) > teeterLineWidth){
			if(!isTeetering){
				isTeetering = true;
				reseTTAnim = false;
				if(teeterTime > 0)
					GameSettings.instance.teeterRightAlarm.SetActive(true);
				else
					GameSettings.instance.teeterLeftAlarm.SetActive(true);
				if(PlayerPrefs.GetInt("vibrationStatus") == 1)
					Handheld.Vibrate();
				// Same rule as GameResultManager.Start: only stretches over 0.6 s are kept.
				if(GameResultManager.PlayedWithOutTeeterTime > 0.6f)
					GameResultManager.PlayedWithOutTeeterTimeHolder.Add(GameResultManager.PlayedWithOutTeeterTime);
			}
			// This is reset on every teetering frame, so the calm stretch restarts only after the
			// teeter ends.
			GameResultManager.PlayedWithOutTeeterTime = 0;
			characterAnim.SetFloat("teeter", teeterTime);
			
			timeInTeeter -= Time.deltaTime;
			if(timeInTeeter <= 0)
				Fall();
		}else if(isTeetering){
			// Returning inside the line counts one survived teeter and refills the allowance.
			GameResultManager.teeterCounter++;
			timeInTeeter = timeCanInteetersMax;
			EndTeeter();
		}
	}
	
	void EndTeeter () {
		isTeetering = false;
		GameSettings.instance.teeterRightAlarm.SetActive(false);
		GameSettings.instance.teeterLeftAlarm.SetActive(false);
		characterAnim.SetFloat("teeter", 0);
		reseTTAnim = true;
	}
	
	void Fall () {
		characterAnim.SetBool("fall", true);
		playerFallStatic = true;
		playerCanMove = false;
		EndTeeter();
		GameSettings.instance.gameOver = true;
	}
}
