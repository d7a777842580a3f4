/*
 * Component holding fight setup data such as towers, gate, booty, fame info, two unit lists,
 * castle types, siege weapons and wars, kept across scene loads.
 */
using UnityEngine;

using System.Collections.Generic;

public class sc_fight_info : MonoBehaviour 
{	
	public int[] 					tower;
	public int 						gate;
	
	public ClassBooty     			booty;
	public ClassFIInfo				info;
	public int 						team;
	
	public List<ClassGlobalMapUnit> FU_0=new List<ClassGlobalMapUnit>();
	public List<ClassGlobalMapUnit> FU_1=new List<ClassGlobalMapUnit>();
	
	public int[] 					type_castle;
	public int landscape;
	
	public List<int> 				siege_weapon_0=new List<int>();
	public List<int> 				siege_weapon_1=new List<int>();
	public List<ClassWar> 			war=new List<ClassWar>();
	
	void Start () 
	{		
		// DontDestroyOnLoad keeps this object, and the data in its fields, when a new scene is
		// loaded.
		DontDestroyOnLoad(gameObject);
	}
}
