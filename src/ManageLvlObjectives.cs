using UnityEngine;

/// <summary>
/// Holds the score earned so far in the running level for the level's objective checks.
/// </summary>
public class ManageLvlObjectives : MonoBehaviour {
	
	public static int EarnedScore;
}
