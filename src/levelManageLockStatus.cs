/*
 * Locks or unlocks a level button from the saved state of objective 4 of the previous level. The
 * button is greyed, its lock icon shown and both button components disabled, unless that key
 * exists and is nonzero.
 */
using UnityEngine;

public class levelManageLockStatus : MonoBehaviour
{
	public int levelId;
	public GameObject lockIcon;
	public UIButton thisBtn;
	public UIButtonMessageInt thisBtnMsgSender;

	void Start(){
		lockIcon 			= transform.FindChild("Lock").gameObject;
		thisBtn  			= GetComponent<UIButton>();
		thisBtnMsgSender 	= GetComponent<UIButtonMessageInt>();
		// Example: levelId 3 becomes 2, so the key checked is "objective-lvl-2-ObjID-4". The field
		// stays decremented afterwards.
		levelId--;
		if(PlayerPrefs.HasKey("objective-lvl-"+levelId+"-ObjID-"+4)){
			if( PlayerPrefs.GetInt("objective-lvl-"+levelId+"-ObjID-"+4) == 0){
				lockIcon.SetActive(true);
				thisBtn.defaultColor = new Color32(47,47,47,255);
				thisBtn.enabled =false;
				thisBtnMsgSender.enabled =false;
			}else{
				lockIcon.SetActive(false);
				thisBtn.enabled =true;
				thisBtnMsgSender.enabled =true;
			}
		}else{
			lockIcon.SetActive(true);
			thisBtn.defaultColor = new Color32(47,47,47,255);
			thisBtn.enabled =false;
			thisBtnMsgSender.enabled =false;
		}
	}

}
