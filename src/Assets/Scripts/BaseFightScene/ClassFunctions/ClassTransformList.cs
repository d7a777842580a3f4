/*
 * Serializable wrapper holding a list of Transforms that starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassTransformList 
{	
	public List<Transform> _transform= new List<Transform>();
}
