/*
 * Serializable wrapper around an int list that starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassListInt 
{
	public List<int> value= new List<int>();
}
