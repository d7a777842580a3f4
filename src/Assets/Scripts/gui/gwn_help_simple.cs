/*
 * Small help popup showing the localized entry help_simple_index; back deactivates its own
 * GameObject instead of going through script_windows.
 */
using UnityEngine;

public class gwn_help_simple : MonoBehaviour 
{
	[SerializeField] gui_button2 button_back;
	[SerializeField] gui_label info;
	[SerializeField] global_windows script_windows;
	[SerializeField] sc_language language;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		button_back.text = language.menu_button.language[language.language].text[2];
		
		info.text = language.gwn_help_simple.language[language.language].text[script_windows.help_simple_index];
		
		if(button_back && button_back.down_pressed)
		{
			gameObject.active = false;
		}
	}
}
