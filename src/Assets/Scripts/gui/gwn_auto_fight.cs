/*
 * Auto-resolve battle window for the two sides held in script_windows.unit_0 and unit_1. Each
 * press of fight runs one GlobalFight round and folds that round's dead into per-side totals in
 * loss_unit. It then rebuilds both loss lists, ends the fight objects and may open the result
 * window once a side is empty. Back ends the fight with the final EndFight flag set to true and
 * returns to the previous window. Activate clears the lists, the totals and declare_war, so the
 * totals add up only across rounds within one opening.
 */
using UnityEngine;

public class gwn_auto_fight : MonoBehaviour 
{
	[SerializeField] gui_button2 button_back;
	[SerializeField] gui_button2 button_fight;
	[SerializeField] gui_label lab_loss_0, lab_loss_1;
	[SerializeField] gui_units_info list_info_0, list_info_1;
	[SerializeField] gui_list list_0, list_1;
	[SerializeField] global_windows script_windows;
	[SerializeField] sc_global_game script_game;
	[SerializeField] sc_global_player script_player;
	[SerializeField] sc_info script_info;
	[SerializeField] sc_language language;
	/// <summary>
	/// Lets DeclareWar run only once per opening, however many rounds are fought.
	/// </summary>
	bool declare_war;
	/// <summary>
	/// Running totals of dead units, one entry per distinct clan and type on each side; only
	/// Activate clears them.
	/// </summary>
	public ClassAutoFightUnit loss_unit;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		button_back.text = language.menu_button.language[language.language].text[2];
		button_fight.text = language.gwn_other.language[language.language].text[7];
		
		if(button_back.down_pressed)
		{
			script_game.EndFight(script_windows.unit_0, script_windows.unit_1, script_windows.unit_all_0, script_windows.unit_all_1, null, true);
			script_windows.Back();
			// After leaving, a pending level-up opens window 24.
			if(script_info.add_level)
			{
				script_windows.ActivateWindow(true, 24, 0, true);	
			}
		}
		if(button_fight.down_pressed)
		{
			if(!declare_war)
			{
				script_game.DeclareWar(script_windows.unit_0[0], script_windows.unit_1);
				declare_war = true;
			}
			// Order matters: losses are read from GlobalFight's result before EndFight and
			// ResetFights act. OpenWindow then checks the unit lists as they stand after the
			// round.
			CalculateLoss(script_game.GlobalFight(script_windows.unit_0, script_windows.unit_1));
			script_game.EndFight(script_windows.unit_0, script_windows.unit_1, script_windows.unit_all_0, script_windows.unit_all_1, null, false);
			ResetFights();
			OpenWindow();
		}
	}
	
	public void Activate()
	{
		declare_war = false;
		list_info_0.Reset();
		list_info_1.Reset();
		list_0.Reset();
		list_1.Reset();
		list_info_0.global_unit = script_windows.unit_0;
		list_info_1.global_unit = script_windows.unit_1;
		
		loss_unit.unit_0.Clear();
		loss_unit.unit_1.Clear();
		
		lab_loss_0.text = language.gwn_other.language[language.language].text[9];
		lab_loss_1.text = language.gwn_other.language[language.language].text[10];
	}
	
	void CalculateLoss(ClassAutoFightUnit _unit)
	{
		// Counts inner-loop steps over both sides. Past 100000 the method logs and returns early,
		// leaving the lists partly filled and the labels unchanged.
		int count_loss = 0;
		list_0.Reset();
		list_1.Reset();
		
		if(_unit.unit_0.Count > 0)
		{
			for(int i = 0; i < _unit.unit_0.Count; i++)
			{
				ClassGlobalTypeUnit dead = _unit.unit_0[i];
				bool active = false;
				// A linear search merges each dead unit into a total with the same clan and type.
				// For example, three dead units of clan 2, type 5 become one entry with count 3.
				for(int j = 0; j < loss_unit.unit_0.Count; j++)
				{
					count_loss++;
					if(count_loss > 100000)
					{
						Debug.Log("Error0");
						return;
					}
					ClassGlobalTypeUnit loss = loss_unit.unit_0[j];
					
					if(dead.clan == loss.clan && dead.type == loss.type)
					{
						loss.count++;
						active = true;
						break;
					}
				}
				if(!active)
				{
					ClassGlobalTypeUnit unit_type = new ClassGlobalTypeUnit();
                    unit_type.clan = dead.clan;
                    unit_type.type = dead.type;
                    unit_type.count = 1;
                    loss_unit.unit_0.Add(unit_type);
				}
			}
		}
		if(_unit.unit_1.Count > 0)
		{
			for(int i = 0; i < _unit.unit_1.Count; i++)
			{
				ClassGlobalTypeUnit dead = _unit.unit_1[i];
				bool active = false;
				for(int j = 0; j < loss_unit.unit_1.Count; j++)
				{
					count_loss++;
					if(count_loss > 100000)
					{
						Debug.Log("Error1");
						return;
					}
					ClassGlobalTypeUnit loss = loss_unit.unit_1[j];
					
					if(dead.clan == loss.clan && dead.type == loss.type)
					{
						loss.count++;
						active = true;
						// Setting j to 1000 ends the inner loop like the break used for side 0, as
						// long as the list has no more than 1001 entries.
						j = 1000;
					}
				}
				if(!active)
				{
					ClassGlobalTypeUnit unit_type = new ClassGlobalTypeUnit();
                    unit_type.clan = dead.clan;
                    unit_type.type = dead.type;
                    unit_type.count = 1;
                    loss_unit.unit_1.Add(unit_type);
				}
			}
		}
		
		int count_0 = 0;
		for(int i = 0; i < loss_unit.unit_0.Count; i++)
		{
			ClassGlobalTypeUnit item = loss_unit.unit_0[i];
			// Each row is the localized unit-type name, a dash and the clan's nation. When more
			// than one died, the count follows in parentheses, e.g. "name-nation(3)".
			string str = language.unit_type.language[language.language].text[script_info.clan[item.clan].units[item.type].name_index] + "-" + script_info.clan[item.clan].nation;
			if(item.count > 1)
			{
				str = str + "(" + item.count + ")";
			}
			list_0.names.Add(str);
			// Sums the counts, so the header shows total dead rather than the number of kinds.
			count_0 += item.count;
		}
		lab_loss_0.text = language.gwn_other.language[language.language].text[9] + " (" + count_0 + ")";
		int count_1 = 0;
		for(int i = 0; i < loss_unit.unit_1.Count; i++)
		{
			ClassGlobalTypeUnit item = loss_unit.unit_1[i];
			string str = language.unit_type.language[language.language].text[script_info.clan[item.clan].units[item.type].name_index] + "-" + script_info.clan[item.clan].nation;
			if(item.count > 1)
			{
				str = str + "(" + item.count + ")";
			}
			list_1.names.Add(str);
			count_1 += item.count;
		}
		lab_loss_1.text = language.gwn_other.language[language.language].text[10] + " (" + count_1 + ")";
	}
	
	void ResetFights()
	{
		// Ends the sc_global_fight on every unit of either side that still has one attached.
		for(int i = 0; i < script_windows.unit_all_0.Count; i++)
		{
			sc_global_unit unit = script_windows.unit_all_0[i];
			if(unit.fight)
			{
				unit.fight.GetComponent<sc_global_fight>().End();
			}
		}
		for(int i = 0; i < script_windows.unit_all_1.Count; i++)
		{
			sc_global_unit unit = script_windows.unit_all_1[i];
			if(unit.fight)
			{
				unit.fight.GetComponent<sc_global_fight>().End();
			}
		}
	}
	void OpenWindow()
	{
		// Navigation history is cleared before a result window may be opened.
		script_windows.history.Clear();
		if(script_windows.unit_1.Count <= 0)
		{
			// If the enemy side is gone, window 12 opens with help 4 and back level 14. It opens
			// only when the enemy unit's type is 0, or type 1 while the player unit's king value
			// is 0. If instead the player's side is gone, window 12 opens with help 5 and no back
			// level. If both sides remain, nothing opens.
			if(script_windows.global_unit_1.global_unit.type == 0 || (script_windows.global_unit_1.global_unit.type == 1 && script_game.script_unit.global_unit.king == 0))
			{
				script_windows.back_level = 14;
				script_windows.help_index = 4;
				script_windows.ActivateWindow(true, 12, 0, true);
			}
		}
		else if(script_windows.unit_0.Count <= 0)
		{
			script_windows.back_level = -1;
			script_windows.help_index = 5;
			script_windows.ActivateWindow(true, 12, 0, true);
		}
	}
}
