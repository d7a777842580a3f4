/*
 * Sets up a training fight. The player picks one weapon and one level from the button rows, and
 * the choices are kept in windows.tr_weapon and tr_level. OK closes the window and raises
 * windows.tr_fight for that frame only.
 */
using UnityEngine;

public class win_training : MonoBehaviour {
	[SerializeField] gui_button2 button_ok;
	[SerializeField] gui_text[] label_fight;
	[SerializeField] gui_button_active[] button_weapon;
	[SerializeField] gui_button_active[] button_level;
	[SerializeField] windows script_windows;
	sc_player script_player;
	sc_man_new script_man;
	[SerializeField] sc_language language;

	/// <summary>
	/// Labels are filled once in Start, so a later language change does not reach them.
	/// </summary>
	void Start () {
		label_fight[0].text = language.window_training.language[language.language].text[0];
		label_fight[1].text = language.window_training.language[language.language].text[1];
		label_fight[2].text = language.window_training.language[language.language].text[2];
		button_weapon[0].text = language.window_training.language[language.language].text[3];
		button_weapon[1].text = language.window_training.language[language.language].text[4];
		button_weapon[2].text = language.window_training.language[language.language].text[5];
		button_weapon[3].text = language.window_training.language[language.language].text[6];
		// Buttons show 1, 3, 5 and 10, but tr_level stores the button index 0–3.
		button_level[0].text = "1-"+ language.window_training.language[language.language].text[7];
		button_level[1].text = "3-"+ language.window_training.language[language.language].text[7];
		button_level[2].text = "5-"+ language.window_training.language[language.language].text[7];
		button_level[3].text = "10-"+ language.window_training.language[language.language].text[7];
	}
	void Update () {
		for(int i = 0; i < button_weapon.Length; i++) {
			if(button_weapon[i].down_pressed) {
				script_windows.tr_weapon = i;
			}
			// The pressed state is redrawn each frame from the stored choice, so only the chosen
			// button stays highlighted.
			if(script_windows.tr_weapon == i) {
				button_weapon[i].pressed = true;
			} else {
				button_weapon[i].pressed = false;
			}
		}
		for(int i = 0; i < button_level.Length; i++) {
			if(button_level[i].down_pressed) {
				script_windows.tr_level = i;
			}
			if(script_windows.tr_level == i) {
				button_level[i].pressed = true;
			} else {
				button_level[i].pressed = false;
			}
		}

		// tr_fight is true only in the frame OK is pressed and is reset to false in the next
		// Update, so readers must catch it in that frame.
		if(button_ok.down_pressed) {
			script_windows.ActivateWindow(false, 0);
			script_windows.tr_fight = true;
		} else {
			script_windows.tr_fight = false;
		}
	}
	public void Activate() {
		// Only the player reference is taken from windows here; script_man is not set in this
		// class.
		script_player = script_windows.script_player;
	}
}
