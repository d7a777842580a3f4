/*
 * Settings before a manual battle: a field-size slider and a near-fight toggle, kept in
 * PlayerPrefs as "fight_scale" and "near_fight". Fight sets the landscape, declares war, saves,
 * stores both settings and loads script_windows.level. Back closes the window and, when back_level
 * is 0 or more, reopens that window and resets back_level to -1.
 */
using UnityEngine;

public class gwn_fight_set : MonoBehaviour 
{
	[SerializeField] gui_button2 button_fight, button_back;
	[SerializeField] gui_tumbler tumb_nearfight;
	[SerializeField] gui_slider sla_fight_scale;
	[SerializeField] gui_label label_0;
	[SerializeField] global_windows script_windows;
	[SerializeField] sc_language language;
	[SerializeField] sc_info script_info;
	[SerializeField] sc_global_game script_game;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		button_back.text = language.menu_button.language[language.language].text[2];
		button_fight.text = language.gwn_other.language[language.language].text[7];
		
		label_0.text = language.menu_options.language[language.language].text[11];//"Размер поля"
		tumb_nearfight.text = language.gwn_other.language[language.language].text[22];
		
		if(button_fight.down_pressed)
		{
			script_game.SetLandscape();
			script_game.DeclareWar(script_windows.unit_0[0], script_windows.unit_1);
			// The game is saved and the settings written before LoadLevel switches the level.
			script_info.Save();
			PlayerPrefs.SetInt("fight_scale", sla_fight_scale.value);
			if(tumb_nearfight.pressed)
			{
				PlayerPrefs.SetInt("near_fight", 1);	
			}
			else
			{
				PlayerPrefs.SetInt("near_fight", 0);
			}
			script_windows.LoadLevel(script_windows.level);
		}
		if(button_back.down_pressed)
		{
			script_windows.ActivateWindow(false, 0, 0, true);
			if(script_windows.back_level >= 0)
			{
				script_windows.ActivateWindow(true, script_windows.back_level, 0, true);
				script_windows.back_level = -1;
			}
		}
	}
	
	public void Activate()
	{
		if(PlayerPrefs.HasKey("fight_scale"))
		{
			sla_fight_scale.value = PlayerPrefs.GetInt("fight_scale");
		}
		else
		{
			// With no stored value the field size defaults to 30; near fight stays off when its
			// key is missing, since GetInt then returns 0.
			sla_fight_scale.value = 30;
		}
		if(PlayerPrefs.GetInt("near_fight") == 1)
		{
			tumb_nearfight.pressed = true;
		}
		else
		{
			tumb_nearfight.pressed = false;
		}
	}
}
