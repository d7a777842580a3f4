/*
 * Drives an item shop window each frame: it relabels its buttons in the current language, handles
 * buying the object selected in global_windows, and fills an info line whose layout depends on
 * that object's type. Activate must run when the window opens. It loads the ids held in
 * global_windows.sh_objects into the inventory grid and selects the first entry. Update then reads
 * global_windows.object_index for every price, name and description it shows.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class gwn_shop2 : MonoBehaviour
{
	// Variables
	[SerializeField]private gui_button2 button_back;
	[SerializeField]private gui_button2 button_buy;
	[SerializeField]private gui_inventory inventory;
	[SerializeField]private gui_label info;
	
	[SerializeField]private gui_label[] label;
	
	[SerializeField]private global_windows script_windows;
	[SerializeField]private sc_info script_info;
	[SerializeField]private sc_global_game script_game;	
	[SerializeField]private sc_language language;
	
	private bool buy;
	private float buy_timer;

	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
		button_back.text = language.menu_button.language[language.language].text[2];
		button_buy.text = language.other.language[language.language].text[5];
		
		// The selection-changed flag is cleared every frame, so this window consumes it without
		// acting on it.
		if(script_windows.select_object) script_windows.select_object=false;
		
		// Index 0 counts as no item, so buying needs a real selection and the buy button held this
		// frame.
		if(button_buy.down_pressed && script_windows.object_index>0)
		{
			if(script_info.money < script_info.objects[script_windows.object_index].price)
			{
				// With too little money, help message 0 is shown and the rest of this frame's
				// refresh is skipped, including the labels and the Back button.
				script_windows.Help(0);
				return;
			}
			else
			{
				// The item goes into the inventory before its price is taken off, and the buy flag
				// starts the frame counter below.
				script_info.AddInventory(script_windows.object_index);
				script_game.AddMoney(-script_info.objects[script_windows.object_index].price, true);
				buy = true;
				buy_timer = 0;
			}
		}
		
		// The counter counts frames, not seconds. The purchase frame already raises it to 1, so
		// MoneyVisualFalse runs on the 31st Update counting that frame, and the delay changes with
		// frame rate.
		if(buy)
		{
			buy_timer++;
			if(buy_timer>30)
			{
				buy = false;
				script_game.MoneyVisualFalse();
				buy_timer = 0;
			}
		}
		
		// Each branch joins localized captions from object_info with the object's info strings.
		// Types 0 to 2 share one layout, while types 8, 9, anything above 10 and negatives fall to
		// the empty else.
		if(script_info.objects[script_windows.object_index].type == 0
		|| script_info.objects[script_windows.object_index].type == 1
		|| script_info.objects[script_windows.object_index].type == 2)
		{
			info.text = language.object_info.language[language.language].text[0]+" - "+script_info.objects[script_windows.object_index].info[0];
		}
		else if(script_info.objects[script_windows.object_index].type == 3)
		{
			info.text = language.object_info.language[language.language].text[3]+" - "+script_info.objects[script_windows.object_index].info[0]+".       "+
						language.object_info.language[language.language].text[4]+" - "+script_info.objects[script_windows.object_index].info[1];
		}
		else if(script_info.objects[script_windows.object_index].type == 4)
		{
			string text = language.object_info.language[language.language].text[5];
			// A type 4 object whose type2 is 2 uses caption 6 instead of caption 5 for the
			// trailing text.
			if(script_info.objects[script_windows.object_index].type2 == 2) text = language.object_info.language[language.language].text[6];
			
			info.text = language.object_info.language[language.language].text[1]+" - "+script_info.objects[script_windows.object_index].info[0]+".       "+
						language.object_info.language[language.language].text[2]+" - "+script_info.objects[script_windows.object_index].info[1]+" m.        "+text;
		}
		else if(script_info.objects[script_windows.object_index].type == 5)
		{
			info.text = language.object_info.language[language.language].text[1]+" - "+script_info.objects[script_windows.object_index].info[0];
		}
		else if(script_info.objects[script_windows.object_index].type == 6)
		{
			info.text = language.object_info.language[language.language].text[7]+" - "+script_info.objects[script_windows.object_index].info[0];
		}
		else if(script_info.objects[script_windows.object_index].type == 7)
		{
			string text = language.object_info.language[language.language].text[10];
			// For type 7, a true first value flag picks caption 9 over caption 10.
			if(script_info.objects[script_windows.object_index].value[0]==true) text = language.object_info.language[language.language].text[9];
			
			info.text = language.object_info.language[language.language].text[8]+"  "+script_info.objects[script_windows.object_index].info[0]+" % "+text;
		}
		else if(script_info.objects[script_windows.object_index].type == 10)
		{
			info.text = language.object_info.language[language.language].text[3]+" - "+script_info.objects[script_windows.object_index].info[0]+".       "+
						language.object_info.language[language.language].text[1]+" - "+script_info.objects[script_windows.object_index].info[1];
		}
		else 
		{
			info.text = string.Empty;
		}
		
		// The name comes from object_name through the object's name_index, and is replaced with a
		// fixed caption when index 0 is selected.
		label[0].text = language.object_name.language[language.language].text[script_info.objects[script_windows.object_index].name_index];
		if(script_windows.object_index == 0) label[0].text = language.other.language[language.language].text[9];
		label[1].text = language.other.language[language.language].text[4];
		label[2].text = script_info.objects[script_windows.object_index].price.ToString();
		
		label[3].text = script_info.money.ToString();

		if(button_back.down_pressed)
		{
			// down_pressed is reset before Back, so the same press is not handled again next
			// frame.
			button_back.down_pressed = false;
			script_windows.Back();
		}
	}
	
	public void Activate()
	{
		inventory.Reset();
		inventory.objects = script_windows.sh_objects;
		inventory.Sort();
		// The grid gets one row per scale.x objects, plus one extra row.
		inventory.scale.y = (inventory.objects.Count)/inventory.scale.x + 1;
		script_windows.SelectObject(0, inventory.objects, 0);
	}
}
