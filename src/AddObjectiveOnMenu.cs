/*
 * Rebuilds the objectives list for a level: it removes this object's children, adds one prefab
 * copy per objective item of that level, and publishes the level's data and the item count in
 * static fields. Update re-lays out the grid every frame.
 */
using UnityEngine;

public class AddObjectiveOnMenu : MonoBehaviour {
	
	public GameObjectivesManager objectiveManager;

	public GameObject ObjectivesPrefab;
	public UIGrid TableGrid;

	public static int countObjectives;
	public static int countObjectivesIsDone;
	public static objectivesLevels objectivePerLevel = null;

	void Start () {
		getObjectivesForLevel(PlayerPrefs.GetInt("levelId"));
	
	}

	void Update(){
		TableGrid.Reposition();

	}


	public void getObjectivesForLevel(int levelID){
		countObjectives = 0;

		// Destroy takes effect after the current frame, so the old rows still exist while the new
		// ones are added.
		foreach(Transform child in transform){
			Destroy(child.gameObject);
		}

		objectivePerLevel = objectiveManager.LevelsObjectives[levelID];

		for(int i= 0 ; i< objectivePerLevel.objectivesItems.Length ; i++){
			
			GameObject Objecs = Instantiate(ObjectivesPrefab) as GameObject;
			Objecs.name = "ObjName-" + i;
			Objecs.transform.parent = this.transform;
			Objecs.transform.localScale = Vector3.one;
			Objecs.transform.localPosition = new Vector3(0,0,0);
			
			countObjectives++;
		}
	}
}
