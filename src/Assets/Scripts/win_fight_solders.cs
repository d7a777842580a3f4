using UnityEngine;

/// <summary>
/// Window shown between fights with both sides' units; it can restart the fight or quit to the main
/// menu.
/// </summary>
public class win_fight_solders : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_exit;
	[SerializeField]
	private gui_button2 button_fight;
	//Списки юнитов
	[SerializeField]
	private gui_units_info2 list_info_0;
	[SerializeField]
	private gui_units_info2 list_info_1;
	//Скрипты
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private sc_fight script_fight;
	[SerializeField]
	private sc_language language;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		//Тексты
		button_exit.text = language.entrance.language[language.language].text[0];//Выход
		button_fight.text = language.gwn_other.language[language.language].text[21]; //сражаться
		//Кнопки
		if(button_fight.down_pressed) {
			// The press is cleared before the restart, so it does not fire again next frame.
			button_fight.down_pressed = false;
			script_windows.ActivateWindow(false, 0, 0, false, true);
			script_fight.Restart();
		}
		//Кнопки окна
		if(button_exit.down_pressed) {//Переход в главное меню
			// Losses are saved before the main menu loads.
			script_fight.SaveUnits();//Сохраняем потери
			script_windows.LoadLevel(0);
		}
	}
	//Активация
	public void Activate() {
		//Очищаем списки
		list_info_0.Reset();
		// The lists are reset before new units are given, so old entries do not remain.
		list_info_1.Reset();
		list_info_0.global_unit = script_windows.global_unit_0;
		list_info_1.global_unit = script_windows.global_unit_1;
	}
}
