/*
 * Serializable unit template whose body and armor ClassInt arrays list the choices that sc_body
 * and sc_body_screen pick from at random; Clone is shallow, so a copy shares those arrays.
 */
using UnityEngine;


[System.Serializable]
public class ClassGlobalUnit  
{	
	public string name;
	public int name_index;
	public int level;
	
	public bool man=true;
	public int price_index=1;
	
	public int health;
	public int power;
	public int accuracy;
	
	public int type;
	
	public ClassInt[] body;
	public ClassInt[] armor;
	
	public int[] next_solder;
	
	public ClassGlobalUnit Clone()
	{return (ClassGlobalUnit) this.MemberwiseClone();}
};
