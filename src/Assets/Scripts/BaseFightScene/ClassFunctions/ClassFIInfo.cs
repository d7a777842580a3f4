/*
 * Serializable record of three integers: fame, respect and throne.
 */
using UnityEngine;


[System.Serializable]
public class ClassFIInfo
{	
	public 	int fame;
	public 	int respect;
	public 	int throne;
}
