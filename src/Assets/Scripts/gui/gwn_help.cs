/*
 * Help window whose text is rebuilt every frame from help_text_0, the localized help entry
 * help_index and help_text_1. Back and OK both clear the two extra texts. OK sets
 * script_windows.apply, closes the window and reopens back_level if one is set. Back reopens
 * back_level only when it is 14, and otherwise calls Back.
 */
using UnityEngine;

public class gwn_help : MonoBehaviour 
{
	[SerializeField] gui_button2 button_back, button_ok;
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
		// button_ok may be absent, so it is tested before use.
		if(button_ok)
		{
			button_ok.text = language.menu_button.language[language.language].text[0];
		}
		label.text = script_windows.help_text_0 + language.gwn_help.language[language.language].text[script_windows.help_index] + script_windows.help_text_1;
		
		if(button_back && button_back.down_pressed)
		{
			script_windows.help_text_0 = string.Empty;
			script_windows.help_text_1 = string.Empty;
			button_back.down_pressed = false;
			if(script_windows.back_level == 14)
			{
				script_windows.ActivateWindow(true, script_windows.back_level, 0, true);
				script_windows.back_level = -1;
			}
			else
			{
				script_windows.Back();
			}
		}
		if(button_ok && button_ok.down_pressed)
		{
			script_windows.help_text_0 = string.Empty;
			script_windows.help_text_1 = string.Empty;
			button_ok.down_pressed = false;
			script_windows.apply = true;
			script_windows.ActivateWindow(false, 0, 0, true);
			if(script_windows.back_level >= 0)
			{
				script_windows.ActivateWindow(true, script_windows.back_level, 0, true);
				script_windows.back_level = -1;
			}
		}
	}
}
