/*
 * Serializable wrapper holding a list of unit Transforms that starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassTeam
{	
	public List<Transform> unit= new List<Transform>();
}
