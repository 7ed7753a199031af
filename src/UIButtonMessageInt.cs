using UnityEngine;

/// <summary>
/// A button message that sends an int with it: the level, character and shop buttons. A disabled
/// one sends nothing.
/// </summary>
public class UIButtonMessageInt : MonoBehaviour {
	
	public GameObject target;
	public string functionName;
	public int value;
	
	void OnClick () {
		if(enabled){
			if(target == null) target = gameObject;
			target.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}
