/*
 * Betting window. The player picks a stake from the money presets with the matching buttons, then
 * confirms to pay it, register the bet for team and start the fight between unit1 and unit2.
 * win_fight_units sets unit1, unit2 and team before this window opens.
 */
using UnityEngine;

public class win_bet : MonoBehaviour {
	[SerializeField]
	private gui_label label;
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_button2 button_ok;
	//Кнопки
	[SerializeField]
	private gui_button2[] button;
	[SerializeField]
	private int[] money;
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_language language;//Скрипт языка
	[SerializeField]
	private sc_player script_player;//Скрипт игрока
	[SerializeField]
	private sc_underground script_fight;
	[HideInInspector]
	public ClassGlobalUnit unit1;//Данные юнита
	[HideInInspector]
	public ClassGlobalUnit unit2;//Данные юнита
	[HideInInspector]
	public  int team;
	private int bet;
	void Start () {
		// The stake defaults to the first preset, so money needs at least one element.
		bet = money[0];
	}
	
	// Update is called once per frame
	void Update () {
		label.text = language.other.language[language.language].text[18] + ": " + bet.ToString();
		//Кнопки
		for(int i = 0; i < button.Length; i++) {
			// Button i shows and selects money[i], so money must have at least as many elements as
			// button.
			button[i].text = money[i].ToString();
			//---
			if(button[i].down_pressed) {
				bet = money[i];
			}
		}
		if(button_back.down_pressed) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
		}
		// Confirm is ignored while the player can't cover bet. Otherwise the money is deducted
		// before DoBet and Fight run, and the game is saved last.
		if(button_ok.down_pressed && script_player.money >= bet) {
			script_player.AddMoney(-bet, true);
			script_fight.DoBet(team, bet);
			script_fight.Fight(false, 1, 1, unit1, unit2);
			script_windows.ActivateWindow(false, 0, 0, false, true);
			script_player.GetComponent<sc_game>().Save();//Сохраняем
		}
	}
}
