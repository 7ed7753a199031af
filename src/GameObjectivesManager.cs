/*
 * On Start, seeds PlayerPrefs with a zero for every objective of every level, plus a zero
 * "last-record-Score". Keys that already exist are left untouched, so saved progress survives
 * restarts.
 */
using UnityEngine;


public class GameObjectivesManager : MonoBehaviour
{

	public objectivesLevels[] LevelsObjectives;

	void Start()
	{
 		SetAllObjectivesInDB();

	}


	public void SetAllObjectivesInDB()
	{


		for(int i=0;  i < LevelsObjectives.Length ; i++)
		{

			for(int j=0;  j < LevelsObjectives[i].objectivesItems.Length ; j++)
			{

				// Example: LevelID 2 and ObjectiveID 4 give the key "objective-lvl-2-ObjID-4",
				// which level buttons read.
				if(!PlayerPrefs.HasKey("objective-lvl-" + LevelsObjectives[i].LevelID + "-ObjID-" +LevelsObjectives[i].objectivesItems[j].ObjectiveID))
				{
					PlayerPrefs.SetInt("objective-lvl-" + LevelsObjectives[i].LevelID + "-ObjID-" +LevelsObjectives[i].objectivesItems[j].ObjectiveID,0);			
				}

			}

			if(!PlayerPrefs.HasKey("last-record-Score"))
			{
				PlayerPrefs.SetInt("last-record-Score",0);		
			}

		}
	}

}
