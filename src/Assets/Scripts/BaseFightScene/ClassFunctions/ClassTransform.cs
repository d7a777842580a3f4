/*
 * Serializable wrapper holding a Transform array, with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class ClassTransform 
{	
	public Transform[] _transform;	
}
