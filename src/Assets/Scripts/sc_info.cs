using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassClan
{
	public string name;
	public string nation;
	public Color color;
	
    public int index;
    public bool bandits;
    
	public ClassClanShopType[] shop;
	
	public ClassGlobalUnit[] units;
	
	public List<int> global_unit = new List<int>();
	public List<int> building = new List<int>();
	
	public int[] respect;
	public int[] ships;
	
	public int[] icon_man, icon_horse;
	public ClassInt[] squad_type;
	public ClassInt[] booty;
	public ClassClanType[] type;
	
	public int clan_ai;

	public int king = -1, king_old = -1;
}

[System.Serializable]
public class ClassClanType
{
	public int[] unit, lord;
}

[System.Serializable]
public class ClassGlobalMapUnit
{
	public int index;
	
	public int clan;
	public int old_clan;
	public int type_clan;
	
	public string name;
	public int name_index;
	public int type, icon;
	public int recruit;
	
	public int home;
	
	public int owner;
	public int king;
	public int unit_count;
	public int point;
	public int lord_death;
	
	public ClassGlobalTypeUnit commander;
	
	public int type_level = 2;
	public int friend = 1;
	public int scale = 1;
	
	public int min_units = 10;
	public int max_units = 30;
	
	public int profit = 5000;
	public int gate = 1;
	
	public int squad = -1;
	
	public bool attack = true;
	
	public int[] tower = new int[4];
	public int[] type_castle = new int[4];
	
	public List<ClassGlobalTypeUnit> unit = new List<ClassGlobalTypeUnit>();
	
	public List<int> siege = new List<int>();
	
	public void ColculateSolders()
	{
		unit_count = 0;
		
		for(int i=0; i<unit.Count; i++)
		{
			unit_count += unit[i].count;
		}
	}
}

[System.Serializable]
public class ClassArmor
{
	public string name;
	
	public Transform left_ob;
	public Transform right_ob;
	
	public int defence;
	
	public ClassInventory inventory;
	
	public bool head = true;
}

[System.Serializable]
public class ClassInventory
{
	public string name;
	
	public int price;
	
	public Texture2D image;
	
	public int type;
	public int index;
}

[System.Serializable]
public class ClassObject
{
	public string name;
	
	public int name_index;
	
	public int price;
	
	public Texture2D image;
	
	public int type;
	public int type2;
	
	public int physic_material;
	
	public Transform[] objects;
	public string[] objects_name;
	
	public float[] info;
	public bool[] value;
}

[System.Serializable]
public class ClassClanShopObj
{
	public string name;
	
	public int[] obj;
}

[System.Serializable]
public class ClassClanShopType
{
	public string name;
	
	public ClassClanShopObj[] type;
}
