/*
 * Shows the town-loss window for the town in global_windows.global_town_loss and lets the player
 * pick its recruit option from a row of tumblers that act like radio buttons. Closing the window
 * calls ActivateKing. It then opens window 14 when the fight left booty, or otherwise goes back
 * and saves.
 */
using UnityEngine;
using System.Xml.Serialization;

public class gwn_town_loss : MonoBehaviour
{
	// Variables
	[SerializeField]private gui_button2 button_back;
	[SerializeField]private gui_label lab_loss;
	[SerializeField]private gui_tumbler[] tumb_recruit;
	[SerializeField]private gui_label[] lab_recruit;
	
	[SerializeField]private global_windows script_windows;
	[SerializeField]private sc_global_game script_game;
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
		lab_loss.text = language.gwn_other.language[language.language].text[17]+" "+script_windows.global_town_loss.global_unit.name;
		
		if(button_back.down_pressed) 
		{
			button_back.down_pressed = false;
			script_game.script_unit.ActivateKing();
			
			if(script_game.script_fight.booty.active)
			{
				script_windows.ActivateWindow(true, 14, 0, true);
			}
			else 
			{
				script_windows.Back();
				script_game.VisualSave();
				// The save runs 0.1 seconds later through Invoke, after VisualSave has been
				// called.
				script_info.Invoke("Save", 0.1f);
			}
		}
		
		for(int i=0; i<tumb_recruit.Length; i++)
		{
			tumb_recruit[i].text = language.gwn_town_loss_button.language[language.language].text[i];
			lab_recruit[i].text = language.gwn_town_loss.language[language.language].text[i];
			
			// Pressed states are rewritten every frame from recruit, so only the stored choice
			// appears pressed. A press changes recruit, and the change shows on the next frame.
			if(i == script_windows.global_town_loss.global_unit.recruit) 
				tumb_recruit[i].pressed = true;
			else tumb_recruit[i].pressed = false;
			
			if(tumb_recruit[i].down_pressed) 
			{
				script_windows.global_town_loss.global_unit.recruit = i;
			}
		}
	}
}
