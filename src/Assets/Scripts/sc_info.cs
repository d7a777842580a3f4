/*
 * Keeps the game's shared data: clans, item objects, the player's stats and inventory, and every
 * unit and building on the world map. Awake loads the player once a save exists and, on the world
 * map, gives each clan its AI. The PlayerPrefs keys are built from the map unit index, so
 * CreateUnits keeps script_game.unit in the same order as global_unit and Save, Load and SetKing
 * read both lists by that index. Lists of item indices are stored with a 0 after the last entry.
 */
using UnityEngine;
using System.Collections.Generic;

//Data store on "Info" in every scene: clans, objects, the player and the map units; save and load
public class sc_info : MonoBehaviour
{
	public ClassClan[] clan; //clan 0 is the player's, clan[0].units[0] the player himself
	public ClassObject[] objects;
	public Transform[] icon, hand, head, hair;
	public ClassInt[] weapon_anim;
	public int[] weapon_horse_anim;
	public int[] all_clans;
	
	public int money, fame, respect, throne, difficulty;
	public int experience, experience_max = 100;
	public int max_inventory = 18;
	public List<int> inventory = new List<int>();
	public List<int> ships = new List<int>();
	
	//Map units: the player [0] and the lords; towns and castles add themselves (sc_global_build_set)
	public List<ClassGlobalMapUnit> global_unit = new List<ClassGlobalMapUnit>();
	public Transform[] unit_prefab; //by ClassGlobalMapUnit.type: 0 lord, 1 castle, 2 town
	public sc_clan_ai[] clan_ai; //by ClassClan.clan_ai
	
	[HideInInspector] public int player_home; //clan chosen for a new game
	[HideInInspector] public bool add_level;
	[HideInInspector] public float overall_speed;
	[HideInInspector] public int overall_capacity;
	
	private sc_global_game script_game;
	
	void Awake()
	{
		//The player as the last scene saved him
		if (PlayerPrefs.GetInt("save") == 1) { LoadPlayer(); }
		//Clan AI: on the global map only
		if (clan_ai.Length == 0) { return; }
		// Each clan is given the AI at its clan_ai index. Clans that share an index share one AI,
		// which keeps the last clan assigned.
		script_game = GameObject.Find("GlobalGame").GetComponent<sc_global_game>();
		for (int i = 0; i < clan.Length; i++)
		{
			sc_clan_ai temp = clan_ai[clan[i].clan_ai];
			temp.clan = clan[i];
			temp.script_game = script_game;
			temp.script_info = this;
		}
	}
	
	public void AddMoney(int _money)
	{
		money += _money;
	}
	
	public void AddInventory(int _index)
	{
		inventory.Add(_index);
	}
	
	public int CalculateArmor(ClassGlobalUnit _unit, bool _weapon)
	{
		float f_temp = 0;
		for (int i = 0; i < _unit.armor.Length; i++)
		{
			// Same sum as sc_game.CalculateArmor: slots 0–2, plus the remaining slots when _weapon
			// is set.
			if (_weapon || i < 3) { f_temp += objects[_unit.armor[i].value[0]].info[0]; }
		}
		return (int)f_temp;
	}
	
	//Fleet: the mean speed (info[0]) and the whole capacity (info[1]) of the ships owned
	public void ColculateShips()
	{
		overall_speed = 0;
		overall_capacity = 0;
		for (int i = 0; i < ships.Count; i++)
		{
			// Each ship adds its speed divided by the fleet size, giving the mean. Speeds 10 and
			// 20 give 5 + 10 = 15. With no ships, both totals stay 0.
			overall_speed += objects[ships[i]].info[0] / ships.Count;
			overall_capacity += (int)objects[ships[i]].info[1];
		}
	}
	
	//The player becomes king of his clan (1), or gives the crown back to the old king (0)
	public void SetKing(sc_global_unit _unit, int _king)
	{
		ClassClan temp = clan[_unit.global_unit.clan];
		int index = _unit.global_unit.index;
		// Becoming king keeps the previous king in king_old. Giving the crown up restores him and
		// leaves the player's index in king_old.
		if (_king == 1) { temp.king_old = temp.king; temp.king = index; }
		else { temp.king = temp.king_old; temp.king_old = index; }
		_unit.global_unit.king = _king;
		_unit.ActivateKing();
		//The lord who loses the crown, or gets it back
		int other = temp.king_old;
		if (_king == 0) { other = temp.king; }
		// Example: clan king 3, and the player (index 0) is crowned. Now king is 0 and king_old is
		// 3, and lord 3 gets king = 0. Giving the crown back makes king 3 again, and lord 3 gets
		// king = 1. An index of −1 (no king) is skipped.
		if (other >= 0 && other != index)
		{
			global_unit[other].king = 1 - _king;
			script_game.unit[other].GetComponent<sc_global_unit>().ActivateKing();
		}
	}
	
	//The lords forget their support for the throne
	public void ResetThroneSave()
	{
		for (int i = 0; i < global_unit.Count; i++) { PlayerPrefs.DeleteKey("lord_throne" + i); }
	}
	
	//-------------------------World----------------------------------
	//New game: the player's home is the first town or castle of the chosen clan; the lords do not know him yet
	public void CreateGlobalUnits()
	{
		// The loop runs downward and stops before index 0, so the lowest-numbered matching
		// building is written last and becomes home.
		for (int i = global_unit.Count - 1; i > 0; i--)
		{
			if (global_unit[i].type != 0 && global_unit[i].clan == player_home) { global_unit[0].home = i; }
			PlayerPrefs.DeleteKey("lord_fame" + i);
		}
		ResetThroneSave();
		CreateUnits();
		ColculateShips();
	}
	
	//A prefab for each map unit, numbered by its place: buildings at their point, lords at home (home 0: at their own point)
	void CreateUnits()
	{
		script_game = GameObject.Find("GlobalGame").GetComponent<sc_global_game>();
		global_unit[0].name = PlayerPrefs.GetString("player_name");
		clan[0].name = PlayerPrefs.GetString("clan_name");
		for (int i = 0; i < global_unit.Count; i++)
		{
			ClassGlobalMapUnit temp = global_unit[i];
			// The index is set to the list position, and the transform is added to
			// script_game.unit in the same order. That keeps script_game.unit[i] matching
			// global_unit[i].
			temp.index = i;
			int point = temp.point;
			// Home 0 means the player's own index, so a lord with home 0 is placed at his own
			// point.
			if (temp.type == 0 && temp.home > 0) { point = global_unit[temp.home].point; }
			Transform unit = Instantiate(unit_prefab[temp.type], script_game.building_points[point].position, Quaternion.identity) as Transform;
			sc_global_unit script = unit.GetComponent<sc_global_unit>();
			script.global_unit = temp;
			script_game.unit.Add(unit);
			if (temp.type == 0) { clan[temp.clan].global_unit.Add(i); }
			else
			{
				clan[temp.clan].building.Add(i);
				script_game.buildings.Add(script);
			}
		}
		sc_global_unit player = script_game.unit[0].GetComponent<sc_global_unit>();
		player.player = true;
		// The player's map unit loses its bot and is handed to the global player controls.
		Destroy(player.GetComponent<sc_global_bot>());
		script_game.script_unit = player;
		script_game.script_global_player.player = player.transform;
		script_game.script_global_player.script_unit = player;
		script_game.script_global_player.script_move = player.GetComponent<sc_global_move>();
	}
	
	//-------------------------Save and load----------------------------------
	//The player under the keys of sc_game.ResetSave/Save, shared with the town and the battle
	public void Save()
	{
		ClassGlobalUnit player = clan[0].units[0];
		PlayerPrefs.SetInt("money", money);
		PlayerPrefs.SetInt("fame", fame);
		PlayerPrefs.SetInt("respect", respect);
		PlayerPrefs.SetInt("throne", throne);
		PlayerPrefs.SetInt("difficulty", difficulty);
		PlayerPrefs.SetInt("experience", experience);
		PlayerPrefs.SetInt("experience_max", experience_max);
		PlayerPrefs.SetInt("health", player.health);
		PlayerPrefs.SetInt("health_max", player.health);
		PlayerPrefs.SetInt("level", player.level);
		PlayerPrefs.SetInt("power", player.power);
		PlayerPrefs.SetInt("accuracy", player.accuracy);
		for (int i = 0; i < player.armor.Length; i++) { PlayerPrefs.SetInt("armor" + i, player.armor[i].value[0]); }
		SaveList("inventory", inventory);
		SaveList("ship", ships);
		PlayerPrefs.SetInt("icon_ship", clan[0].ships[0]);
		
		SaveUnits(global_unit);
		for (int i = 0; i < global_unit.Count; i++)
		{
			if (global_unit[i].type != 0) { continue; }
			// Positions are stored as hundredths cut to whole numbers, so x 12.345 saves as 1234
			// and loads as 12.34. Only lords (type 0) are saved.
			Vector3 position = script_game.unit[i].position * 100;
			PlayerPrefs.SetInt("global_unit" + i + "_x", (int)position.x);
			PlayerPrefs.SetInt("global_unit" + i + "_y", (int)position.y);
			PlayerPrefs.SetInt("global_unit" + i + "_z", (int)position.z);
		}
		for (int i = 0; i < clan.Length; i++)
		{
			PlayerPrefs.SetInt("clan" + i + "_king", clan[i].king);
			PlayerPrefs.SetInt("clan" + i + "_king_old", clan[i].king_old);
			for (int n = 0; n < clan[i].respect.Length; n++) { PlayerPrefs.SetInt("clan" + i + "_respect" + n, clan[i].respect[n]); }
		}
		// The save flag is written last, just before PlayerPrefs is flushed to disk.
		PlayerPrefs.SetInt("save", 1);
		PlayerPrefs.Save();
	}
	
	//Map units' state by their index (also the armies the battle hands back; their place stays as saved)
	public void SaveUnits(List<ClassGlobalMapUnit> _units)
	{
		for (int i = 0; i < _units.Count; i++)
		{
			ClassGlobalMapUnit temp = _units[i];
			// The key uses the unit's stored index, not its place in _units, so a short list
			// updates only those units.
			string key = "global_unit" + temp.index + "_";
			PlayerPrefs.SetInt(key + "clan", temp.clan);
			PlayerPrefs.SetInt(key + "king", temp.king);
			PlayerPrefs.SetInt(key + "lord_death", temp.lord_death);
			PlayerPrefs.SetInt(key + "home", temp.home);
			PlayerPrefs.SetInt(key + "recruit", temp.recruit);
			PlayerPrefs.SetInt(key + "squad", temp.squad);
			PlayerPrefs.SetInt(key + "icon", temp.icon);
			PlayerPrefs.SetInt(key + "gate", temp.gate);
			for (int n = 0; n < temp.tower.Length; n++) { PlayerPrefs.SetInt(key + "tower" + n, temp.tower[n]); }
			PlayerPrefs.SetInt(key + "units", temp.unit.Count);
			for (int n = 0; n < temp.unit.Count; n++)
			{
				ClassGlobalTypeUnit solder = temp.unit[n];
				PlayerPrefs.SetInt(key + "unit" + n + "_clan", solder.clan);
				PlayerPrefs.SetInt(key + "unit" + n + "_type", solder.type);
				PlayerPrefs.SetInt(key + "unit" + n + "_count", solder.count);
				PlayerPrefs.SetInt(key + "unit" + n + "_experience", solder.experience);
				PlayerPrefs.SetInt(key + "unit" + n + "_lord", solder.lord ? 1 : 0);
			}
		}
	}
	
	//Continue on the global map (sc_global_game.Start): the world as Save left it
	public void Load()
	{
		for (int i = 0; i < global_unit.Count; i++)
		{
			ClassGlobalMapUnit temp = global_unit[i];
			string key = "global_unit" + i + "_";
			temp.clan = PlayerPrefs.GetInt(key + "clan");
			temp.king = PlayerPrefs.GetInt(key + "king");
			temp.lord_death = PlayerPrefs.GetInt(key + "lord_death");
			temp.home = PlayerPrefs.GetInt(key + "home");
			temp.recruit = PlayerPrefs.GetInt(key + "recruit");
			temp.squad = PlayerPrefs.GetInt(key + "squad");
			temp.icon = PlayerPrefs.GetInt(key + "icon");
			temp.gate = PlayerPrefs.GetInt(key + "gate");
			for (int n = 0; n < temp.tower.Length; n++) { temp.tower[n] = PlayerPrefs.GetInt(key + "tower" + n); }
			temp.unit.Clear();
			// The soldier list is rebuilt from the saved count. A unit with no count key ends up
			// with none.
			for (int n = 0; n < PlayerPrefs.GetInt(key + "units"); n++)
			{
				ClassGlobalTypeUnit solder = new ClassGlobalTypeUnit();
				solder.clan = PlayerPrefs.GetInt(key + "unit" + n + "_clan");
				solder.type = PlayerPrefs.GetInt(key + "unit" + n + "_type");
				solder.count = PlayerPrefs.GetInt(key + "unit" + n + "_count");
				solder.experience = PlayerPrefs.GetInt(key + "unit" + n + "_experience");
				solder.lord = PlayerPrefs.GetInt(key + "unit" + n + "_lord") == 1;
				temp.unit.Add(solder);
			}
		}
		for (int i = 0; i < clan.Length; i++)
		{
			clan[i].king = PlayerPrefs.GetInt("clan" + i + "_king");
			clan[i].king_old = PlayerPrefs.GetInt("clan" + i + "_king_old");
			for (int n = 0; n < clan[i].respect.Length; n++) { clan[i].respect[n] = PlayerPrefs.GetInt("clan" + i + "_respect" + n); }
		}
		ships = LoadList("ship");
		clan[0].ships[0] = PlayerPrefs.GetInt("icon_ship");
		
		// The prefabs must exist before their saved positions can be applied. The fleet totals
		// come from the ships loaded above.
		CreateUnits();
		for (int i = 0; i < global_unit.Count; i++)
		{
			if (global_unit[i].type != 0) { continue; }
			string key = "global_unit" + i + "_";
			script_game.unit[i].position = new Vector3(PlayerPrefs.GetInt(key + "x"), PlayerPrefs.GetInt(key + "y"), PlayerPrefs.GetInt(key + "z")) / 100f;
		}
		ColculateShips();
	}
	
	//Called in Awake of every scene once a game was saved
	public void LoadPlayer()
	{
		ClassGlobalUnit player = clan[0].units[0];
		money = PlayerPrefs.GetInt("money");
		fame = PlayerPrefs.GetInt("fame");
		respect = PlayerPrefs.GetInt("respect");
		throne = PlayerPrefs.GetInt("throne");
		difficulty = PlayerPrefs.GetInt("difficulty");
		experience = PlayerPrefs.GetInt("experience");
		experience_max = PlayerPrefs.GetInt("experience_max");
		player.health = PlayerPrefs.GetInt("health");
		player.level = PlayerPrefs.GetInt("level");
		player.power = PlayerPrefs.GetInt("power");
		player.accuracy = PlayerPrefs.GetInt("accuracy");
		// Armor is loaded into the first value of each slot, the one CalculateArmor reads.
		for (int i = 0; i < player.armor.Length; i++) { player.armor[i].value[0] = PlayerPrefs.GetInt("armor" + i); }
		inventory = LoadList("inventory");
	}
	
	//A list of object indices: key0, key1, ... and a 0 after the last
	public static void SaveList(string _key, List<int> _list)
	{
		for (int i = 0; i < _list.Count; i++) { PlayerPrefs.SetInt(_key + i, _list[i]); }
		// Entries must be above 0: LoadList stops at the first value that is not, so an item of 0
		// would cut the list there.
		PlayerPrefs.SetInt(_key + _list.Count, 0);
	}
	
	public static List<int> LoadList(string _key)
	{
		List<int> list = new List<int>();
		// With ship0 = 4, ship1 = 7 and ship2 = 0, this gives [4, 7]. With no keys, it gives an
		// empty list.
		for (int i = 0; PlayerPrefs.GetInt(_key + i) > 0; i++) { list.Add(PlayerPrefs.GetInt(_key + i)); }
		return list;
	}
}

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

	/// <summary>
	/// −1 means no king, and SetKing skips it.
	/// </summary>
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
	
	/// <summary>
	/// Totals the soldiers in all stacks: stacks of 5, 3 and 7 give 15. An empty list gives 0.
	/// </summary>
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
