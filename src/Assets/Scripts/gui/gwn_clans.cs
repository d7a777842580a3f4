/*
 * Diplomacy view. list_0 shows each clan listed in script_info.all_clans, and list_1 shows the
 * clans the selected one is at war with (respect -1). Update rebuilds list_1 whenever
 * script_windows.select_list_0 is raised, and LoadEnemies lowers that flag again.
 */
using UnityEngine;

public class gwn_clans : MonoBehaviour 
{
	[SerializeField] gui_button2 button_back;
	[SerializeField] gui_list_box list_0, list_1;
	[SerializeField] gui_box label_0;
	[SerializeField] sc_language language;
	[SerializeField] sc_info script_info;
	[SerializeField] global_windows script_windows;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		ClassClan clan = script_info.clan[script_info.all_clans[list_0.select_num]];
		string name = language.clan_name.language[language.language].text[clan.index];
		// The clan with index 0 shows its stored name; the others use the localized name table by
		// index.
		if(clan.index == 0)
		{
			name = clan.name;	
		}
		label_0.text = name + language.gwn_other.language[language.language].text[28];
		
		if(script_windows.select_list_0)
		{
			LoadEnemies();
		}
		if(button_back.down_pressed)
		{
			script_windows.Back();	
		}
	}
	
	public void Activate()
	{
		list_0.Reset();
		list_1.Reset();
		
		for(int i = 0; i < script_info.all_clans.Length; i++)
		{
			ClassClan clan = script_info.clan[script_info.all_clans[i]];
			ClassGUIList element = new ClassGUIList();
			if(clan.index == 0)
			{
				element.name = clan.name;
			}
			else
			{
				element.name = language.clan_name.language[language.language].text[clan.index];
			}
			element._color = clan.color;
			list_0.element.Add(element);
		}
		
		LoadEnemies();
	}
	
	void LoadEnemies()
	{
		list_1.Reset();
		// all_clans maps list rows to clan indices, while respect is indexed by clan index
		// directly.
		ClassClan clan = script_info.clan[script_info.all_clans[list_0.select_num]];
		for(int i = 0; i < clan.respect.Length; i++)
		{
			if(clan.respect[i] == -1)
			{
				ClassClan enemy = script_info.clan[i];
				ClassGUIList element = new ClassGUIList();
				if(enemy.index == 0)
				{
					element.name = enemy.name;
				}
				else
				{
					element.name = language.clan_name.language[language.language].text[enemy.index];
				}
				element._color = enemy.color;
				list_1.element.Add(element);
			}
		}
		// Lowering the flag stops Update from rebuilding the list every frame.
		script_windows.select_list_0 = false;
	}
}
