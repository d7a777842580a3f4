/*
 * Loot window shown after a fight. Activate credits the booty money at once and shows
 * script_game.script_fight.booty.objects as the inventory's own list, so removing items from the
 * booty also removes them from the grid. Take moves the selected item into the player inventory.
 * Take all moves items in order until the inventory is full. Back closes the window and records
 * info, then opens the level-up window or saves.
 */
using UnityEngine;

public class gwn_booty : MonoBehaviour 
{
	[SerializeField] gui_button2 but_back, but_take, but_take_all;
	[SerializeField] gui_label lab_money;
	[SerializeField] gui_inventory inventory;
	[SerializeField] global_windows script_windows;
	[SerializeField] sc_global_game script_game;
	[SerializeField] sc_global_player script_player;
	[SerializeField] sc_info script_info;
	[SerializeField] sc_language language;

	void Start () 
	{
	}
	
	void Update () 
	{
		but_back.text = language.menu_button.language[language.language].text[2];
		but_take.text = language.gwn_other.language[language.language].text[12];
		but_take_all.text = language.gwn_other.language[language.language].text[14];
		
		if(but_back.down_pressed)
		{
			script_game.script_fight.booty.active = false;
			
			//Добавляем инфу
			script_game.AddInfo();
			
			script_windows.ActivateWindow(false, 0, 0, true);
			
			if(script_info.add_level)
			{
				script_windows.ActivateWindow(true, 24, 0, true);	
			}
			else
			{
				script_game.VisualSave();
				// Save runs 0.1 s later through Invoke, after VisualSave.
				script_info.Invoke("Save", 0.1f);	
			}
		}
		
		if(but_take_all.down_pressed)
		{
			// i counts the items added, and the loop stops at the first one that does not fit.
			// RemoveRange(0, i) therefore drops exactly the moved items. For example, 5 items with
			// 2 free slots move 2, show help 2 and leave 3.
			int i = 0;
			for(; i < script_game.script_fight.booty.objects.Count; i++)
			{
				if(script_info.inventory.Count < script_info.max_inventory)
				{
					script_info.AddInventory(script_game.script_fight.booty.objects[i]);
				}
				else
				{
					script_windows.Help(2);
					break;
				}
			}
			inventory.Reset();
			script_game.script_fight.booty.objects.RemoveRange(0, i);
			script_windows.SelectObject(0, inventory.objects, script_windows.select_index);
		}
		
		// An object_index of 0 means no object is selected.
		if(but_take.down_pressed && script_windows.object_index != 0)
		{
			if(script_info.inventory.Count < script_info.max_inventory)
			{
				inventory.SelectObject();
				script_info.AddInventory(script_windows.object_index);
				// The item is removed by select_index, its position in the shared list.
				script_game.script_fight.booty.objects.RemoveAt(script_windows.select_index);
				
				script_windows.SelectObject(0, inventory.objects, script_windows.select_index);
			}
			else
			{
				script_windows.Help(2);
			}
		}
	}
	
	public void Activate()
	{
		// The money is added when the window opens, whichever take buttons are used afterwards.
		script_info.AddMoney(script_game.script_fight.booty.money);
		lab_money.text = "+" + script_game.script_fight.booty.money;
		
		inventory.Reset();
		inventory.objects = script_game.script_fight.booty.objects;
		// The row count is the item count divided by the column count, plus one.
		inventory.scale.y = inventory.objects.Count / inventory.scale.x + 1;
		
		script_windows.SelectObject(0, inventory.objects, 0);
	}

}
