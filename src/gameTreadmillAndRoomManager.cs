/*
 * Shows the room and treadmill for the level stored under levelId in PlayerPrefs, using that id as
 * an index into the GameLevelManager arrays. Each rebuild first destroys the earlier copies.
 * SelectLevel rebuilds only when the chosen id differs from the stored one.
 */
using UnityEngine;

public class gameTreadmillAndRoomManager : MonoBehaviour {

    public GameLevelManager gameLevelManager;

    public Transform roomPosSpawn;
    public Transform treadmillPosSpawn;


    private GameObject mainRoomHolder;
    private GameObject mainTreadmillHolder;

    private int LevelNumber;

    void Start()
    {
        this.instantiateTreadmillAndRoom();  
    }

	void instantiateTreadmillAndRoom ()
    {
        this.LevelNumber = PlayerPrefs.GetInt("levelId");

        if(roomPosSpawn)
        {
            if(mainRoomHolder)
                Destroy(mainRoomHolder);

            mainRoomHolder = Instantiate(gameLevelManager.rooms[LevelNumber], roomPosSpawn.position, roomPosSpawn.rotation) as GameObject;
        
        }





        if(treadmillPosSpawn)
        {
            if(mainTreadmillHolder)
                Destroy(mainTreadmillHolder);

            // The spawned treadmill is a still display. Its script is disabled in the same call,
            // so its Start does not run and set activeRollLoop back to true, and its own camera
            // holder is removed.
            mainTreadmillHolder = Instantiate(gameLevelManager.treadmills[LevelNumber], treadmillPosSpawn.position, treadmillPosSpawn.rotation) as GameObject;

            TreadmillScript.activeRollLoop = false;
            mainTreadmillHolder.GetComponent<TreadmillScript>().enabled = false;
            Destroy(mainTreadmillHolder.transform.FindChild("CameraHolder").gameObject);
            
        }


        


    }

    void SelectLevel(int levelId)
    {
        if(PlayerPrefs.GetInt("levelId") != levelId)
        {
            PlayerPrefs.SetInt("levelId", levelId);
            PlayerPrefs.Save();

            instantiateTreadmillAndRoom();
        }
    }

}
