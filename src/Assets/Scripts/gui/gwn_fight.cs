/*
 * Pre-battle window that lists both sides. From here the player can view the enemy's units, fight
 * manually (window 13) or auto-resolve after an ad is shown (window 6). Both fight routes call
 * Booty and FightInfo before switching windows. Activate disables both fight buttons when the
 * target belongs to the player's own clan.
 */
using UnityEngine;
using AdmobAdLib;

public class gwn_fight : MonoBehaviour 
{
	[SerializeField] gui_button2 button_back, button_units, button_fight, button_auto_fight;
	[SerializeField] gui_units_info list_info_0, list_info_1;
	[SerializeField] global_windows script_windows;
	[SerializeField] sc_global_game script_game;
	[SerializeField] sc_global_player script_player;
	[SerializeField] sc_language language;
	[SerializeField] AdMobShow adMobShow;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		button_back.text = language.menu_button.language[language.language].text[2];
		button_units.text = language.global_menu.language[language.language].text[2];
		button_fight.text = language.gwn_other.language[language.language].text[7];
		button_auto_fight.text = language.gwn_other.language[language.language].text[8];
		
		if(button_back.down_pressed)
		{
			script_windows.Back();
		}
		if(button_units.down_pressed)
		{
			// list_index_0 picks which entry of unit_1 is shown in the units window; back_level 5
			// is set after it opens.
			script_windows.global_unit = script_windows.unit_1[script_windows.list_index_0].global_unit;
			script_windows.ActivateWindow(true, 2, 1, false);
			button_units.down_pressed = false;
			script_windows.back_level = 5;
		}
		if(button_fight.down_pressed)
		{
			script_game.Booty();
			script_game.FightInfo();
			
			script_windows.ActivateWindow(true, 13, 0, true);
			button_units.down_pressed = false;
		}
		if(button_auto_fight.down_pressed)
		{
			adMobShow.ShowAdvertising();
			script_game.Booty();
			script_game.FightInfo();
			script_windows.ActivateWindow(true, 6, 0, true);
		}
	}
	
	public void Activate()
	{
		list_info_0.Reset();
		list_info_1.Reset();
		list_info_0.global_unit = script_windows.unit_0;
		list_info_1.global_unit = script_windows.unit_1;
		
		script_windows.SelectList(0, 0);
		
		// The clans match, so fighting is disabled.
		if(script_player.player.GetComponent<sc_global_unit>().global_unit.clan == script_windows.global_unit_1.global_unit.clan)
		{
			button_fight.enabled = false;
			button_auto_fight.enabled = false;
		}
		else
		{
			button_fight.enabled = true;
			button_auto_fight.enabled = true;
		}
	}
}
