/*
 * Drives a squad-orders panel. The selected soldier index decides which sc_squad object and which
 * ClassSquadMenu entry the squad and command buttons change, and each change refreshes the
 * highlights through ActivateParam. Entries 0 to 2 are addressed directly, so squad_menu and
 * squad_ob need at least three. Two further button rows send orders to the siege units of
 * team_siege[0], and the close button hides the panel and restores the squad button and the input
 * object.
 */
using UnityEngine;

[System.Serializable]
public class ClassSquadMenu
{
	public bool activate;
	public int squad = 2;
	public int command = 1; 
}

public class sc_squard_menu : MonoBehaviour 
{
	[SerializeField]
	private Transform input;
	public ClassSquadMenu[] squad_menu;
    [SerializeField]
	private gui_button2 but_squad_player;
	[SerializeField]
	private gui_button_active[] but_solder;
	[SerializeField]
	private gui_button_active[] but_squad;
	[SerializeField]
	private gui_button_active[] but_command;
    [SerializeField]
	private gui_button_active[] but_cat_com;
	[SerializeField]
	private gui_button_active[] but_cat_tar;
    [SerializeField]
	private gui_button2 but_close;
    [SerializeField]
	private sc_squad[] squad_ob;
    [SerializeField]
    private sc_player script_player;
    [SerializeField]
    private sc_game script_game;
	private int solder;
	private bool all_squad = true;

	void  Start ()
	{
		ActivateParam();
	}

	void  Update ()
	{
		// but_squad is indexed with the same i, so it must be at least as long as but_solder.
		for(int i = 0; i < but_solder.Length; i++)
		{
			if(but_solder[i].down_pressed)
			{
				solder = i;
				squad_ob[solder].Solders(solder);
				ActivateParam();
			}
			if(but_squad[i].down_pressed)
			{
				squad_menu[solder].squad = i;
				ActivateSquadMenu();
 				squad_ob[solder].Squad(i);
   				// Picking a squad for soldier 2 clears all_squad; the next command given to
   				// soldier 0 then resends soldier 0's stored squad before the command and sets the
   				// flag back.
   				if(solder == 2)
   				{
   					all_squad = false;
				}
				ActivateParam();
			} 
		}

		for(int i = 0; i < but_command.Length; i++)
		{
			if(but_command[i].down_pressed)
			{
				squad_menu[solder].command = i;
				ActivateSquadMenu();
   				if(all_squad == false && solder == 0)
   				{
   					squad_ob[solder].Squad(squad_menu[solder].squad);
   					all_squad = true;
   				}
				squad_ob[solder].SquadCommand(i);
                ActivateParam();
			} 
		}

		if(but_close.down_pressed)
		{
			but_close.down_pressed = false;
			gameObject.SetActive(false);
			but_squad_player.enabled = true;
			input.gameObject.SetActive(true);
		}

		for(int i = 0; i < but_cat_com.Length; i++)
		{
			if(but_cat_com[i].down_pressed)
			{
				ActivateButtons(but_cat_com, i, true);
				CatapultCommand(0, i);
			} 
		}

		for(int i = 0; i < but_cat_tar.Length; i++)
		{
			if(but_cat_tar[i].down_pressed)
			{
				ActivateButtons(but_cat_tar, i, true);
				CatapultCommand(1, i);
			} 
		}
	}

	/// <summary>
	/// Radio-style: only _index gets _activate and every other button is unpressed, so passing
	/// false clears the whole row.
	/// </summary>
	private void ActivateButtons(gui_button_active[] _buttons, int _index, bool _activate)
	{
		for(int i = 0; i < _buttons.Length; i++)
		{
			if(i == _index)
			{
				_buttons[i].pressed = _activate;
			}
			else
			{
				_buttons[i].pressed = false;
			}
		}
	}

	private void ActivateParam()
	{
		ActivateButtons (but_solder, solder, true);
		ActivateButtons (but_squad, squad_menu[solder].squad, squad_menu[solder].activate);
		ActivateButtons (but_command, squad_menu[solder].command, squad_menu[solder].activate);
	}

	/// <summary>
	/// Example: choosing for soldier 1 while soldier 2 is already active turns soldier 0 off;
	/// choosing for soldier 0 turns both others off and deactivates squad_ob[2].
	/// </summary>
	private void ActivateSquadMenu()
	{
		squad_menu[solder].activate = true;

		if(solder == 0)
		{
			squad_menu[1].activate = false;
			squad_menu[2].activate = false;
			squad_ob[2].activate = false;
		}
		if(solder == 1 || solder == 2)
		{
			if(squad_menu[1].activate && squad_menu[2].activate)
			{
				squad_menu[0].activate = false;
			}
		}
  		if(solder == 0 || solder == 1)
   		{
			squad_ob[0].activate = true;
		}
		if(solder == 2)
		{
			squad_ob[2].activate = true;
		}
	}

    private void CatapultCommand (int _type, int _index)
    {
        // Each transform in this list must carry sc_catapult. Type 0 sets other_doing for index 0
        // or 1 and ignores other indices; type 1 stores the target type and drops both current
        // enemy references.
        for(int i = 0; i < script_game.team_siege[0]._transform.Count; i++)
        {
            Transform tr = script_game.team_siege[0]._transform[i];
            sc_catapult script = tr.GetComponent<sc_catapult>();
            if(_type == 0)
            {
                if(_index == 0)
                {
                    script.other_doing = true;
                }
                else if(_index == 1)
                {
                    script.other_doing = false;
                }
            }
            if(_type == 1)
            {
                script.target_type = _index;
                script.enemy = null;
                script.target_enemy = null;
            }
        }        
    }
}
