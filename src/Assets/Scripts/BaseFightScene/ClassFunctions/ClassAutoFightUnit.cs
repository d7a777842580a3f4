/*
 * Serializable holder of two ClassGlobalTypeUnit lists, unit_0 and unit_1, both starting empty.
 */
using UnityEngine;

using System.Collections.Generic;

[System.Serializable]
public class ClassAutoFightUnit
{	
	public List<ClassGlobalTypeUnit> unit_0=new List<ClassGlobalTypeUnit>();		
	public List<ClassGlobalTypeUnit> unit_1=new List<ClassGlobalTypeUnit>();		
}
