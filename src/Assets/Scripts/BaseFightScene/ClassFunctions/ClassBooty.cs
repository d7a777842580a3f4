/*
 * Serializable record of an int list of objects, an active flag and money.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassBooty
{	
	public List<int> objects=new List<int>();	
	public bool active;
	public int money;	
}
