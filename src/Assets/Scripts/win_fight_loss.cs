/*
 * Result window after an auto fight. Activate shows victory or defeat, tallies each side's lost
 * units by clan and type into loss_unit, lists them with totals, and disables the fight button
 * once either side has lost all its starting units. Update relabels the buttons and reopens window
 * 27 for another round. On exit it saves the losses and loads level 0.
 */
using UnityEngine;

public class win_fight_loss : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_exit;
	[SerializeField]
	private gui_button2 button_fight;
	//Labels
	[SerializeField]
	private gui_label lab_loss_0;
	[SerializeField]
	private gui_label lab_loss_1;
	[SerializeField]
	private gui_label lab_winer;
	//Лист юнитов
	[SerializeField]
	private gui_list list_0;
	[SerializeField]
	private gui_list list_1;
	
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_info script_info;//Скрипт информации
	[SerializeField]
	private sc_fight script_fight;
	[SerializeField]
	private sc_language language;
	/// <summary>
	/// Merged loss counts for side 0 and side 1. Activate clears both lists before CalculateLoss
	/// refills them, so the counts describe only the latest result.
	/// </summary>
	public ClassAutoFightUnit loss_unit;//Потерянные юниты
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		button_exit.text = language.entrance.language[language.language].text[0];//Выход
		button_fight.text = language.gwn_other.language[language.language].text[21]; //сражаться
		if(button_fight.down_pressed) {
			// Clearing down_pressed lets one press act only once while window 27 opens.
			button_fight.down_pressed = false;
			script_windows.ActivateWindow(true, 27, 0, false, true);
		}
		//Кнопки окна
		if(button_exit.down_pressed) {
			script_fight.SaveUnits();//Сохраняем потери
			script_windows.LoadLevel(0);//Переход в главное меню
		}
	}
	//Активация
	public void Activate() {
		list_0.Reset();
		list_1.Reset();
		loss_unit.unit_0.Clear();
		loss_unit.unit_1.Clear();
		lab_loss_0.text = language.gwn_other.language[language.language].text[9]; //Клананы
		lab_loss_1.text = language.gwn_other.language[language.language].text[10]; //Клананы
		//Победитель
		if(script_fight.winner) {
			lab_winer.text = language.gwn_other.language[language.language].text[19]; //победа
		}
		else {
			lab_winer.text = language.gwn_other.language[language.language].text[20]; //поражение
		}
		CalculateLoss(script_fight.unit_loss);
		// When a side's loss count equals its starting count, that side has no units left, so
		// another round is blocked.
		if(script_fight.unit_start_count_0 == script_fight.unit_loss.unit_0.Count ||
		   script_fight.unit_start_count_1 == script_fight.unit_loss.unit_1.Count) {
			button_fight.enabled = false;
		}
	}
	//Подсчет потерь
	private void CalculateLoss(ClassAutoFightUnit _unit) {
		// count_loss counts inner comparisons across both sides. Past 100000 the method logs and
		// returns early, which leaves the lists and labels only partly filled.
		int count_loss = 0;
		//Очищаем листы
		list_0.Reset();
		list_1.Reset();
		//Первый
		if(_unit.unit_0.Count > 0) {
			for(int i = 0; i < _unit.unit_0.Count; i++) {
				ClassGlobalTypeUnit _unit0 = _unit.unit_0[i]; 
				bool _exit = false;
				for(int j = 0; j < loss_unit.unit_0.Count; j++) {
					count_loss++;
					if(count_loss > 100000) {
						Debug.Log("Error0");
						return;
					}
					ClassGlobalTypeUnit _unit1 = loss_unit.unit_0[j];
					// Losses merge by clan and type. For example, losses A, A, B become one A
					// entry with count 2 and one B entry with count 1. A pair not yet present gets
					// a new entry with count 1.
					if(_unit0.clan == _unit1.clan && _unit0.type == _unit1.type) {
						_unit1.count++;
						_exit = true;
						break;
					}
				}
				if(!_exit) {
					ClassGlobalTypeUnit _unit2 = new ClassGlobalTypeUnit();
					_unit2.clan = _unit0.clan;
					_unit2.type = _unit0.type;
					_unit2.count = 1;
					loss_unit.unit_0.Add(_unit2);
				}
			}
		}
		//Второй
		if(_unit.unit_1.Count > 0) {
			for(int i = 0; i < _unit.unit_1.Count; i++) {
				ClassGlobalTypeUnit _unit0 = _unit.unit_1[i]; 
				bool _exit = false;
				for(int j = 0; j < loss_unit.unit_1.Count; j++) {
					count_loss++;
					if(count_loss > 100000) {
						Debug.Log("Error1");
						return;
					}
					ClassGlobalTypeUnit _unit1 = loss_unit.unit_1[j];
					if(_unit0.clan == _unit1.clan && _unit0.type == _unit1.type) {
						_unit1.count++;
						_exit = true;
						// Setting j to 1000 ends the inner loop, just as the break does for side
						// 0, once a matching entry has been counted.
						j = 1000;
					}
				}
				if(!_exit) {
					ClassGlobalTypeUnit _unit2 = new ClassGlobalTypeUnit();
					_unit2.clan = _unit0.clan;
					_unit2.type = _unit0.type;
					_unit2.count = 1;
					loss_unit.unit_1.Add(_unit2);
				}
			}
		}
		//Пересчитываем
		int _count_0 = 0;
		for(int i = 0; i < loss_unit.unit_0.Count; i++) {
			ClassGlobalTypeUnit _unit0 = loss_unit.unit_0[i];
			// clan and type index into script_info to fetch the display name, so an entry with
			// count 3 reads as the name followed by (3).
			string _s = script_info.clan[_unit0.clan].units[_unit0.type].name + "(" + _unit0.count + ")";
			list_0.names.Add(_s);
			_count_0 += _unit0.count;
		}
		// The label adds the summed count across all entries. For example, A(2) and B(1) give a
		// total of 3.
		lab_loss_0.text = language.gwn_other.language[language.language].text[9] + " (" + _count_0 + ")"; //Клананы
		int _count_1 = 0;
		for(int i = 0; i < loss_unit.unit_1.Count; i++) {
			ClassGlobalTypeUnit _unit0 = loss_unit.unit_1[i];
			string _s = script_info.clan[_unit0.clan].units[_unit0.type].name + "(" + _unit0.count + ")";
			list_1.names.Add(_s);
			_count_1 += _unit0.count;
		}
		lab_loss_1.text = language.gwn_other.language[language.language].text[10] + " (" + _count_1 + ")"; //Клананы
	}
}
