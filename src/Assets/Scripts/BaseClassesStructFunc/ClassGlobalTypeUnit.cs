/*
 * Serializable unit entry with clan, type, experience, lord flag and count; Clone returns a
 * shallow memberwise copy.
 */
using UnityEngine;


[System.Serializable]
public class ClassGlobalTypeUnit  
{	
	public int clan;
	public int type;
	public int experience;
	public bool lord;
	public int count=1;
	public int experience_max=100;
	public ClassGlobalTypeUnit Clone()
	{return (ClassGlobalTypeUnit) this.MemberwiseClone();}
};
