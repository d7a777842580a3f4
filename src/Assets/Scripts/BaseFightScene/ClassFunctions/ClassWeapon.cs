/*
 * Serializable weapon record: index, type, horse_anim, a ClassObject info, Transform and animation
 * lists, and a temporary object.
 */
using UnityEngine;

using System.Collections.Generic;
[System.Serializable]
public class ClassWeapon
{	
	public int index;
	public int type;	
	public int horse_anim;
	public ClassObject info;	
	public List<Transform> objects= new List<Transform>();	
	public List<int> anim= new List<int>();	
	public Transform temp_object;
}
