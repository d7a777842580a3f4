/*
 * Serializable wrapper around an array of ClassOS elements.
 */
using UnityEngine;


[System.Serializable]
public class ClassOSList
{	
	public ClassOS[] element;
}
