/*
 * Health panel that each frame fills three bars with the player's health, satiety and stamina
 * against their maxima, sets the localized labels and closes on back. Start replaces the language
 * reference with the one held by script_windows.
 */
using UnityEngine;

public class win_health : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_text[] label;
	[SerializeField]
	private gui_bar[] bar;
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_player script_player;
	[SerializeField]
	private sc_language language;
	// Use this for initialization
	void Start () {
		language = script_windows.language;
	}
	
	void Update () {
		// Health is shown as a percentage. For example, health 50 of max 200 gives 100/(200/50) =
		// 25, displayed as 25/100.
		bar[0].text = (int)(100 / ((float)script_player.script_man.health_max / (float)script_player.script_man.health)) + "/" + 100;
		bar[0].count_1 = script_player.script_man.health;
		bar[0].count_0 = script_player.script_man.health_max;
		// Satiety and stamina text divide both values by 10, while their bars use the raw values.
		bar[1].text = script_player.satiety/10 + "/" + script_player.satiety_max/10;
		bar[1].count_1 = script_player.satiety;
		bar[1].count_0 = script_player.satiety_max;
		bar[2].text = script_player.stamina/10 + "/" + script_player.stamina_max/10;
		bar[2].count_1 = script_player.stamina;
		bar[2].count_0 = script_player.stamina_max;
		//Тексты
		for(int i = 0; i < label.Length; i++) {
			label[i].text = language.health.language[language.language].text[i];
		}
		//---
		//Кнопка назад
		if(button_back.down_pressed) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
		}
	}
}
