/*
 * Runs a goods shop with no preview model. Activate loads the objects list into the inventory grid
 * through Functions.ReturnList and selects the first entry. Each frame, Update refreshes the name,
 * price, money and info labels for windows.object_index, closes and saves on back, and buys under
 * the same money and space checks as the preview shop.
 */
using UnityEngine;
using System.Collections.Generic;

public class win_shop_goods : MonoBehaviour {
	[SerializeField] gui_button2 button_back;
	[SerializeField] gui_button2 button_buy;
	[SerializeField] gui_inventory inventory;
	[SerializeField] gui_label 
		label, label_price, price, money,
	info;
	/// <summary>
	/// Item ids offered by this shop; Activate reads it into the grid.
	/// </summary>
	[HideInInspector] public List<int> objects = new List<int>();
	[SerializeField] windows script_windows;
	[SerializeField] sc_info script_info;
	[SerializeField] sc_player script_player;
	[SerializeField] sc_language language;

	void Start () {
	}
	void Update () {
		label.text = language.object_name.language[language.language].text[
			script_info.objects[script_windows.object_index].name_index];
		label_price.text = language.other.language[language.language].text[4];
		price.text = script_info.objects[script_windows.object_index].price.ToString();
		money.text = script_player.money.ToString();
		button_buy.text = language.other.language[language.language].text[5];//뒘혴
		// Type 7 shows a percentage with a label chosen by value[0]; every other type shows
		// text[7] with info[0].
		if(script_info.objects[script_windows.object_index].type == 7) {
			string _label = language.object_info.language[language.language].text[10];
			if(script_info.objects[script_windows.object_index].value[0] == true) {
				_label = language.object_info.language[language.language].text[9];
			}
			info.text = language.object_info.language[language.language].text[8] +"  "+ 
				script_info.objects[script_windows.object_index].info[0] +" % "+ _label;
		} else {
			info.text = language.object_info.language[language.language].text[7] +" - "+ script_info.objects[script_windows.object_index].info[0];
		}
		// Back is checked before buy, so a buy press in the same frame is still handled after the
		// window closes.
		if(button_back.down_pressed) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
			script_player.GetComponent<sc_game>().Save();
		}
		// Index 0 never buys. Money is checked before inventory space, and a failure shows helpbox
		// 0 or 1 and returns.
		if(button_buy.down_pressed && script_windows.object_index > 0) {//뒘
			if(script_player.money < script_info.objects[script_windows.object_index].price) {//왫
				script_windows.helpbox.Activate(0);
				return;
			}
			if(script_player.inventory.Count >= script_player.max_inventory) {//쥯
				script_windows.helpbox.Activate(1);
				return;
			}
			script_player.inventory.Add(script_windows.object_index);//뒄
			script_player.AddMoney(-script_info.objects[script_windows.object_index].price, true);
		}
	}
	public void Activate() {
		inventory.Reset();
		inventory.objects = Functions.ReturnList(objects);
		inventory.Sort();//낉썣
		// Rows equal the count divided by the columns, plus one; for example, 8 items in 4 columns
		// gives 3 rows.
		inventory.scale.y = inventory.objects.Count / inventory.scale.x + 1;
		script_windows.SelectObject(0, inventory.objects, 0);
	}
}
