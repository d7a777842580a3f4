/*
 * Prompt with two choices about global_unit_0. Both close the window and call Hide(false, target)
 * on its sc_global_move, using that mover's current target. Defend then also makes global_unit_0
 * hit global_unit_1.
 */
using UnityEngine;

public class gwn_defence_town : MonoBehaviour 
{
	[SerializeField] gui_button2 button_back, button_defend;
	[SerializeField] gui_label label;
	[SerializeField] global_windows script_windows;
	[SerializeField] sc_info script_info;
	[SerializeField] sc_language language;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		button_back.text = language.menu_button.language[language.language].text[2];
		button_defend.text = language.gwn_other.language[language.language].text[24];
		
		label.text = language.gwn_other.language[language.language].text[23];
		
		// button_back goes through Unity's object truth test before its press is read.
		if(button_back && button_back.down_pressed)
		{
			button_back.down_pressed = false;
			script_windows.ActivateWindow(false, 0, 0, true);
			script_windows.global_unit_0.GetComponent<sc_global_move>().Hide(false, script_windows.global_unit_0.GetComponent<sc_global_move>().target);
		}
		if(button_defend.down_pressed)
		{
			button_defend.down_pressed = false;
			script_windows.ActivateWindow(false, 0, 0, true);
			script_windows.global_unit_0.GetComponent<sc_global_move>().Hide(false, script_windows.global_unit_0.GetComponent<sc_global_move>().target);
			// HitUnit runs after Hide and targets global_unit_1's transform.
			script_windows.global_unit_0.HitUnit(script_windows.global_unit_1.transform);
		}
	}
}
