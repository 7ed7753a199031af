using UnityEngine;

/// <summary>
/// The results screen's list of objective rows: one row per objective of the level, as in the
/// objectives menu.
/// </summary>
public class ManageObjectiveResult : AddObjectiveOnMenu {
	
	public static bool doneAllObjectivesBool;
}
