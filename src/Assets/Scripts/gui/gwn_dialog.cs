/*
 * Data-driven dialog with a unit. dialog is an array of nodes, each with a text id and buttons.
 * LoadDialog destroys the old buttons and spawns one per button of the chosen node, stacked by
 * button_step. A click loads the button's next node, but a positive result from DialogFunction
 * takes precedence. Back goes to node 0, or closes the window when already at node 0.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ClassDialog
{
	public ClassDialogButton[] button;
	/// <summary>
	/// Index into the gwn_dialog texts; 0 means the node shows no text.
	/// </summary>
	public int text;
}

[System.Serializable]
public class ClassDialogButton
{
	public int name;
	/// <summary>
	/// Node to load on click; a value of 0 or below keeps the current node unless the function
	/// returns one.
	/// </summary>
	public int dialog;
	public int window;
	public int function;
}

public class gwn_dialog : MonoBehaviour 
{
	[SerializeField] gui_button2 button_back;
	[SerializeField] Transform button_ob;
	[SerializeField] gui_label gui_text, gui_name;
	[SerializeField] ClassDialog[] dialog;
	[SerializeField] int index;
	[SerializeField] float button_step;
	[SerializeField] Vector2 button_pos, button_scale;
	[SerializeField] global_windows script_windows;
	[SerializeField] sc_language language;
	[SerializeField] sc_info script_info;
	[SerializeField] sc_body_screen body_screen;
	/// <summary>
	/// Spawned buttons, parallel to dialog[index].button, so position i matches button entry i.
	/// </summary>
	List<gui_button2> button = new List<gui_button2>();

	void Start () 
	{
		
	}
	
	void Update () 
	{
		button_back.text = language.menu_button.language[language.language].text[2];
		
		if(button_back.down_pressed)
		{
			if(index == 0)
			{
				script_windows.Back();	
				body_screen.Activate(false, false, 0);
			}
			else
			{
				LoadDialog(0);	
			}
		}
		
		for(int i = 0; i < button.Count; i++)
		{
			if(button[i].down_pressed)
			{
				button[i].down_pressed = false;
				int load_dialog = 0;
				int answer = 0;
				// Precedence example: with dialog 3 and a function returning 5, node 5 loads; if
				// the function returns 0, node 3 loads.
				if(dialog[index].button[i].dialog > 0)
				{
					load_dialog = dialog[index].button[i].dialog;	
				}
				if(dialog[index].button[i].function > 0)
				{
					answer = script_windows.DialogFunction(dialog[index].button[i].function);
					if(answer > 0)
					{
						load_dialog = answer;
					}
				}
				if(load_dialog > 0)
				{
					// LoadDialog replaces the button list during this loop, so the remaining
					// iterations read the new buttons.
					LoadDialog(load_dialog);
				}
			}
		}
	}
	
	void LoadDialog(int _index)
	{
		ResetDialog();
		index = _index;
		for(int i = 0; i < dialog[index].button.Length; i++)
		{
			// Instantiate on a Transform returns the clone's Transform.
			Transform ob = Instantiate(button_ob) as Transform;
			gui_button2 script_button = ob.GetComponent<gui_button2>();
			ob.parent = transform;
			// Button i sits at button_pos.y + button_step * i.
			ob.localPosition = new Vector3(button_pos.x, button_pos.y + (button_step * i), 0);
			ob.localScale = new Vector3(button_scale.x, button_scale.y, 1);
			script_button.text = language.gwn_dialog.language[language.language].text[dialog[index].button[i].name];
			button.Add(script_button);
		}
		if(dialog[index].text == 0)
		{
			gui_text.text = string.Empty;
		}
		else
		{
			gui_text.text = language.gwn_dialog.language[language.language].text[dialog[index].text];
		}
	}
	
	void ResetDialog()
	{
		for(int i = 0; i < button.Count; i++)
		{
			Destroy(button[i].gameObject);	
		}
		button.Clear();
		gui_text.text = string.Empty;
	}
	
	public void Activate()
	{
		gui_name.text = language.unit_name.language[language.language].text[script_windows.global_unit_1.global_unit.name_index];
		body_screen.Activate(true, false, 3);
		// The portrait is the unit definition picked by the commander's clan and type.
		body_screen.CreateUnit(script_info.clan[script_windows.global_unit_1.global_unit.commander.clan].units[script_windows.global_unit_1.global_unit.commander.type], true, true, true, true, true);
		LoadDialog(0);
	}
}
