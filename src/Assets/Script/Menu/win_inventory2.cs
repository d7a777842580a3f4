/*
 * Moves items between the player's bag (inventory, shown by inventory1) and the storage list
 * inventory2 (shown by inventory2). The shared windows controller keeps one selection per grid:
 * object_index and select_index for grid 0, and object_index1 and select_index1 for grid 1. Each
 * move appends the selected id to the other list, removes it from its source, and reselects both
 * grids at their previous indexes.
 */
using UnityEngine;

public class win_inventory2 : MonoBehaviour {

	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_button2 button_take;
	[SerializeField]
	private gui_button2 button_out;
	[SerializeField]
	private gui_text label_0;
	[SerializeField]
	private gui_text label_1;
	[SerializeField]
	private gui_inventory inventory1;
	[SerializeField]
	private gui_inventory inventory2;
	
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_player script_player;
	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private sc_game script_game;
	[SerializeField]
	private sc_language language;
	
	private void Start () {
	}
	private void Update () {
		
		// Closing saves immediately, and the rest of this frame still runs.
		if (button_back.down_pressed){
			script_windows.ActivateWindow(false,0,0,false,true);
			script_game.Save();
		}

		button_take.text=language.other.language[language.language].text[12];
		button_out.text=language.other.language[language.language].text[13];
		label_0.text=language.other.language[language.language].text[14];
		label_1.text=language.other.language[language.language].text[15];
		
		//---------------------------------------------
		if (button_out.down_pressed && script_player.inventory.Count>0 && script_windows.object_index>0){
            if (script_player.inventory2.Count >= 45)
            {
                script_windows.helpbox.Activate(2);
                return;
            }
			script_player.inventory2.Add(script_windows.object_index);
			script_player.inventory.RemoveAt(script_windows.select_index);
			script_windows.SelectObject(0,inventory1.objects,script_windows.select_index);
			script_windows.SelectObject(1,inventory2.objects,script_windows.select_index1);
		}
		// Taking an item back is capped by max_inventory and shows help message 1 when the bag is
		// full.
		if (button_take.down_pressed && script_player.inventory2.Count>0 && script_windows.object_index1>0){
            if (script_player.inventory.Count >= script_player.max_inventory)
            {
                script_windows.helpbox.Activate(1);
                return;
            }
			script_player.inventory.Add(script_windows.object_index1);
			script_player.inventory2.RemoveAt(script_windows.select_index1);
			script_windows.SelectObject(0,inventory1.objects,script_windows.select_index);
			script_windows.SelectObject(1,inventory2.objects,script_windows.select_index1);
		}
	}
	
	public void Activate (){
        inventory1.Reset();
        inventory2.Reset();
        // Only the bag grid's height is set here, from max_inventory over its width.
        inventory1.scale.y = script_player.max_inventory / inventory1.scale.x;
        inventory1.objects = script_player.inventory;
        inventory2.objects = script_player.inventory2;
        script_windows.SelectObject(0, inventory1.objects, 0);
        script_windows.SelectObject(1, inventory2.objects, 0);
    }
}
