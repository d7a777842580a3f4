/*
 * Doctor menu. Each frame it sets localized titles and closes on back. Button 0 opens window 18,
 * and button 1 hands the doctor's item list to the goods shop and opens window 19.
 */
using UnityEngine;

public class win_doctor : MonoBehaviour {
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
	private sc_doctor script_doctor; //скрипт торговца в лавке
	//Магазин
	[SerializeField]
	private win_shop_goods shop_goods;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		label.text = language.entrance.language[language.language].text[6];
		
		if(button_back.down_pressed == true) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
		}
		for(int i = 0; i < button.Length; i++) {
			button[i].text = language.doctor.language[language.language].text[i];
			if(button[i].down_pressed == true) {
				//Карта
				if(i == 0) {
					script_windows.ActivateWindow(true, 18, 0, false, true);
				}
				//Магазин
				if(i == 1) {
					// shop_goods.objects is assigned before window 19 opens, so the shared shop
					// window lists this seller's goods.
					shop_goods.objects = script_doctor.objects;
					script_windows.ActivateWindow(true, 19, 0, false, true);
				}
			}
		}
	}
}
