/*
 * Unit picker before a fight or a bet. Activate lists the units' names, previews the first unit on
 * body_screen with its armor and defence, and picks the bow flag at random. Update shows the stats
 * of the unit at list_index and recomputes the preview when the selection changes. On confirm it
 * either starts a fight with that unit or hands both units to win_bet. type and units must be set
 * before Activate.
 */
using UnityEngine;

public class win_fight_units : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_ok;
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_tumbler tumbler_bow;
	[SerializeField]
	private gui_list list;
	//text label
	[SerializeField]
	private gui_text label_level;//параметры
	[SerializeField]
	private gui_label label_money;
	[SerializeField]
	private gui_label label_0;
	//bar
	[SerializeField]
	private gui_text[] label;
	[SerializeField]
	private gui_bar[] bar;
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_player script_player;
	[SerializeField]
	private sc_info script_info;//Скрипт информации
	[SerializeField]
	private sc_game script_game;
	[SerializeField]
	private sc_underground script_fight;
	[SerializeField]
	private win_bet script_bet;
	[SerializeField]
	private sc_language language;
	[SerializeField]
	private sc_body_screen body_screen;
	[HideInInspector]
	public ClassGlobalUnit[] units;
	[HideInInspector]
	public int type; //0-для боя, 1-для ставок
	private ClassGlobalUnit unit;
	/// <summary>
	/// Armor from CalculateArmor(unit, false), on the 0..500 scale used by bar 3. defence is the
	/// same call with true and is added to the prize.
	/// </summary>
	public int armor;
	private int defence;
	//Start
	void Start () {
	}
	
	//Update
	void Update () {
		//Активация
		if(type == 0) {
			// In fight mode the tumbler drives script_fight.bow. In bet mode it only mirrors the
			// random choice made in Activate.
			script_fight.bow = tumbler_bow.pressed;
		}
		else {
			tumbler_bow.pressed = script_fight.bow;
		}
		tumbler_bow.text = language.shop_objects[1].language[language.language].text[3];
		if(units.Length > 0) {
			unit = units[script_windows.list_index];
			label_level.text = unit.level + "-" + language.window_level.language[language.language].text[0];
			// The prize is level times script_fight.money plus defence. For example, level 3,
			// money 10 and defence 5 give 35.
			label_money.text = (unit.level * script_fight.money + defence).ToString();
			label_0.text = language.other.language[language.language].text[16]; //шанс выигрыша
			label[0].text = language.window_level.language[language.language].text[2];
			label[1].text = language.window_level.language[language.language].text[3];
			label[2].text = language.window_level.language[language.language].text[4];
			label[3].text = language.window_level.language[language.language].text[5];
			// Health is on a 0..1000 scale and armor on 0..500, so the text divides by 10 and 5 to
			// show values out of 100. The bars use the raw values against 1000 and 500, so health
			// 750 shows 75/100.
			bar[0].text = unit.health/10 + "/" + 100;
			bar[1].text = unit.power + "/" + 100;
			bar[2].text = unit.accuracy + "/" + 100;
			bar[3].text = armor/5 + "/" + 100;
			bar[0].count_1 = unit.health;
			bar[0].count_0 = 1000;
			bar[1].count_1 = unit.power;
			bar[1].count_0 = 100;
			bar[2].count_1 = unit.accuracy;
			bar[2].count_0 = 100;
			bar[3].count_1 = armor;
			bar[3].count_0 = 500;
		}
		// select_list marks a new list choice. Armor, defence and the preview are recomputed once
		// for the unit read above, and then the flag is cleared.
		if(script_windows.select_list) {
			armor = script_game.CalculateArmor(unit, false);
			defence = script_game.CalculateArmor(unit, true);
			body_screen.CreateUnit(unit, true, true, true, false, false);
			script_windows.select_list = false;
		}
		//Кнопки
		if(button_ok.down_pressed) {
			body_screen.gameObject.SetActive(false);
			script_windows.ActivateWindow(false, 0, 0, false, true);
			script_player.player.gameObject.SetActive(true);
			script_player.player.GetComponent<sc_man_new>().attack = false;
			if(type == 0) {
				// In fight mode only the unit at list_index is passed, with null in the other unit
				// slot.
				script_fight.Fight(true, 0, 1, null, units[script_windows.list_index]);//Бой		
			}
			//---
			if(type == 1) {
				// win_bet reads unit1, unit2 and team when its confirm is pressed, so all three
				// are set here before window 15 opens. The list index, 0 or 1, becomes the backed
				// team.
				script_bet.unit1 = units[0];
				script_bet.unit2 = units[1];
				script_bet.team = script_windows.list_index;
				script_windows.ActivateWindow(true, 15, 0, false, true);
			}
		}
		if(button_back.down_pressed) {
			body_screen.gameObject.SetActive(false);
			script_windows.ActivateWindow(false, 0, 0, false, true);
			script_player.player.gameObject.SetActive(true);
			script_player.player.GetComponent<sc_man_new>().attack = false;
		}
	}
	//Активация
	public void Activate() {
		tumbler_bow.enabled = script_fight.can_bow;
		if(units.Length > 0) {
			// The player's own character is hidden while the preview shows. Both the confirm and
			// back buttons make it visible again.
			script_player.player.gameObject.SetActive(false);
			unit = units[0];
			armor = script_game.CalculateArmor(unit, false);
			defence = script_game.CalculateArmor(unit, true);
			body_screen.gameObject.SetActive(true);
			body_screen.CreateUnit(unit, true, true, true, false, false);
			list.Reset();
			for(int i = 0; i < units.Length; i++) {
				list.names.Add(units[i].name);
			}
			script_windows.SelectList(0);
		}
		// bow becomes true half the time, and only when can_bow allows it.
		int _rand = Random.Range(0, 2);
		if(script_fight.can_bow && _rand == 0) {
			script_fight.bow = true;
		}
		else {
			script_fight.bow = false;
		}
	}
}
