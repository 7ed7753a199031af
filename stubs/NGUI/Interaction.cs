// Small replacement for the NGUI interface kit's buttons, grid, scroll view and tools.
using UnityEngine;

public class UIButton : MonoBehaviour {
	public Color defaultColor = Color.white;
}

/// <summary>On a click, sends functionName to the target (or its own object) with the button's object.</summary>
public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	void OnClick () {
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>Sets its children one under another.</summary>
public class UIGrid : MonoBehaviour {
	public float cellHeight = 100f;

	public void Reposition () {
		int i = 0;
		foreach (Transform child in transform) child.localPosition = new Vector3(0f, -cellHeight * i++, 0f);
	}
}

/// <summary>Moves its own transform: the content scrolls with it.</summary>
public class UIScrollView : MonoBehaviour {
	Vector3 start;
	bool started;

	public void ResetPosition () {
		if (!started) { start = transform.localPosition; started = true; }
		transform.localPosition = start;
	}

	public void MoveRelative (Vector3 relative) {
		transform.localPosition += relative;
	}
}

public static class NGUITools {
	public static int RandomRange (int min, int max) {
		return min >= max ? min : Random.Range(min, max + 1);
	}
}
