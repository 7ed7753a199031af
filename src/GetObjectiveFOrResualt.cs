/*
 * Shows one level objective in the results list and animates it away once it counts as done. The
 * objective index comes from the GameObject name after "ObjName-". The done flag is the
 * PlayerPrefs key "objective-lvl-{level}-ObjID-{id}". Start fills the labels and adds each done
 * objective to ManageObjectiveResult.countObjectivesIsDone. Done entries not listed in
 * ObjectiveMustGet.objectiveGetedIds are destroyed at once. For the rest, Update shows the status
 * sprite, waits 2 s, slides the entry left and destroys it.
 */
using UnityEngine;
using System.Collections;

public class GetObjectiveFOrResualt : MonoBehaviour {
	
	public UILabel objName;
	public UILabel objReward;
	public GameObject SpriteStatus;
	
	public int ID;
	private int levelID;
	public int ObjectiveDone=0;
	
	private bool shootOut;
	
	void Start () {
		//get lvlID from store
		levelID = PlayerPrefs.GetInt("levelId");
		GetThisObjective();
	}
	
	void Update () {
		if(ObjectiveDone == 1){
			WhenGetObjective();
			ObjectiveDone=0;
		}
		// A saved flag of 1 with the status sprite still hidden starts the done animation.
		if(CheckObjectivesIsDone.UnlockLevel && PlayerPrefs.GetInt("objective-lvl-"+levelID +"-ObjID-"+ID) == 1 && !SpriteStatus.activeSelf){
			ObjectiveDone = 1;
		}
		
		if(shootOut){
			transform.Translate(Vector3.left*13f*Time.deltaTime);
		}
	}
	
	void GetThisObjective () {
		//Get from Object
		string ObjIDString = transform.name.Replace("ObjName-", string.Empty);
		// For example, "ObjName-2" gives 2. A name that does not parse leaves ID at 0.
		int.TryParse(ObjIDString, out ID);
		objName.text = ManageObjectiveResult.objectivePerLevel.objectivesItems[ID].ObjectiveName;
		objReward.text = "Coins: " +  ManageObjectiveResult.objectivePerLevel.objectivesItems[ID].RewardCoins +" | Save Me:"+ ManageObjectiveResult.objectivePerLevel.objectivesItems[ID].RewardSaveMe;
		ObjectiveDone = PlayerPrefs.GetInt("objective-lvl-"+levelID +"-ObjID-"+ID);
		
		if(ObjectiveDone==1){
			if(ObjectiveMustGet.objectiveGetedIds.Contains(ID)){
				CheckObjectivesIsDone.CheckObjective(ID);
				ManageObjectiveResult.countObjectivesIsDone++;
				ObjectiveDone = 1;
			}else{
				ManageObjectiveResult.countObjectivesIsDone++;
				Destroy(gameObject);
			}
		}else{
			if(CheckObjectivesIsDone.CheckObjective(ID) == 1){
				print(ID + " = " + ManageObjectiveResult.countObjectivesIsDone);
				ManageObjectiveResult.countObjectivesIsDone++;
				ObjectiveDone=1;
			}
		}
	}
	
	void WhenGetObjective () {
		SpriteStatus.SetActive(true);
		StartCoroutine(Action(2));
	}
	
	public IEnumerator Action(int t){
		yield return new WaitForSeconds(t);
		shootOut = true;
		Destroy(gameObject, 0.3f);
	}
}
