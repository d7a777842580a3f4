/*
 * Runs the ship market. The left grid lists the ships for sale from the public ships field, and
 * the right grid lists the player's own ships in sc_info.ships; each grid has its own selection
 * index in global_windows. Buying adds the selected id to the player's list and pays its price,
 * while selling removes one id and refunds a share set by difficulty. Activate fills both grids
 * when the window opens, and Activate2 rebuilds the player's grid and calls ColculateShips after
 * every trade.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class gwn_shop_ships : MonoBehaviour
{
	// Variables
	[SerializeField]private gui_button2 button_back;
	[SerializeField]private gui_button2 button_buy;
	[SerializeField]private gui_button2 button_sell;
	
	[SerializeField]private gui_inventory inventory_0;
	[SerializeField]private gui_inventory inventory_1;
	[SerializeField]private gui_label info;
	
	[SerializeField]private gui_label lab_yourships;
	[SerializeField]private gui_label lab_speed;
	[SerializeField]private gui_label lab_capacity;
	
	[SerializeField]private gui_label lab_money;
	[SerializeField]private gui_label lab_money1;
	[SerializeField]private gui_label lab_money2;
	[SerializeField]private gui_label lab_price;
	
	[SerializeField]private global_windows script_windows;
	[SerializeField]private sc_info script_info;
	[SerializeField]private sc_global_game script_game;	
	[SerializeField]private sc_language language;
	
	private int sell_price;

	public List<int> ships = new List<int>();

	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// The sell divisor grows with difficulty. Difficulty 0 gives 4 and difficulty 1 gives 8,
		// so at difficulty 1 a sale returns the ship's price divided by 8.
		sell_price = 4 * (1 + script_info.difficulty);

		// Text
		button_back.text = language.menu_button.language[language.language].text[2];
		button_buy.text = language.other.language[language.language].text[5];
		button_sell.text = language.other.language[language.language].text[7];

		lab_yourships.text = language.other.language[language.language].text[23];
		lab_speed.text = language.other.language[language.language].text[24]+" - "+script_info.overall_speed.ToString("f1");
		lab_capacity.text = language.other.language[language.language].text[25]+" - "+script_game.script_unit.global_unit.unit_count+" / "+script_info.overall_capacity;
		lab_price.text = language.other.language[language.language].text[4];
		
		// The sell value is only refreshed while the player owns at least one ship.
		if(inventory_1.objects.Count>0)
		lab_money2.text = language.other.language[language.language].text[8]+" - "+Mathf.Ceil((script_info.objects[script_windows.object_index1].price/sell_price)).ToString();
		lab_money1.text = script_info.objects[script_windows.object_index].price.ToString();
		lab_money.text = script_info.money.ToString();
		
		if(script_windows.select_object) script_windows.select_object=false;
		if(script_windows.select_object1) script_windows.select_object1=false;
		
		// ┏ Button buy, sell
		if(button_buy.down_pressed && script_windows.object_index>0)
		{
			if(script_info.money < script_info.objects[script_windows.object_index].price)
			{
				// With too little money, help message 0 is shown and this frame's update ends
				// early.
				script_windows.Help(0);
				return;
			}
			else
			{
				script_info.ships.Add(script_windows.object_index);
				script_game.AddMoney(-script_info.objects[script_windows.object_index].price, true);
				Activate2();
			}
		}
		
		// Selling needs more than one owned ship, so the last ship cannot be sold here.
		// List.Remove deletes only the first matching id.
		if(button_sell.down_pressed && script_windows.object_index1>0 && script_info.ships.Count>1)
		{
			script_info.ships.Remove(script_windows.object_index1);
			script_info.AddMoney(script_info.objects[script_windows.object_index1].price/sell_price);
			Activate2();
		}
		
		if(button_back.down_pressed)
		{
			button_back.down_pressed = false;
			
			// On leaving, the first owned ship (or a fixed default id when none is listed) is
			// stored under the icon_ship preference and copied into the first ship slot of clan 0.
			if(inventory_1.objects.Count>0)
			{
				PlayerPrefs.SetInt("icon_ship", inventory_1.objects[0]);
				script_info.clan[0].ships[0] = PlayerPrefs.GetInt("icon_ship");
			}
			else 
			{
				PlayerPrefs.SetInt("icon_ship", 93);
				script_info.clan[0].ships[0] = PlayerPrefs.GetInt("icon_ship");
			}
			
			script_windows.Back();
		}
		
		info.text = language.object_info.language[language.language].text[11]+" - "+script_info.objects[script_windows.object_index].info[0]+"                            "+
					language.other.language[language.language].text[26]+" - "+script_info.objects[script_windows.object_index].info[1];

	}
	
	public void Activate()
	{
		inventory_0.Reset();
		inventory_0.objects = Functions.ReturnList(ships);
		inventory_0.Sort();
		// The grid gets one row per scale.x items, plus one extra row.
		inventory_0.scale.y = (inventory_0.objects.Count)/inventory_0.scale.x + 1;
		script_windows.SelectObject(0, inventory_0.objects, 0);
		Activate2();
	}
	
	public void Activate2()
	{
		inventory_1.Reset();
		inventory_1.objects = Functions.ReturnList(script_info.ships);
		inventory_1.Sort();
		// The player's grid is sized the same way from its own column count.
		inventory_1.scale.y = (inventory_1.objects.Count)/inventory_1.scale.x + 1;
		script_windows.SelectObject(1, inventory_1.objects, 0);
		script_info.ColculateShips();
	}
}
