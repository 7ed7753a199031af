// Stand-in for the SuperIAB in-app billing plugin: no store is reached and every purchase answers
// unpaid, so nothing is credited. Only a test may set TestPaid; a paid purchase then sends
// "AddItemsToValue" to this object, as the store's success call would.
using UnityEngine;

public class SuperIAB : MonoBehaviour {
	public static bool TestPaid;

	public void SetupInAppBilling (int store) {
		Debug.Log("In-app billing set up for store " + store + " (stand-in: no store is reached)");
	}

	public void BuyProduct (string productId, string payload, bool consumable) {
		if (!TestPaid) {
			Debug.Log("Purchase of " + productId + " was not paid");
			return;
		}
		gameObject.SendMessage("AddItemsToValue", SendMessageOptions.DontRequireReceiver);
	}
}
