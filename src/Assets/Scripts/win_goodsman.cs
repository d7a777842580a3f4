using UnityEngine;

/// <summary>
/// Trader menu: button 0 buys from the trader, button 1 opens selling.
/// </summary>
public class win_goodsman : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_text label;//имя окна
	[SerializeField]
	private gui_button2[] button;
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_language language;//Скрипт языка
	[SerializeField]
	private sc_goodsman script_goodsman; //скрипт торговца в лавке
	//Магазин
	[SerializeField]
	private win_shop_goods shop_goods;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		label.text = language.entrance.language[language.language].text[7];
		
		if(button_back.down_pressed == true) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
		}
		// Needs at least two buttons.
		button[0].text = language.other.language[language.language].text[5];//Купить
		button[1].text = language.other.language[language.language].text[7];//Продать
		for(int i = 0; i < button.Length; i++) {
			if(button[i].down_pressed == true) {
				//Покупка
				if(i==0) {
					// The trader's goods must be handed over before window 19 opens, or the
					// previous goods stay shown.
					shop_goods.objects = script_goodsman.objects;
					script_windows.ActivateWindow(true, 19, 0, false, true);
				}
				//Продажа
				else if(i==1) {
					//Активируем продажу
					script_windows.ActivateWindow(true, 7, 0, false, true);
				}
			}
		}
	}
}
