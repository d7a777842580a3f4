/*
 * Drives the equipment screen. The first unit of clan 0 appears on a body preview, its armor slots
 * are shown as buttons, and the player's bag list is shown through gui_inventory. Each frame it
 * keeps the highlighted slot in step with the shared windows selection. Wearable bag items are
 * equipped into the slot matching their type, and items of types 6 and 7 are used through the
 * question window. Discarding also goes through the question window, and equipped items can be
 * moved back to the bag. Closing saves, restores the world player and rebuilds it only when the
 * equipment changed.
 */
using UnityEngine;

public class win_inventory : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_button2 button_take;
	[SerializeField]
	private gui_button2 button_out;
	[SerializeField]
	private gui_button2 button_out1;
	[SerializeField]
	private gui_inventory_button[] button_inventory;
	[SerializeField]
	private gui_inventory inventory;
	[SerializeField]
	private gui_label[] label;
	[SerializeField]
	private gui_label info;
	
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_player script_player;
	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private sc_game script_game;
	private sc_man_new script_man;
	[SerializeField]
	private sc_language language;
	[SerializeField]
	private bool create_body=true;
	[SerializeField]
	private sc_body_screen body_screen;
	/// <summary>
	/// Set by Activate to clan 0's first unit; Update reads its armor slots every frame, so
	/// Activate has to run before the window updates.
	/// </summary>
	private ClassGlobalUnit unit;
	/// <summary>
	/// Set on any slot change and consumed on close, so the world player is rebuilt once per visit
	/// at most.
	/// </summary>
	private bool create_player;
	/// <summary>
	/// Index of the highlighted armor slot; for wearable items it equals the item type, because
	/// slot index and type share numbering below 6.
	/// </summary>
	private int current_inventory;
	
	void Awake () {
		script_info=GameObject.Find("Info").GetComponent<sc_info>();
	}
	
	private void Start () {
		language=script_windows.language;
	}
	
	private void Update () {
		// A selection coming from the bag moves the highlight to the slot of that item's type, and
		// the flag is consumed so the bag can change selection again later.
		if (script_windows.select_object && script_info.objects[script_windows.object_index].type<6){
			current_inventory=script_info.objects[script_windows.object_index].type;
			script_windows.select_object=false;
		}
		for (int i=0;i<button_inventory.Length;i++){
			// Slot buttons show the image of the equipped object id; an empty slot holds id 0, so
			// it shows object 0's image.
			button_inventory[i].texture=script_info.objects[unit.armor[i].value[0]].image;
			if (button_inventory[i].down_pressed){
				current_inventory=i;
				// Picking a filled slot points the info panel at the equipped item; an empty slot
				// leaves the previous selection on display.
				if (unit.armor[current_inventory].value[0]!=0) script_windows.object_index=unit.armor[current_inventory].value[0];
			}
			if (current_inventory==i) button_inventory[i].pressed=true; else button_inventory[i].pressed=false;
		}
        if (script_player.inventory.Count > 0)
        {
            if (button_take.down_pressed)
            {
                //----------------------------
                inventory.SelectObject();
				// Types 6 and 7 are used up instead of worn. Question 0 is asked, and the effect
				// is applied further down once the answer sets question_pressed.
				if (script_info.objects[script_windows.object_index].type==7 || script_info.objects[script_windows.object_index].type==6) script_windows.question.Activate(0);
				else{				
                // Other types below 10 swap with the armor slot indexed by the type; for example,
                // a type 3 item goes into armor[3] and the previous armor[3] item comes back.
                if (script_info.objects[script_windows.object_index].type < 10)
                {
					int temp_index=unit.armor[script_info.objects[script_windows.object_index].type].value[0];
					unit.armor[script_info.objects[script_windows.object_index].type].value[0]=script_windows.object_index;
					body_screen.CreateUnit(unit,true,true,true,true,false);
					
					// When the slot held an item (id > 0), that item takes the bag position of the
					// one just equipped and the bag keeps its size; otherwise the bag shrinks by
					// one. Either way the grid is reselected at the same index.
					if (temp_index>0) {
						script_player.inventory[script_windows.select_index]=temp_index;
						script_windows.SelectObject(0,inventory.objects,script_windows.select_index);
					} else {
						script_player.inventory.RemoveAt(script_windows.select_index);
						script_windows.SelectObject(0,inventory.objects,script_windows.select_index);
					}
					if (create_body) create_player=true;
                }
				}
            }
			// Discard only asks question 1; the entry is removed when the answer arrives.
			if (button_out1.down_pressed){
					script_windows.question.Activate(1);
				}
			// question_pressed is raised by the question window's OK, and question_index records
			// which request it answers, because both requests share one flag.
			if (script_windows.question_pressed){
				if (script_windows.question_index==0){
					script_windows.question_pressed=false;
					
					// For type 7, the two branches differ only in passing value[0] on as
					// AddMedicament's flag together with info[0]. For type 6, info[0], cut to int,
					// is added to satiety, health and stamina alike.
					if (script_info.objects[script_windows.object_index].type==7){
						if (script_info.objects[script_windows.object_index].value[0])
							script_player.AddMedicament(script_info.objects[script_windows.object_index].info[0],true);
						else 
							script_player.AddMedicament(script_info.objects[script_windows.object_index].info[0],false);
					} else if (script_info.objects[script_windows.object_index].type==6){
						script_player.AddSatiety((int)script_info.objects[script_windows.object_index].info[0]);
						script_player.AddHealth((int)script_info.objects[script_windows.object_index].info[0]);
						script_player.AddStamina((int)script_info.objects[script_windows.object_index].info[0]);
						}
					
					// Using an item removes the selected bag entry and reselects at the same
					// index, which is the same removal that discarding does below.
					script_player.inventory.RemoveAt(script_windows.select_index);
					script_windows.SelectObject(0,inventory.objects,script_windows.select_index);
				}
				else if (script_windows.question_index==1){
					script_windows.question_pressed=false;
					script_player.inventory.RemoveAt(script_windows.select_index);
					script_windows.SelectObject(0,inventory.objects,script_windows.select_index);
					}
				
			}
		}
		
		//-------------------------------------------
		if (button_out.down_pressed){
			
			// Unequip moves the highlighted slot's item to the end of the bag. An empty slot (id
			// 0) does nothing, and a full bag shows help message 1 and ends the frame early.
			int temp_index=unit.armor[current_inventory].value[0];
            if (temp_index == 0)
            {
                return;
            }

            if (script_player.inventory.Count >= script_player.max_inventory)
            {
                script_windows.helpbox.Activate(1);
                return;
			}
			//-------------
			script_player.inventory.Add(temp_index);
			unit.armor[current_inventory].value[0]=0;
			// The info panel is then pointed at the bag entry under the current selection index,
			// not necessarily the item just moved.
			script_windows.object_index=script_player.inventory[script_windows.select_index];
			//------
			body_screen.CreateUnit(unit,true,true,true,true,false);
			create_player=true;
		}
		
		//-------------------------------------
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

			// Object 0 is the empty entry and gets a fixed name from the other table instead of
			// its own name entry.
			label[0].text=language.object_name.language[language.language].text[script_info.objects[script_windows.object_index].name_index];
			if (script_windows.object_index==0) label[0].text=language.other.language[language.language].text[9];
			label[1].text=language.other.language[language.language].text[4];
			// label[2] shows the selected item's full price and label[3] the player's money.
			label[2].text=script_info.objects[script_windows.object_index].price.ToString();
			label[3].text=script_player.money.ToString();
			button_take.text=language.inventory.language[language.language].text[0];
			button_out.text=language.inventory.language[language.language].text[1];
			button_out1.text=language.inventory.language[language.language].text[2];
			//-----
		if (button_back.down_pressed) {
            body_screen.gameObject.SetActive(false);
            script_windows.ActivateWindow(false, 0, 0, false, true);
			script_player.player.gameObject.SetActive(true);
			script_player.player.GetComponent<sc_man_new>().attack=false;
			script_game.Save();
			if (create_player) {
			script_game.CreatePlayer(null);
			create_player=false;
			}
			}
		}

	/// <summary>
	/// Opening hides the world player, loads the unit onto the preview, binds the bag grid to the
	/// player's inventory list and selects entry 0.
	/// </summary>
	public void Activate() {
		script_player.player.gameObject.SetActive(false);
		unit=new ClassGlobalUnit();
		unit=script_windows.script_info.clan[0].units[0];
		body_screen.gameObject.SetActive(true);
		body_screen.CreateUnit(unit,true,true,true,true,false);
        //----------------------
        inventory.Reset();
        // The grid height is derived from capacity; for example, 18 slots over a width of 6 give a
        // height of 3.
        inventory.scale.y = script_player.max_inventory / inventory.scale.x;
        inventory.objects = script_player.inventory;
		script_windows.SelectObject(0,inventory.objects,0);
	}
}
