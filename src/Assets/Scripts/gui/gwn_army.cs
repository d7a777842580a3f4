/*
 * Order window for the player clan's AI army. It can march the army to the player's unit, send it
 * into an attack, or send it against a castle picked from a list. Update rewrites the localized
 * labels every frame and reads the buttons. button_ac and button_dc switch between a list of enemy
 * clans (attack mode) and the player's own clan (defend mode). Each order goes to
 * script_info.clan_ai[clan_index]. Activate must run before Update, because it sets player_clan
 * and clan_index, which Update indexes with.
 */
using UnityEngine;

public class gwn_army : MonoBehaviour 
{
	[SerializeField] gui_button2 button_back;
	[SerializeField] gui_button2 button_here, button_attack;
	[SerializeField] gui_button_active button_ac, button_dc;
	[SerializeField] gui_button2 button_attack_castle;
	[SerializeField] gui_slider slider_count;
	[SerializeField] gui_box label_count;
	[SerializeField] gui_label lab_info;
	[SerializeField] gui_clan_towns list;
	[SerializeField] global_windows script_windows;
	[SerializeField] sc_info script_info;
	[SerializeField] sc_global_game script_game;
	[SerializeField] sc_language language;
	int player_clan, clan_index;
	/// <summary>
	/// true lists enemy clans and their castles; false lists the player's own clan. Activate does
	/// not reset it, so the window reopens in the mode last used.
	/// </summary>
	bool attack = true;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		button_back.text = language.menu_button.language[language.language].text[2];
		button_here.text = language.gwn_army.language[language.language].text[1];
		button_attack.text = language.gwn_army.language[language.language].text[0];
		button_ac.text = language.gwn_army.language[language.language].text[0];
		button_dc.text = language.gwn_other.language[language.language].text[24];
		label_count.text = language.gwn_army.language[language.language].text[4];
		lab_info.text = language.gwn_army.language[language.language].text[5];

		if(attack)
		{
			button_attack_castle.text = language.gwn_army.language[language.language].text[2];
			list.text = language.gwn_army.language[language.language].text[3];
			
			// Switching mode refills the list at once; the texts set above still belong to the old
			// mode until the next frame.
			if(button_dc.down_pressed)
			{
				attack = false;
				AddCastles();
			}
		}
		else
		{
			button_attack_castle.text = language.gwn_army.language[language.language].text[6];
			list.text = language.gwn_army.language[language.language].text[7];
			
			if(button_ac.down_pressed)
			{
				attack = true;
				AddEnemy();
			}
		}
		// Keeps the two toggle buttons exclusive, mirroring attack.
		button_ac.pressed = attack;
		button_dc.pressed = !attack;
		
		if(button_back.down_pressed)
		{
			script_windows.Back();	
		}
		if(button_here.down_pressed)
		{
			// The press is cleared here so it is not handled again on a later frame.
			button_here.down_pressed = false;
			script_windows.ActivateWindow(false, 0, 0, true);
			
			// The slider value becomes the lord count the AI sends, and the target is the player
			// unit's current position.
			script_info.clan_ai[clan_index].lords_count = slider_count.value;
			script_info.clan_ai[clan_index].Attack(script_game.script_unit.transform.position, false, null, 1);
		}
		if(button_attack.down_pressed)
		{
			button_attack.down_pressed = false;	
			script_windows.ActivateWindow(false, 0, 0, true);
			
			script_info.clan_ai[clan_index].AttackFalse();
		}
	
		if(button_attack_castle.down_pressed)
		{
			button_attack_castle.down_pressed = false;
			script_windows.ActivateWindow(false, 0, 0, true);
			// The window is already closed at this point, so an empty list closes it without
			// giving an order.
			if(list.clan.Count <= 0)
				return;
			// select_num picks the clan row and select_num2 the building within that clan; the
			// building entry is an index into script_game.unit.
			sc_global_unit script_global_unit = script_game.unit[list.clan[list.select_num].building[list.select_num2]].GetComponent<sc_global_unit>();
			if(!script_global_unit)
				return;
			script_info.clan_ai[clan_index].lords_count = slider_count.value;
			// The second argument is !attack: false when attacking an enemy castle, true when the
			// list holds the own clan's castles.
			script_info.clan_ai[clan_index].Attack(Vector3.zero, !attack, script_global_unit, 1);
		}
	}
	
	public void Activate()
	{
		player_clan = script_game.script_unit.global_unit.clan;
		clan_index = script_info.clan[player_clan].clan_ai;
		if(attack)
		{
			AddEnemy();
		}
		else
		{
			AddCastles();	
		}
	}
	void AddEnemy()
	{
		list.Reset();
		// A respect value of -1 marks a clan at war with the player's clan; clans with no
		// buildings are skipped, leaving nothing to attack.
		for(int clan = 0; clan < script_info.clan[player_clan].respect.Length-1; clan++)
		{
			if(script_info.clan[player_clan].respect[clan] == -1 && script_info.clan[clan].building.Count > 0)
			{
				list.clan.Add(script_info.clan[clan]);
			}
		}
		script_windows.SelectList(0, 0);
	}
	void AddCastles()
	{
		list.Reset();
		// Defend mode lists only the player's own clan.
		list.clan.Add(script_info.clan[player_clan]);
		script_windows.SelectList(0, 0);
	}
}
