/*
 * Serializable record of a position and an initially empty sc_global_unit list.
 */
using UnityEngine;

using System.Collections.Generic;

[System.Serializable]
public class ClassGlobalSector
{	
	public Vector3 _position;
	
	public List<sc_global_unit> unit= new List<sc_global_unit>();	
}
