/*
 * Bar window. Activate fills the shared inventory grid with this window's item ids, sorts them and
 * selects the first one. Update lets the player buy the selected item, which costs its price and
 * adds the item's first info value to satiety, health and stamina before the window closes and the
 * game saves.
 */
using UnityEngine;

public class win_bar : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_button2 button_buy;
	[SerializeField]
	private gui_label money;//Деньги игрока
	
	[SerializeField]
	private gui_inventory inventory;
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_language language;
	[SerializeField]
	private sc_player script_player;
	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private System.Collections.Generic.List<int> objects = new System.Collections.Generic.List<int>();
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		money.text = script_player.money.ToString();
		button_buy.text = language.other.language[language.language].text[19];
		//---
		if(button_buy.down_pressed && script_player.money >= script_info.objects[script_windows.object_index].price && script_windows.object_index > 0) {
			// Reached only when money covers the price and object_index is above 0, so the entry
			// at index 0 can never be bought. All three stats get the same info[0] amount.
			script_player.AddMoney(-script_info.objects[script_windows.object_index].price, true);
			script_player.AddSatiety((int)script_info.objects[script_windows.object_index].info[0]);
			script_player.AddHealth((int)script_info.objects[script_windows.object_index].info[0]);
			script_player.AddStamina((int)script_info.objects[script_windows.object_index].info[0]);
			script_windows.ActivateWindow(false, 0, 0, false, true);
			script_player.GetComponent<sc_game>().Save();//Сохраняем
		}
		if(button_back.down_pressed) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
		}
	}

	public void Activate() {
		inventory.Reset();
		inventory.objects = Functions.ReturnList(objects);
		inventory.Sort();
		// The row count is the item count divided by scale.x plus one. For example, 6 items with
		// scale.x 3 give 6/3+1 = 3 rows.
		inventory.scale.y = inventory.objects.Count / inventory.scale.x + 1;
		script_windows.SelectObject(0, inventory.objects, 0);
	}
}
