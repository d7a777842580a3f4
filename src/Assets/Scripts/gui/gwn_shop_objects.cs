/*
 * Shows a row of category buttons for a shop; pressing one builds the item list in
 * global_windows.sh_objects and opens the item window. The list starts as a copy of the
 * inspector-set ids for that button. It then gets the extra ids that the old clan of global_unit_1
 * lists for this shop index and button position. The shop2 flag picks which window number and
 * arguments are used to open it.
 */
using UnityEngine;
using System.Xml.Serialization;

public class gwn_shop_objects : MonoBehaviour
{
	// Variables
	[SerializeField]private bool shop2;
	
	[SerializeField]private gui_button2 button_back;
	[SerializeField]private gui_button2[] button;
	
	[SerializeField]private ClassListInt[] objects;
	
	[SerializeField]private int index;
	
	[SerializeField]private global_windows script_windows;
	[SerializeField]private sc_info script_info;
	[SerializeField]private sc_language language;
	
	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
		button_back.text = language.menu_button.language[language.language].text[2];
		if(button_back.down_pressed) script_windows.Back();

		for(int i=0; i<button.Length; i++)
		{
			button[i].text = language.shop_objects[index].language[language.language].text[i];

			if(button[i].down_pressed) 
			{
				script_windows.sh_objects = Functions.ReturnList(objects[i].value);
				
				// Both length checks cover clans whose shop table has fewer shops or fewer
				// categories than this window shows; such clans add nothing.
				if(script_info.clan[script_windows.global_unit_1.global_unit.old_clan].shop.Length>index
				&& script_info.clan[script_windows.global_unit_1.global_unit.old_clan].shop[index].type.Length>i)
				{
					for(int h=0; h<script_info.clan[script_windows.global_unit_1.global_unit.old_clan].shop[index].type[i].obj.Length; h++)
					{
						script_windows.sh_objects.Add(script_info.clan[script_windows.global_unit_1.global_unit.old_clan].shop[index].type[i].obj[h]);
					}
				}
				
				if(shop2) script_windows.ActivateWindow(true, 35, 0, true);
				else script_windows.ActivateWindow(true, 18, 1, false);
				
				button[i].down_pressed = false;
			}
		}
	}
}
