/*
 * Shows the soldiers held by the map unit in global_windows.global_unit, previews the selected
 * soldier type, and lets the player recruit those soldiers into their own army or upgrade
 * experienced ones to a next type. Update resolves the selected entry to its clan template in
 * sc_info and shows price, stats and bars. Flags on global_windows trigger one-off work and are
 * then cleared: select_list_0 for a new selection and select_list_1 for a chosen upgrade. Activate
 * must run first because it binds global_unit. ColculateSolders recounts the total after each
 * change.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class gwn_units : MonoBehaviour
{
	// Variables
	[HideInInspector]public ClassGlobalMapUnit global_unit;
	/// <summary>
	/// Template from sc_info for the selected entry's clan and type, refreshed every frame while
	/// the list has entries.
	/// </summary>
	private ClassGlobalUnit unit;
	
	[SerializeField]private Transform upgrade;
	
	[SerializeField]private gui_button2 button_back;
	[SerializeField]private gui_button2 button_recruit;
	[SerializeField]private gui_button2 button_upgrade;
	[SerializeField]private gui_button2 button_back_upgrade;
	
	[SerializeField]private gui_units list;
	[SerializeField]private gui_list list_upgrade;
	
	[SerializeField]private gui_text label_level;
	[SerializeField]private gui_label label_money;
	[SerializeField]private gui_label label_price;
	[SerializeField]private gui_label label_count;
	[SerializeField]private gui_text lab_price;
	
	[SerializeField]private gui_text[] label;
	[SerializeField]private gui_bar[] bar;
	
	[SerializeField]private global_windows script_windows;
	[SerializeField]private sc_info script_info;
	[SerializeField]private sc_global_game script_game;
	[SerializeField]private sc_language language;
	
	[SerializeField]private sc_body_screen body_screen;
	
	[SerializeField]private sc_global_player script_player;
	
	/// <summary>
	/// Armor of the selected type, recomputed on each selection and shown by bar 3 on a 500 scale.
	/// </summary>
	public int armor = 0;
	private int defence = 0;
	
	// Use this for initialization
	void Start ()
	{

	}
	
	void Update()
	{
		if(global_unit.unit.Count>0)
		{
			unit = script_info.clan[global_unit.unit[script_windows.list_index_0].clan].units[global_unit.unit[script_windows.list_index_0].type];
			
			// Text --------------------
			label_count.text = language.gwn_other.language[language.language].text[13]+"("+global_unit.unit_count+")";
			label_money.text = script_info.money.ToString();
			// One soldier costs price_index times level times the window's unit_price; for
			// example, 3 × 2 × 10 = 60.
			label_price.text = (unit.price_index*unit.level*script_windows.unit_price).ToString();
			label_level.text = unit.level+"-"+language.window_level.language[language.language].text[0];
			
			lab_price.text = language.other.language[language.language].text[4];
			button_back.text = language.menu_button.language[language.language].text[2];
			button_back_upgrade.text = language.menu_button.language[language.language].text[2];
			button_recruit.text = language.gwn_other.language[language.language].text[1];
			button_upgrade.text = language.gwn_other.language[language.language].text[2];
			
			label[0].text = language.window_level.language[language.language].text[2];
			label[1].text = language.window_level.language[language.language].text[3];
			label[2].text = language.window_level.language[language.language].text[4];
			label[3].text = language.window_level.language[language.language].text[5];
			// Each bar scales a stat to a maximum. Health is out of 1000 and shown in tenths,
			// armor is out of 500 and shown in fifths, and power and accuracy are out of 100.
			// Health 750 reads 75/100.
			bar[0].text = unit.health/10+"/"+100;
			bar[1].text = unit.power+"/"+100;
			bar[2].text = unit.accuracy+"/"+100;
			bar[3].text = armor/5+"/"+100;
			
			bar[0].count_1 = unit.health;
			bar[0].count_0 = 1000;
			
			bar[1].count_1 = unit.power;
			bar[1].count_0 = 100;
			
			bar[2].count_1 = unit.accuracy;
			bar[2].count_0 = 100;
			
			bar[3].count_1 = armor;
			bar[3].count_0 = 500;
		}
		
		// Runs once per new selection and uses the unit resolved in the block above, so it relies
		// on the list having entries.
		if(script_windows.select_list_0)
		{	
			ClassGlobalTypeUnit _unit = global_unit.unit[script_windows.list_index_0];
			
			armor = script_info.CalculateArmor(unit, false);
			defence = script_info.CalculateArmor(unit, true);
			
			body_screen.CreateUnit(unit, true, true, true, false, true);
			script_windows.select_list_0 = false;
			body_screen.gui.active = true;
			if(upgrade) upgrade.gameObject.active = false;
			
			// Upgrade is offered only when experience exceeds its maximum, the entry is not the
			// first in the list, and the type has at least one next soldier type.
			if(_unit.experience > _unit.experience_max && script_windows.list_index_0 > 0 && script_info.clan[_unit.clan].units[_unit.type].next_solder.Length > 0)
			{
				button_upgrade.enabled = true;
			}
			else button_upgrade.enabled = false;
		}
		
		// list_index_1 picks the upgrade within next_solder. One soldier of that type is bought at
		// its own price and added to the player. One soldier of the old entry and experience_max
		// of its experience are used up.
		if(script_windows.select_list_1)
		{
			script_windows.select_list_1 = false;
			ClassGlobalTypeUnit _unit = global_unit.unit[script_windows.list_index_0];
			ClassGlobalTypeUnit new_unit = new ClassGlobalTypeUnit();
			new_unit.clan = _unit.clan;
			new_unit.type = script_info.clan[_unit.clan].units[_unit.type].next_solder[script_windows.list_index_1];
			new_unit.count = 1;
			
			if(script_info.money >= script_info.clan[new_unit.clan].units[new_unit.type].price_index*script_info.clan[new_unit.clan].units[new_unit.type].level*(script_windows.unit_price))
			{
				script_game.AddMoney(-script_info.clan[new_unit.clan].units[new_unit.type].price_index*script_info.clan[new_unit.clan].units[new_unit.type].level*(script_windows.unit_price), true);
				script_player.player.GetComponent<sc_global_unit>().AddSoldersSingle(new_unit, false);
				_unit.experience -= _unit.experience_max;
				
				// The count never drops below zero. The upgrade panel closes once no soldier or no
				// spare experience is left.
				if(_unit.count > 0) _unit.count--;
				if(_unit.count <= 0 || _unit.experience < _unit.experience_max)
				{
					button_upgrade.enabled = false;
					body_screen.gui.active = true;
					if(upgrade) upgrade.gameObject.active = false;
				}
				
				if(_unit.count <= 0)
				{
					// Empty entries are removed, and the selection index is then clamped to the
					// last entry so it stays in range.
					global_unit.unit.RemoveAt(script_windows.list_index_0);
				}
				
				global_unit.ColculateSolders();
				
				if(script_windows.list_index_0 >= global_unit.unit.Count) script_windows.list_index_0 = global_unit.unit.Count-1;
				list.select_num = script_windows.list_index_0;
			}
			else script_windows.Help(0);
			
			ColculateSolders();
		}
	
		if(button_back.down_pressed)
		{
			list.Reset();
			body_screen.Activate(false, true, 0);
			script_windows.Back();
		}
		
		if(button_recruit.down_pressed)
		{
			button_recruit.down_pressed = false;
			
			// Recruiting moves one soldier of the selected entry into the player's army, at the
			// same price formula shown above.
			if(global_unit.unit.Count>0 && script_info.money >= unit.price_index*unit.level*(script_windows.unit_price))
			{
				script_game.AddMoney(-unit.price_index*unit.level*(script_windows.unit_price), true);
				script_player.player.GetComponent<sc_global_unit>().AddSoldersSingle(global_unit.unit[script_windows.list_index_0], false);
				
				if(global_unit.unit[script_windows.list_index_0].count > 0) global_unit.unit[script_windows.list_index_0].count--;
				if(global_unit.unit[script_windows.list_index_0].count <= 0)
				{
					global_unit.unit.RemoveAt(script_windows.list_index_0);
				}
				
				global_unit.ColculateSolders();
				
				// SelectList runs with the old index, before the clamp below.
				script_windows.SelectList(script_windows.list_index_0, 0);
				if(script_windows.list_index_0 >= global_unit.unit.Count) script_windows.list_index_0 = global_unit.unit.Count-1;
				list.select_num = script_windows.list_index_0;
				
				// When the last entry is recruited, the window closes and the game saves 0.1
				// seconds later through Invoke.
				if(global_unit.unit.Count<=0) 
				{
					global_unit.unit.Clear();
					list.Reset();
					body_screen.gameObject.SetActive(false);
					script_windows.ActivateWindow(false, 0, 0, true);
						
					script_game.VisualSave();
					script_info.Invoke("Save", 0.1f);
				}
			}
			else script_windows.Help(0);
			
			ColculateSolders();
		}
		
		if(button_upgrade.down_pressed)
		{
			button_upgrade.down_pressed = false;
			
			list_upgrade.Reset();
			ClassGlobalTypeUnit _unit = global_unit.unit[script_windows.list_index_0];
			// One name is built per next soldier type, from its localized type name and the clan's
			// nation, in next_solder order, so list_index_1 lines up with next_solder.
			for(int i=0; i<script_info.clan[_unit.clan].units[_unit.type].next_solder.Length; i++)
			{
				string name = language.unit_type.language[language.language].text[script_info.clan[_unit.clan].units[script_info.clan[_unit.clan].units[_unit.type].next_solder[i]].name_index]+"-"+script_info.clan[_unit.clan].nation;
				list_upgrade.names.Add(name);
			}
			
			// The body preview GUI and the upgrade panel are switched in opposite directions here
			// and by the upgrade back button.
			body_screen.gui.active = false;
			upgrade.gameObject.active = true;
		}
		
		if(button_back_upgrade.down_pressed)
		{
			button_back_upgrade.down_pressed = false;
			body_screen.gui.active = true;
			upgrade.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Adds up count over all entries and writes the total into label_count.
	/// </summary>
	private void ColculateSolders()
	{
		int all_count = 0;
		for(int i=0; i<global_unit.unit.Count; i++)
		{
			all_count += global_unit.unit[i].count;
		}
		
		label_count.text = "ALL("+all_count+")";
	}
	
	public void Activate()
	{
		// Recruit is enabled only when units_recruit was set before opening. The flag is cleared,
		// so the next opening starts disabled unless it is set again.
		button_recruit.enabled = false;
		if(script_windows.units_recruit)
		{
			button_recruit.enabled = true;
			script_windows.units_recruit = false;
		}
		
		global_unit = script_windows.global_unit;
		
		// When entries exist, the preview opens on entry 0's template, and SelectList(0, 0) below
		// places the selection there too.
		if(global_unit.unit.Count>0) 
		{
			unit = script_info.clan[global_unit.unit[0].clan].units[global_unit.unit[0].type];
			body_screen.Activate(true, true, 0);
			body_screen.CreateUnit(unit, true, true, true, false, true);
		}
		
		ColculateSolders();
		script_windows.SelectList(0, 0);
		list.Reset();
		list.global_unit = script_windows.global_unit;
	}
}
