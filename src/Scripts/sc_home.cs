/*
 * Spawns the player at a saved entry point, one fixed unit and several units of random type. It
 * then drives two interaction buttons, each paired by index with a hit area: a button is enabled
 * only while its area holds the player at normal time scale, and pressing it opens that button's
 * window.
 */
using UnityEngine;

public class sc_home : MonoBehaviour
{
 	[SerializeField]
    private gui_button[] buttons;
    [SerializeField]
	private Transform[] spawn_man;
	[SerializeField]
   	private Transform[] spawn_player;
	[SerializeField]
	private Transform spawn_work;
	
   	[SerializeField]
	private sc_game script_game;
    [SerializeField]
    private sc_language language;
    [SerializeField]
    private windows script_windows;
    [SerializeField]
    private sc_hitarea[] hit_area;
 	[SerializeField]
    private gui_button2[] button;

	void Start()
	{
		// PlayerPrefs.GetInt returns 0 when player_point is unset; it is reset to 1 after
		// spawning, so the next load uses spawn_player[1] unless the key is written again first.
		script_game.CreateUnit(null, 0, 0, spawn_player[PlayerPrefs.GetInt("player_point")].position, spawn_player[PlayerPrefs.GetInt("player_point")].eulerAngles, true, 1);
		script_game.CreateUnit(null, 9, 3, spawn_work.position, spawn_work.eulerAngles, false, -1);
		CreateMans();
		PlayerPrefs.SetInt("player_point", 1);
	}

    void Update()
    {
    	button[0].text = language.other.language[language.language].text[10];
    	button[1].text = language.other.language[language.language].text[6];

    	if(button[0].down_pressed)
		{
	 		hit_area[0].hit = false;
            button[0].EnabledFalse(); 			
			script_windows.ActivateWindow(true, 9, 0, false, true);
		}

    	if(button[1].down_pressed)
		{
	 		hit_area[1].hit = false;
            button[1].EnabledFalse(); 			
			script_windows.ActivateWindow(true, 16, 0, false, true);
		}

		// Assumes button has at least as many entries as hit_area.
		for(int i = 0; i < hit_area.Length; i++)
		{
			if(hit_area[i].hit && Time.timeScale == 1)
	        {
	            button[i].enabled = true;
	        }
	    	else
	    	{
	    		button[i].enabled = false;
	    	}
		}
    }

    private void CreateMans()
    {
    	for(int i = 0; i < spawn_man.Length; i++)
    	{
			// Random.Range with int arguments excludes the upper bound, so the third argument is
			// 5, 6, 7 or 8.
			script_game.CreateUnit(null, 4, Random.Range(5,9), spawn_man[i].position, spawn_man[i].eulerAngles, false, 0);
    	}
    }
}
