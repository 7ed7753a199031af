/*
 * Component with empty Start and Update; it adds no behaviour to its object.
 */
using UnityEngine;

public class BtnSelectedCharId : MonoBehaviour
{
	void Start ()
	{

	}

	void Update ()
	{

	}

}
