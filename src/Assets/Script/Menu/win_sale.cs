/*
 * Runs the sell screen. The player's bag is shown through gui_inventory, and selling removes the
 * selected entry, pays half the item's price and adds the gain to a running total shown in
 * label[7]. The info panel uses the same per-type detail text as the equipment screen. Activate
 * resets the total and rebinds the grid; back hides the total, closes and saves.
 */
using UnityEngine;

public class win_sale : MonoBehaviour {

	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_button2 button_buy;
	[SerializeField]
	private gui_inventory inventory;
	[SerializeField]
	private gui_label info;
	[SerializeField]
	private gui_label[] label;
	
	
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_player script_player;
	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private sc_language language;
	
	private sc_man_new script_man;
	
	/// <summary>
	/// Total earned since Activate, shown as +money.
	/// </summary>
	private int money;
	
	private void Start () {
	}
	
	private void Update () {
        // Object id 0 is the empty entry, so nothing is sold while it is selected.
        if (button_buy.down_pressed && script_windows.object_index > 0)
        {
            script_player.inventory.RemoveAt(script_windows.select_index);
            // Payment and the shown total both use half the price of the sold item; object_index
            // still refers to that item here because reselection happens last.
            script_player.AddMoney(script_info.objects[script_windows.object_index].price / 2, false);
            transform.audio.Play();
            money += (int)Mathf.Ceil(script_info.objects[script_windows.object_index].price / 2);
            label[7].text = "+" + money.ToString();
            label[7].enabled = true;
            // Reselecting at the same index picks the entry that moved into the removed one's
            // place.
            script_windows.SelectObject(0, inventory.objects, script_windows.select_index);
        }
        //--------------
        if (script_info.objects[script_windows.object_index].type == 0 ||
            script_info.objects[script_windows.object_index].type == 1 ||
            script_info.objects[script_windows.object_index].type == 2)
        {
            info.text = language.object_info.language[language.language].text[0] + " - " + script_info.objects[script_windows.object_index].info[0];
        }
        else if (script_info.objects[script_windows.object_index].type == 3)
        {
            info.text = language.object_info.language[language.language].text[3] + " - " + script_info.objects[script_windows.object_index].info[0] + ".       " + language.object_info.language[language.language].text[4] + " - " + script_info.objects[script_windows.object_index].info[1];
        }
        else if (script_info.objects[script_windows.object_index].type == 4)
        {
            string temp_str = language.object_info.language[language.language].text[5];
            if (script_info.objects[script_windows.object_index].type2 == 2) temp_str = language.object_info.language[language.language].text[6];
            info.text = language.object_info.language[language.language].text[1] + " - " + script_info.objects[script_windows.object_index].info[0] + ".       " + language.object_info.language[language.language].text[2] + " - " + script_info.objects[script_windows.object_index].info[1] + " m.        " + temp_str; ;
        }
        else if (script_info.objects[script_windows.object_index].type == 5)
        {
            info.text = language.object_info.language[language.language].text[1] + " - " + script_info.objects[script_windows.object_index].info[0];
        }
        else if (script_info.objects[script_windows.object_index].type == 6)
        {
            info.text = language.object_info.language[language.language].text[7] + " - " + script_info.objects[script_windows.object_index].info[0];
        }
        else if (script_info.objects[script_windows.object_index].type == 7)
        {
            string temp_str = language.object_info.language[language.language].text[10];
            if (script_info.objects[script_windows.object_index].value[0] == true) temp_str = language.object_info.language[language.language].text[9];
            info.text = language.object_info.language[language.language].text[8] + "  " + script_info.objects[script_windows.object_index].info[0] + " % " + temp_str;
        }
        else
        {
            info.text = string.Empty;
        }
		//-----------------
		
		label[0].text=language.object_name.language[language.language].text[script_info.objects[script_windows.object_index].name_index];
		// Object 0 gets a fixed name instead of its own name entry.
		if (script_windows.object_index==0) label[0].text=language.other.language[language.language].text[9];
		label[1].text=language.other.language[language.language].text[4];
		label[2].text=language.other.language[language.language].text[8];
		// label[5] shows the full price, label[6] the sale price from the same half-price
		// expression used when selling, and label[4] the player's money.
		label[5].text=script_info.objects[script_windows.object_index].price.ToString();
		label[6].text=Mathf.Ceil(script_info.objects[script_windows.object_index].price/2).ToString();
		label[4].text=script_player.money.ToString();
		button_buy.text=language.other.language[language.language].text[7];
		if (button_back.down_pressed){
			// The total label is hidden on close, and Activate resets the sum on the next opening.
			label[7].enabled = false;
			script_windows.ActivateWindow(false,0,0,false,true);
			// Saves through the sc_game component on the player's object rather than a serialized
			// reference.
			script_player.GetComponent<sc_game>().Save();
			}
	}

	public void Activate() {
		money=0;
		inventory.Reset();
		// Rows come from max_inventory over the grid width, as on the other inventory screens.
		inventory.scale.y=script_player.max_inventory/inventory.scale.x;
		inventory.objects=script_player.inventory;
		script_windows.SelectObject(0,inventory.objects,0);
	}
}
