/*
 * Purchase window for a larger backpack. Each frame it shows the price and the player's money. On
 * confirm, when money covers price, it deducts the price, sets max_inventory to 18, stores that in
 * PlayerPrefs, closes the window and saves.
 */
using UnityEngine;

public class win_backpack : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_button2 button_ok;
	[SerializeField]
	private gui_text label;//имя окна
	[SerializeField]
	private gui_label label1;//имя окна
	[SerializeField]
	private gui_label label2;//имя окна
	[SerializeField]
	private gui_label money;//деньги игрока
	[SerializeField]
	private gui_label info;//информация
	//Prices
	[SerializeField]
	private int price;
	//Scripts
	[SerializeField]
	private windows script_windows;//Скрипт окна
	[SerializeField]
	private sc_player script_player;
	[SerializeField]
	private sc_language language;//Скрипт языка
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		label.text = language.home.language[language.language].text[2];
		label1.text = language.other.language[language.language].text[4];
		label2.text = price.ToString();
		money.text = script_player.money.ToString();
		info.text = language.other_info.language[language.language].text[2];
		//---
		if(button_back.down_pressed == true) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
		}
		// With money below price the confirm press is ignored and the window stays open. With
		// price 50 and money 50 the purchase goes through and leaves 0.
		if(button_ok.down_pressed == true && script_player.money >= price) {
			script_player.AddMoney(-price, true);
			script_player.max_inventory = 18;
			PlayerPrefs.SetInt("max_inventory", 18);
			script_windows.ActivateWindow(false, 0, 0, false, true);
			script_player.GetComponent<sc_game>().Save();//Сохраняем
		}
	}
}
