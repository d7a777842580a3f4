/*
 * Serializable record pairing a clan number with an sc_global_unit reference.
 */
using UnityEngine;

[System.Serializable]
public class ClassMail
{	
	public int clan;
	public sc_global_unit unit;
}
