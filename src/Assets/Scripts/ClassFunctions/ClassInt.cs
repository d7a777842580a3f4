/*
 * Serializable holder of an int array; ClassGlobalUnit stores its body and armor choice lists as
 * arrays of these.
 */
using UnityEngine;


[System.Serializable]
public class ClassInt 
{
	public int[] value;		
}
