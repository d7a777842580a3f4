/*
 * Shows the sleep menu. Each button stores a sleep length in hours in win_sleep_time.time_size,
 * hides the player, shows the sleeping body built from clan 0's first unit, and opens window 11
 * with time scale 1; that window's Activate then reads time_size.
 */
using UnityEngine;

public class win_sleep : MonoBehaviour {
	[SerializeField] gui_button2 button_back;
	[SerializeField] gui_text label;
	[SerializeField] gui_button2[] button;
	[SerializeField] windows script_windows;
	[SerializeField] sc_language language;
	[SerializeField] sc_info script_info;
	[SerializeField] sc_player script_player;
	[SerializeField] sc_body body;
	[SerializeField] win_sleep_time script_sleep;

	void Start () {
	}
	void Update () {
		label.text = language.home.language[language.language].text[0];//뛲
		if(button_back.down_pressed) {
			script_windows.ActivateWindow(false, 0);
		}
		for(int i = 0; i < button.Length; i++) {//뱤칚쟕
			button[i].text = language.sleep.language[language.language].text[i];
			if(button[i].down_pressed) {
				// Buttons 0–5 map to 0, 1, 2, 3, 5 and 10 hours. Higher indices leave time_size as
				// it was. A value of 0 means win_sleep_time never wakes the player on its own,
				// only on back.
				if(i == 0) {
					script_sleep.time_size = 0;
				}
				if(i == 1) {
					script_sleep.time_size = 1;
				}
				if(i == 2) {
					script_sleep.time_size = 2;
				}
				if(i == 3) {
					script_sleep.time_size = 3;
				}
				if(i == 4) {
					script_sleep.time_size = 5;
				}
				if(i == 5) {
					script_sleep.time_size = 10;
				}
				script_player.player.gameObject.SetActive(false);
				body.gameObject.SetActive(true);
				body.CreateUnit(script_info.clan[0].units[0], false, false, false, 0);
				// time_size must already be set here, because win_sleep_time.Activate computes
				// end_time from it during this call.
				script_windows.ActivateWindow(true, 11, 1, true, false);
			}
		}
	}
}
