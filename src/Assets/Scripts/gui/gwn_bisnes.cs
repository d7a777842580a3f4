/*
 * Shop for buying businesses at the town in script_windows.global_unit_1. Ownership is kept in
 * PlayerPrefs under "bisnes" plus the town index, "_" and the business index, where 1 means owned.
 * Activate copies prices and marks owned entries in the inventory. Update shows the selected
 * entry's name, price and profit, and handles buying.
 */
using UnityEngine;

public class gwn_bisnes : MonoBehaviour 
{
	[SerializeField] gui_button2 button_back;
	[SerializeField] gui_button2 button_buy;
	[SerializeField] gui_label lab_name;
	[SerializeField] gui_label lab_money;
	[SerializeField] gui_label lab_price;
	[SerializeField] gui_label lab_profit;
	[SerializeField] gui_inventory_simple inv_bisnes;
	[SerializeField] global_windows script_windows;
	[SerializeField] sc_info script_info;
	[SerializeField] sc_language language;
	[SerializeField] sc_global_game script_game;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		button_back.text = language.menu_button.language[language.language].text[2];
		button_buy.text = language.other.language[language.language].text[5];
		lab_money.text = script_info.money.ToString();
		// select_num indexes both script_game.bisnes and the gwn_bisnes text table, so the two
		// must line up.
		lab_price.text = language.other.language[language.language].text[4] + " - " + script_game.bisnes[inv_bisnes.select_num].price.ToString();
		lab_name.text = language.gwn_bisnes.language[language.language].text[inv_bisnes.select_num];
		lab_profit.text = language.other.language[language.language].text[16] + " - " + script_game.bisnes[inv_bisnes.select_num].profit.ToString();
		
		if(button_back.down_pressed)
		{
			button_back.down_pressed = false;
			script_windows.Back();
			
		}	
		
		if(button_buy.down_pressed)
		{
			// An unset key reads as 0 (not owned); an owned business ignores the buy button.
			if(PlayerPrefs.GetInt("bisnes" + script_windows.global_unit_1.global_unit.index + "_" + inv_bisnes.select_num) == 0)
			{
				if(script_info.money < script_game.bisnes[inv_bisnes.select_num].price)
				{
					// With too little money, help 0 is shown and nothing changes.
					script_windows.Help(0);
				}
				else
				{
					// The entry is marked owned and relabelled; AddMoney with the negated price
					// then deducts the cost.
					PlayerPrefs.SetInt("bisnes" + script_windows.global_unit_1.global_unit.index + "_" + inv_bisnes.select_num, 1);
					inv_bisnes.objects[inv_bisnes.select_num].text_0 = language.gwn_other.language[language.language].text[29];
			
					script_game.AddMoney(-script_game.bisnes[inv_bisnes.select_num].price, true);
				}
			}
		}
	}
	
	public void Activate()
	{
		// inv_bisnes.objects needs at least as many entries as script_game.bisnes.
		for(int i = 0; i < script_game.bisnes.Length; i++)
		{
			inv_bisnes.objects[i].price = script_game.bisnes[i].price;
			if(PlayerPrefs.GetInt("bisnes" + script_windows.global_unit_1.global_unit.index + "_" + i) == 1)
			{
				inv_bisnes.objects[i].text_0 = language.gwn_other.language[language.language].text[29];
			}
			else
			{
				inv_bisnes.objects[i].text_0 = string.Empty;
			}
		}
	}
}
