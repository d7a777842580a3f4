/*
 * Fight menu. Button 0 offers every unit of clan for a single fight. Button 1 picks two different
 * units of that clan for a betting fight. Both fill win_fight_units with type and units and then
 * open window 14.
 */
using UnityEngine;

public class win_fight : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_text label;//имя окна
	[SerializeField]
	private gui_button2[] button;
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private win_fight_units script_units;
	[SerializeField]
	private sc_language language;
	[SerializeField]
	private int clan = 1;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		label.text = language.other.language[language.language].text[10];
		if(button_back.down_pressed == true) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
		}
		for(int i = 0; i < button.Length; i++) {
			button[i].text = language.fight.language[language.language].text[i];
			if(button[i].down_pressed == true) {
				//Одиночный бой
				if(i == 0) {
					script_units.type = 0;
					script_units.units = script_info.clan[clan].units;
					script_windows.ActivateWindow(true, 14, 1, false, true);
				}
				//Бой на тотализаторе
				if(i == 1) {
					//Получаем 2 юнитов
					int n = script_info.clan[clan].units.Length;
					// k is any unit. j is drawn within two places of k, clamped into 0..n-1 and
					// then moved off k. For example, with n = 5 and k = 4, j comes from 2..6; a 6
					// clamps to 4, equals k, and 4+1 is not below 5, so j becomes 3. The clan
					// needs at least two units for the pair to differ.
					int k = Random.Range(0, n);
					int j = Random.Range(k - 2, k + 3);
					if(j >= n) {
						j = n - 1;
					}
					else {
						if(j < 0) {
							j = 0;
						}
					}
					if(k == j) {
						if(j + 1 < n) {
							j++;
						}
						else {
							j--;
						}
					}
					script_units.type = 1;
					script_units.units = new ClassGlobalUnit[2];
					script_units.units[0] = script_info.clan[clan].units[k];
					script_units.units[1] = script_info.clan[clan].units[j];
					//---
					script_windows.ActivateWindow(true, 14, 1, false, true);
				}
			}
		}
	}
}
