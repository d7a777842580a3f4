/*
 * Shows the info list for the map units in global_windows.unit_1, with buttons to go back, to open
 * the unit window for the selected entry, or to send the player toward a unit.
 */
using UnityEngine;
using System.Xml.Serialization;

public class gwn_unit_info : MonoBehaviour 
{
	// Variables
	[SerializeField]private gui_button2 button_back;
	[SerializeField]private gui_button2 button_units;
	[SerializeField]private gui_button2 button_go;
	[SerializeField]private gui_units_info list_info;
	
	[SerializeField]private global_windows script_windows;
	[SerializeField]private sc_global_player script_player;
	[SerializeField]private sc_language language;

	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// ┏ Text
		button_back.text = language.menu_button.language[language.language].text[2];
		button_units.text = language.global_menu.language[language.language].text[2];
		button_go.text = language.gwn_other.language[language.language].text[6];
		
		if(button_back.down_pressed)
		{
			script_windows.ActivateWindow(false, 0, 0, true);
			script_windows.Back();
		}

		if(button_units.down_pressed)
		{
			// Set before ActivateWindow, so a window that reads global_windows.global_unit when it
			// activates sees the selected entry; back_level 4 is set after it opens.
			script_windows.global_unit = script_windows.unit_1[script_windows.list_index_0].global_unit;
			script_windows.ActivateWindow(true, 2, 1, false);
			button_units.down_pressed = false;
			script_windows.back_level = 4;
		}
		
		if(button_go.down_pressed)
		{
			script_windows.ActivateWindow(false, 0, 0, true);
			// The move always targets unit_1 entry 0, not the selected entry, and the window is
			// closed first.
			script_player.player.GetComponent<sc_global_move>().Go(Vector3.zero, script_windows.unit_1[0].transform);
		}
	}
	
	public void Activate()
	{
		list_info.Reset();
		list_info.global_unit = script_windows.unit_1;
		// Selection restarts at entry 0 each time the window opens.
		script_windows.SelectList(0, 0);
	}
}
