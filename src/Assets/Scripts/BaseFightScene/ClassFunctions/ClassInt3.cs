/*
 * Serializable record of three plain integer fields with no behaviour.
 */
using UnityEngine;


[System.Serializable]
public class ClassInt3 
{
	public 	int value_0;
	public 	int value_1;
	public 	int value_2;
}
