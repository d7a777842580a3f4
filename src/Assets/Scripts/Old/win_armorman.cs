/*
 * Shop menu for one category, chosen by type. Each frame it refreshes its labels from the language
 * tables, and each button press switches windows through script_windows: item buttons open window
 * 4, sale opens window 7 and back closes the menu.
 */
using UnityEngine;

public class win_armorman : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_button2 button_sale;
	[SerializeField]
	private gui_text label;//имя окна
	[SerializeField]
	private gui_button2[] button;
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_language language;
	[SerializeField]
	private sc_body_screen body_screen;
	[SerializeField]
	private sc_armor_man script_armorman;
	[SerializeField]
	private int type; // тип оружия(0-оружие, 1-броня)
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		label.text = language.shop_name.language[language.language].text[type];
		button_sale.text = language.other.language[language.language].text[7];
		for(int i = 0; i < button.Length; i++) {
			button[i].text = language.shop_objects[type].language[language.language].text[i];
			if(button[i].down_pressed) {
				// Pressing button i copies that entry's object list into sh_objects, resets
				// object_index to 0 and records i in sh_num before window 4 opens, so that window
				// finds these values already set.
				script_windows.sh_objects = Functions.ReturnList(script_armorman.objects[i].value);
				script_windows.object_index = 0;
				script_windows.sh_num = i;
				script_windows.ActivateWindow(true, 4, 0, false, true);
			}
		}
		if(button_back.down_pressed == true) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
		}
		if(button_sale.down_pressed == true) {
			script_windows.ActivateWindow(true, 7, 0, false, true);
		}
	}
}
