/*
 * Entrance prompt for the place selected by script_windows.en_num. It shows the place's name and
 * description, the cost en_money and the player's money, and it reports choices through the
 * en_button and en_button_back flags instead of acting on them itself.
 */
using UnityEngine;

public class win_entrance : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_ok;
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_text label_0; // имя окна
	[SerializeField]
	private gui_text label_1; // имя окна
	
	[SerializeField]
	private gui_label money; // долг
	[SerializeField]
	private gui_label money1;
	[SerializeField]
	private gui_label info;
	
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_language language;
	/// <summary>
	/// Not serialized. Activate copies it from script_windows and must run before Update, which
	/// reads script_player.money.
	/// </summary>
	private sc_player script_player;//Скрипт игрока
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		//Текст
		label_1.text = language.other.language[language.language].text[1];
		label_0.text = language.entrance.language[language.language].text[script_windows.en_num];
		label_0.text = language.entrance.language[language.language].text[script_windows.en_num];
		info.text = language.entrance_info.language[language.language].text[script_windows.en_num];
		//Деньги
		money.text = script_windows.en_money.ToString();
		money1.text = script_player.money.ToString();
		//Кнопки входа
		if(button_ok.down_pressed == true) {
			// This window only ever sets en_button to true and never clears it. en_button_back, by
			// contrast, is rewritten every frame, so it is true only on frames where the back
			// press is seen.
			script_windows.en_button = true;
		}
		if(button_back.down_pressed == true) {
			script_windows.en_button_back = true;
		}
		else {
			script_windows.en_button_back = false;
		}
	}
	
	//Активация Окна
	public void Activate() {
		script_player = script_windows.script_player;
	}
}
