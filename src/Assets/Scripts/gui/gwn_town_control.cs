/*
 * Lets the player buy a gate value and tower types for the town in global_windows.global_unit_1.
 * Pressing the gate button or a tower button calls LoadList, which records the chosen price list
 * (index) and tower slot and fills the shared inv_list from objects[index]. Buy then applies the
 * selected entry to that gate or tower slot, as long as it differs from the current one and the
 * player has the money. Activate resets the view and the tower icons when the window opens.
 */
using UnityEngine;
using System.Xml.Serialization;

public class gwn_town_control : MonoBehaviour
{
	// Variables
	[SerializeField]private gui_button2 button_back;
	[SerializeField]private gui_button2 button_buy;

	[SerializeField]private gui_button2 button_gate;
	[SerializeField]private gui_button2[] button_tower;
	
	[SerializeField]private gui_label lab_money;
	[SerializeField]private gui_label lab_info;
	
	[SerializeField]private gui_inv_list inv_list;
	
	[SerializeField]private ClassOSList[] objects;
	
	[SerializeField]private Texture2D[] texture;
	
	[SerializeField]private global_windows script_windows;
	[SerializeField]private sc_info script_info;
	[SerializeField]private sc_language language;
	
	private int index;
	private int tower_index;

	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// ┏ Text
		button_back.text = language.menu_button.language[language.language].text[2];
		button_buy.text = language.other.language[language.language].text[5];
		lab_money.text = script_info.money.ToString();
		
		button_gate.text = script_windows.global_unit_1.global_unit.gate.ToString();

		if(button_gate.down_pressed)
		{
			LoadList(0, 0);
		}
		
		// The first two tower buttons use price list 1 and all later ones use list 2. The button
		// position is kept as the tower slot to change.
		for(int i=0; i<button_tower.Length; i++)
		{
			if(i<2) 
			{
				if(button_tower[i].down_pressed) 
				{
					LoadList(1, i);
				}
			}
			else 
			{
				if(button_tower[i].down_pressed) 
				{
					LoadList(2, i);
				}
			}
		}
		
		if(button_buy.down_pressed)
		{
			button_buy.down_pressed = false;
			
			// Nothing happens unless a list entry is selected. select_index indexes objects[index]
			// because LoadList added the entries in that same order.
			if(inv_list.select)
			{
				if(index == 0)
				{
					// Choosing the type already installed shows caption 26 and spends nothing.
					if(script_windows.global_unit_1.global_unit.gate == objects[index].element[inv_list.select_index].type)
					{
						lab_info.text = language.gwn_other.language[language.language].text[26];
					}
					else if(script_info.money >= objects[index].element[inv_list.select_index].price)
					{
						// Payment comes straight off sc_info.money. If money is short, helpbox
						// caption 0 is shown instead.
						script_info.money -= objects[index].element[inv_list.select_index].price;
						script_windows.global_unit_1.global_unit.gate = objects[index].element[inv_list.select_index].type;
						button_gate.text = script_windows.global_unit_1.global_unit.gate.ToString();
						lab_info.text = string.Empty;
					}
					else lab_info.text = language.helpbox.language[language.language].text[0];
				}
				else 
				{
					if(script_windows.global_unit_1.global_unit.tower[tower_index] == objects[index].element[inv_list.select_index].type)
					{
						lab_info.text = language.gwn_other.language[language.language].text[26];
					}
					else if(script_info.money >= objects[index].element[inv_list.select_index].price)
					{
						script_info.money -= objects[index].element[inv_list.select_index].price;
						script_windows.global_unit_1.global_unit.tower[tower_index] = objects[index].element[inv_list.select_index].type;
						// The tower type value is also the index into texture, so every type in
						// the tower price lists needs a matching texture.
						button_tower[tower_index].texture = texture[script_windows.global_unit_1.global_unit.tower[tower_index]];
						lab_info.text = string.Empty;
					}
					else lab_info.text = language.helpbox.language[language.language].text[0];
				}
			}
		}

		if(button_back.down_pressed)
		{
			button_back.down_pressed = false;
			script_windows.Back();
		}
	}
	
	private void LoadList(int _index, int _tower_index)
	{
		button_buy.enabled = true;	
		index = _index;
		tower_index = _tower_index;
		inv_list.Reset();
		
		lab_info.text = string.Empty;
		
		for(int i=0; i<objects[index].element.Length; i++)
		{
			ClassOS element = objects[index].element[i];
			ClassGiuInvList sh_element = new ClassGiuInvList();
			sh_element.texture = element.texture;
			sh_element.text_1 = element.price.ToString();
			// Only gate entries show their type number as the first text; tower entries show just
			// icon and price.
			if(_index == 0) sh_element.text_0 = element.type.ToString();
		
			inv_list.element.Add(sh_element);
		}
	}
	
	public void Activate()
	{
		// index goes back to the gate list, but the list stays empty until a gate or tower button
		// is pressed.
		index = 0;
		inv_list.Reset();
		lab_info.text = string.Empty;
		button_gate.text = script_windows.global_unit_1.global_unit.gate.ToString();
		
		for(int i=0; i<button_tower.Length; i++)
		{
			button_tower[i].texture = texture[script_windows.global_unit_1.global_unit.tower[i]];
		}
	}
}
