/*
 * Runs a shop screen that shows the selected item on a preview copy of the player's unit and lets
 * the player buy it. Activate hides the player and camera, copies the first unit of clan 0 into
 * unit, shows the body screen, fills the inventory grid from windows.sh_objects and selects its
 * first entry through windows.SelectObject. Each frame, Update dresses the preview when
 * SelectObject has raised select_object, handles buying, and rewrites the name, info, price and
 * money labels for windows.object_index. On back, it restores the player view, closes the window
 * and saves.
 */
using UnityEngine;

public class win_shop : MonoBehaviour {

	[SerializeField] gui_button2 button_back;
	[SerializeField] gui_button2 button_buy;
	[SerializeField] gui_inventory inventory;
	[SerializeField] gui_label 
		info;
	[SerializeField] gui_label[] label;
	[SerializeField] windows script_windows;
	[SerializeField] sc_player script_player;
	[SerializeField] sc_info script_info;
	sc_man_new script_man;
	[SerializeField] sc_language language;
	[SerializeField] sc_body_screen body_screen;
	public ClassGlobalUnit unit;

	void Start () {
	}
	void Update () {

		if(script_windows.select_object) {//倒쮖 륲혪혣  쒐 
			// The item's type picks the armor slot, and the item id itself is stored in value[0]
			// of that slot, so the rebuilt preview wears it; clearing select_object afterwards
			// makes this run once per selection.
			unit.armor[script_info.objects[script_windows.object_index].type].value[0] = script_windows.object_index;//혨볕쟝 텍쵔 
			// Health is set to 99999 before each rebuild, the same as in Activate.
			unit.health = 99999;
			body_screen.CreateUnit(unit, true, true, true, true, false);
			script_windows.select_object = false;
		}
		// Index 0 can never be bought. Money is checked before inventory space, and either failure
		// shows helpbox message 0 or 1 and returns, so the labels below are not refreshed in that
		// frame.
		if(button_buy.down_pressed && script_windows.object_index > 0) {//륳왫
			if(script_player.money < script_info.objects[script_windows.object_index].price) {//왫
				script_windows.helpbox.Activate(0);
				return;
			}
			if(script_player.inventory.Count >= script_player.max_inventory) {//쥯
				script_windows.helpbox.Activate(1);
				return;
			}
			script_player.inventory.Add(script_windows.object_index);//뒘
			// The price is charged through AddMoney with a negative amount, only after the item id
			// has been appended to the inventory.
			script_player.AddMoney(-script_info.objects[script_windows.object_index].price, true);
		}
		// The info layout depends on the type. Types 0–2 show one value. Types 3 and 4 show two,
		// and type 4 adds " m." and a text chosen by type2. Type 7 shows a percentage with a label
		// chosen by the bool value[0]. Any other type keeps the previous text.
		if(script_info.objects[script_windows.object_index].type == 0 || 
		   script_info.objects[script_windows.object_index].type == 1 || 
		   script_info.objects[script_windows.object_index].type == 2) {
			info.text = language.object_info.language[language.language].text[0] +" - "+ script_info.objects[script_windows.object_index].info[0];
		} else if(script_info.objects[script_windows.object_index].type == 3) {
			info.text = language.object_info.language[language.language].text[3] +" - "+ script_info.objects[script_windows.object_index].info[0] +".       "+ language.object_info.language[language.language].text[4] +" - "+ script_info.objects[script_windows.object_index].info[1];
		} else if(script_info.objects[script_windows.object_index].type == 4) {
			string type = language.object_info.language[language.language].text[5];
			if(script_info.objects[script_windows.object_index].type2 == 2) {
				type = language.object_info.language[language.language].text[6];
			}
			info.text = language.object_info.language[language.language].text[1] +" - "+ script_info.objects[script_windows.object_index].info[0] +".       "+ 
			language.object_info.language[language.language].text[2] +" - "+ script_info.objects[script_windows.object_index].info[1]+" m.        "+ type;
		} else if(script_info.objects[script_windows.object_index].type == 5) {
			info.text = language.object_info.language[language.language].text[1] +" - "+ script_info.objects[script_windows.object_index].info[0];
		} else if(script_info.objects[script_windows.object_index].type == 6) {
			info.text = language.object_info.language[language.language].text[7] +" - "+ script_info.objects[script_windows.object_index].info[0];
		} else if(script_info.objects[script_windows.object_index].type == 7) {
			string _label = language.object_info.language[language.language].text[10];
			if(script_info.objects[script_windows.object_index].value[0] == true) {
				_label = language.object_info.language[language.language].text[9];
			}
			info.text = language.object_info.language[language.language].text[8] +"  "+ 
			script_info.objects[script_windows.object_index].info[0] +" % "+ _label;
		}
		label[0].text = language.object_name.language[language.language].text[
				script_info.objects[script_windows.object_index].name_index];
		// Entry 0 gets a generic name from the other texts instead of its object name.
		if(script_windows.object_index == 0) {
			label[0].text = language.other.language[language.language].text[9];
		}
		label[1].text = language.other.language[language.language].text[4];
		label[2].text = script_info.objects[script_windows.object_index].price.ToString();
		label[3].text = script_player.money.ToString();
		button_buy.text = language.other.language[language.language].text[5];
		// Back re-enables the player and camera, hides the preview, closes every window through
		// ActivateWindow and saves the game.
		if(button_back.down_pressed) {
			script_player.player.gameObject.SetActive(true);
			script_player._camera.gameObject.SetActive(true);
			body_screen.gameObject.SetActive(false);
			script_windows.ActivateWindow(false, 0, 0, false, true);
			script_player.GetComponent<sc_game>().Save();
		}
	}
	public void Activate() {
		script_player.player.gameObject.SetActive(false);
		script_player._camera.gameObject.SetActive(false);
		Time.timeScale = 1;
		
		// The fresh ClassGlobalUnit is replaced at once by whatever Functions.CopyCGU returns for
		// clan 0's first unit.
		unit = new ClassGlobalUnit();
		unit = Functions.CopyCGU(script_windows.script_info.clan[0].units[0]);
		unit.health = 99999;
		body_screen.gameObject.SetActive(true);
		body_screen.CreateUnit(unit, true, true, true, true, false);
		inventory.Reset();
		inventory.objects = script_windows.sh_objects;
		inventory.Sort();//낉썣
		// Rows are the item count divided by the column count, plus one. With 8 items and scale.x
		// 4 this gives 3 rows, so an extra row appears even when the division is exact.
		inventory.scale.y = inventory.objects.Count / inventory.scale.x + 1;
		// Selecting entry 0 raises select_object, so the next Update dresses the preview in it.
		script_windows.SelectObject(0, inventory.objects, 0);
	}
}
