/*
 * Ramps the treadmill speed and the character's sideways speed from their start values to their
 * maximums over a fixed time, and drives the belt and step sounds. Start copies inspector values
 * into static fields and works out per-second increments, and Update adds them on each unpaused
 * frame. Other scripts, such as treadmillRollLoop, read treadmillSpeedStart, treadmillSpeedMax and
 * activeRollLoop from here.
 */
using UnityEngine;

public class TreadmillScript : MonoBehaviour {


    public static float timerToUpSecondStatic;
    [HideInInspector]
    public float timerToUpMinutesRest;

    public static float treadmillSpeedStart;
    public static float treadmillSpeedMax;
    
    [HideInInspector]
    public float treadmillSpeedAppending;

  
    public static float characterDirectionSpeed;
    [HideInInspector]
    public float characterDirectionSpeedAppending;

    public float timerToUpSecond =180;
    public float treadmillStartedSpeed = 5;
    public float treadmillSpeedMaxStop = 100f;

    public float characterDirectionSpeedStart = 0.2f;
    public float characterDirectionSpeedMax = 0.65f;

    public float treadmillRollX = 0.365f;

    public float gradientAmount;
    
	public GameObject gameSettingsPrefab;
	
	public UILabel gradientUI;
	public GameObject gradientObject;
	public Quaternion shib;

    public static bool canPlayTaudio;
    public AudioSource tAudio;
    public AudioSource stepAudio;

	public static bool activeRollLoop = true;

	
	void Awake()
	{
		if(gradientObject)
		{
		}

       // Initial volumes and pitches are set only when mainSoundStatus in PlayerPrefs is 1.
       if (PlayerPrefs.GetInt("mainSoundStatus") == 1)
        {
            if (tAudio)
            {
                tAudio.volume = 0.1f;
                tAudio.pitch = 1.0f;
            }

            if (stepAudio)
            {
                stepAudio.volume = 0.4f;
                stepAudio.pitch = 1.065f;
            }
        }
	}


    // Use this for initialization
    void Start()
    {
		// Reset here because the field is static, so its value outlives a previous scene or
		// instance.
		activeRollLoop = true;
		
        timerToUpSecondStatic = timerToUpSecond;

        GameObject.Find("gradient").GetComponent<UILabel>().text = gradientAmount.ToString("0") + "%"; 

        // A steeper gradient shortens the ramp: with 180 s and 10%, 180 − 10·100/180 ≈ 174.4 s.
        timerToUpSecondStatic = timerToUpSecondStatic - (gradientAmount * 100 / timerToUpSecondStatic);

        treadmillSpeedStart = treadmillStartedSpeed;
        treadmillSpeedMax = treadmillSpeedMaxStop;
        timerToUpMinutesRest = timerToUpSecondStatic;

        characterDirectionSpeed = characterDirectionSpeedStart;

       

        // Per-second increments that carry each speed from start to max over the ramp time. For
        // example, (100 − 5) / 174.4 ≈ 0.545 speed units per second.
        treadmillSpeedAppending = (treadmillSpeedMax - treadmillSpeedStart) / timerToUpSecondStatic;

        characterDirectionSpeedAppending = (characterDirectionSpeedMax - characterDirectionSpeed) / timerToUpSecondStatic;

    }

    // Update is called once per frame
    void Update()
    {


        if (!GameSettings.gameIsPaused)
        {
            if (PlayerPrefs.GetInt("mainSoundStatus") == 1)
            {
                if (tAudio)
                {
                    this.tAudio.enabled = true;
					
					// Pitch follows the speed ratio only while it is at or below 1.565. Once it
					// passes that value it stays where it was.
					if(tAudio.pitch <= 1.565f)
					{
                    	this.tAudio.pitch = 1.065f + (treadmillSpeedStart / treadmillSpeedMax);
					}
                }

                if (stepAudio)
                {
                    // Footsteps stop while the player is falling.
                    if (!Player.playerFallStatic)
                    {
                        this.stepAudio.enabled = true;
                    }
                    else
                    {
                        this.stepAudio.enabled = false;
                    }
					if(stepAudio.pitch <= 1.770f)
					{
                    	this.stepAudio.pitch = 1.0f + (treadmillSpeedStart / treadmillSpeedMax);
					}
                }
            }


            // Speed keeps rising until it passes the maximum. The sideways speed has its own cap,
            // checked separately.
            if (treadmillSpeedStart <= treadmillSpeedMax)
            {
                this.timerToUpMinutesRest -= Time.deltaTime;
                treadmillSpeedStart += (Time.deltaTime * this.treadmillSpeedAppending);

                if (characterDirectionSpeed < characterDirectionSpeedMax)
                {
                    characterDirectionSpeed += (Time.deltaTime * characterDirectionSpeedAppending);
                }


            }
        }
        else
        {
            // Pausing silences both sources, but only when sound is switched on.
            if (PlayerPrefs.GetInt("mainSoundStatus") == 1)
            {
                if (tAudio)
                {
                    this.tAudio.enabled = false;
                }

                if (stepAudio)
                {
                    this.stepAudio.enabled = false;
                }
            }
        }




    }
}
