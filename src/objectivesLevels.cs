/*
 * Serializable pairing of a level id with its objectives array.
 */
using UnityEngine;

[System.Serializable]
public class objectivesLevels
{
	public int LevelID;
	public ObjectivesItems[] objectivesItems;
}
