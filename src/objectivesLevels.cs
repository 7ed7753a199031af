using UnityEngine;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// Objectives for one level, matched by LevelID.
/// </summary>
[System.Serializable]
public class objectivesLevels
{
	public int LevelID;
	public ObjectivesItems[] objectivesItems;
}
