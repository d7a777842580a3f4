/*
 * Runs a training ground. Start spawns the player with preset armor, a 3-against-3 bot fight and
 * target bots. Update keeps the interaction button current, drops fallen units from the two side
 * lists and restarts the bot fight 5 s after a side is emptied. When tr_fight is set, Fight puts
 * the player on side 1 with only the chosen weapon, and the next Fight restores the saved weapons,
 * moves the player back, heals part of the loss and saves. unit tracks everything Fight must clean
 * up; unit1 and unit2 are the two sides.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_training : MonoBehaviour {

    [SerializeField]
    private gui_button2 button;
	[SerializeField]
    private Transform[] spawn_pints;
	[SerializeField]
    private Transform[] spawn_man;
    [SerializeField]
   	private Transform[] spawn_player;
    [SerializeField]
    private Transform[] spawn_target_pints;
    [SerializeField]
    private Transform[] targets;
    [SerializeField]
    private sc_hitarea hit_area;
    [SerializeField]
    private int[] target_distance;
 	[SerializeField]
    private int[] weapons1;
 	[SerializeField]
    private gui_button2 inventory;
    public List<Transform> unit = new List<Transform>();
    public List<Transform> unit1 = new List<Transform>();
    public List<Transform> unit2 = new List<Transform>();
	private sc_man_new script_man;
    private float timer_fight;
	private int player_health;
	private int player_weapon1;
	private int player_weapon2;
	
	[SerializeField]
    private sc_info script_info;
   	[SerializeField]
	private sc_game script_game;
   	[SerializeField]
	private windows script_windows;
    [SerializeField]
    private sc_language language;

	private ClassGlobalUnit player;

	void  Start()
	{
		player = Functions.CopyCGU(script_info.clan[0].units[0]);
		player.armor[0].value[0] = 0;
		player.armor[1].value[0] = 232;
		player.armor[2].value[0] = 588;
		player.armor[3].value[0] = 512;
		player.armor[4].value[0] = 46;
		player.armor[5].value[0] = 70;
		// The first Fight finds unit empty, so it only spawns bots; script_man is fetched
		// afterwards because the player unit must exist first.
		script_game.CreateUnit(player, 3, 0, spawn_player[0].position, spawn_player[0].eulerAngles, true, -1);
		Fight(false, 3, 3);
		Fight1(false, 6);
		script_man = script_game.player.GetComponent<sc_man_new>();
	}

	void  LateStart ()
	{
		script_man.WeaponDelete(0);
		script_man.WeaponDelete(0);
	}

    void  Update ()
    {
    	button.text = language.fight.language[language.language].text[0];

		if(hit_area.hit && Time.timeScale == 1)
        {
            button.enabled = true;
        }
    	else
    	{
    		button.enabled = false;
    	}

		// Only the head of each list is checked, so fallen units leave at most one per frame per
		// side.
		if(unit1.Count > 0)
		{		
			if(!unit1[0].GetComponent<sc_man_new>().enabled)
			{
				unit1.RemoveAt(0);
			}
		}

		if(unit2.Count > 0)
		{		
			if(!unit2[0].GetComponent<sc_man_new>().enabled)
			{
				unit2.RemoveAt(0);
			}
		}

		// timer_fight grows only while a side is empty and is reset inside Fight, so a new round
		// starts 5 s after the last unit of a side falls.
		if(unit1.Count == 0 || unit2.Count == 0)
		{
			timer_fight = timer_fight + Time.deltaTime;
			if(timer_fight > 5)
			{
				Fight(false, 3, 3);
			}
		}

		if(button.down_pressed == true)
		{
			script_windows.ActivateWindow(true, 1, 0, false, true); 
		}

		// Cleared after use so one request starts one fight.
		if(script_windows.tr_fight == true)
		{
			Fight(true, 2, 3);
			script_windows.tr_fight = false;
		}
    }

	private void Fight(bool _player, int _count1, int _count2)
	{
		timer_fight = 0;

 		// Tears down the previous round: the player is kept and restored, and every other tracked
 		// unit is deleted.
 		for(int i = 0; i < unit.Count; i++)
		{
            if(unit[i] == script_game.player)
            {
                if(script_game.player.GetComponent<sc_man_new>().death)
                {
                    script_game.CreatePlayer(player);
                }

                if(script_man != null)
                {
                	inventory.enabled = true;

                    // Entering a fight strips all weapons and adds one, so a single
                    // WeaponDelete(0) removes it before the kit of weapon 69 and the two saved
                    // weapons is rebuilt.
                    script_man.WeaponDelete(0);
                    script_man.AddWeapon(69, 0);
                    script_man.AddWeapon(player_weapon1, 0);
                    script_man.AddWeapon(player_weapon2, 1);
                    script_man.CreateCurrentShield();
                    script_man.WeaponSelect(0);

                    script_game.player.position = spawn_player[1].position;
                    script_game.player.eulerAngles = spawn_player[1].eulerAngles;
                    script_game._camera.eulerAngles = spawn_player[1].eulerAngles;

			        script_man.team = 0;

                    // Heals a fifth of health_max, capped at the health recorded when the fight
                    // began; e.g. max 100, health 30 and recorded 80 gives 50. The result becomes
                    // the new recorded health.
                    if(script_man.health < player_health)
					{
						script_man.health = script_man.health + script_man.health_max /5;
						if(script_man.health > player_health)
						{
							script_man.health = player_health;
						}
					}

					player_health = script_man.health;

 	                script_game.Save();
				}
            }
            else
            {
                script_game.DeleteUnit(unit[i]);
            }
 		}

		unit.Clear();
		unit1.Clear();
		unit2.Clear();

		if(_player == true)
		{
			script_man = script_game.player.GetComponent<sc_man_new>();
			inventory.enabled = false;
			// The last two weapons are saved for restoring later, so the player needs at least
			// two.
			player_weapon1 = script_man.weapon[script_man.weapon.Count - 2].index;
			player_weapon2 = script_man.weapon[script_man.weapon.Count - 1].index;
            while(script_man.weapon.Count > 0) script_man.WeaponDelete(0);

            // The player takes spawn_pints[2]; with _count1 of 2, the side-1 bots use points 0 and
            // 1.
            script_game.player.position = spawn_pints[2].position;
            script_game.player.eulerAngles = spawn_pints[2].eulerAngles;
            script_game._camera.eulerAngles = spawn_pints[2].eulerAngles;

	        script_man.team = 1;

			player_health = script_man.health;
			script_man.AddWeapon(weapons1[script_windows.tr_weapon], 0);
            script_man.WeaponSelect(0);

			unit.Add(script_game.player);
			unit1.Add(script_game.player);
		}

		for(int i = 0; i < _count1; i++)
		{
            ClassGlobalUnit unit_new = Functions.CopyCGU(script_info.clan[3].units[script_windows.tr_level]);
            unit_new.armor[1].value[0] = 232;
			Transform tr = script_game.CreateUnit(unit_new, 3, script_windows.tr_level, spawn_pints[i].position, spawn_pints[i].eulerAngles, false, 1);
			unit.Add(tr);
			unit1.Add(tr);
		}

		for(int i = 0; i < _count2; i++)
		{
            ClassGlobalUnit unit_new = Functions.CopyCGU(script_info.clan[3].units[script_windows.tr_level]);
			unit_new.armor[1].value[0] = 211;
			// Side 2 starts at the middle of spawn_pints; with 6 points and 3 bots it uses points
			// 3, 4 and 5.
			Transform tr = script_game.CreateUnit(unit_new, 3, script_windows.tr_level, spawn_pints[spawn_pints.Length/2 + i].position, spawn_pints[spawn_pints.Length/2 + i].eulerAngles, false, 2);
			unit.Add(tr);
			unit2.Add(tr);
		}
	}

	private void Fight1(bool _player, int _count)
	{
		timer_fight = 0;
 
 		for(int i = 0; i < unit.Count; i++)
		{
            // Unlike Fight, this loop handles only the player; other units in unit are left in
            // place.
            if(unit[i] == script_game.player)
            {
                if(script_game.player.GetComponent<sc_man_new>().death)
                {
                    script_game.CreatePlayer(null);
                }
                
                if(script_game.player != null)
                {
                    script_game.player.position = spawn_player[2].position;
                    script_game.player.eulerAngles = spawn_player[2].eulerAngles;
                    script_game._camera.eulerAngles = spawn_player[2].eulerAngles;
                    script_game.player.GetComponent<sc_man_new>().team = 0;

 	                script_game.Save();
				}
            }
 		}

 		if(_player == true)
		{
			script_game.player.position = spawn_target_pints[0].position;
			script_game.player.eulerAngles = spawn_target_pints[0].eulerAngles;
			script_game._camera.eulerAngles = spawn_target_pints[0].eulerAngles;
		}

		for(int i = 0; i < _count; i++)
		{
			// Indices 0 and 3 get no target bot; with _count 6, bots spawn at 1, 2, 4 and 5, and
			// targets must cover those indices.
			if(i == 0 || i == 3)
			{
				continue;
			}

			// The spawn transform itself is moved along z, so each call adds another random
			// distance on top of the previous one.
			spawn_target_pints[i].position = spawn_target_pints[i].position + new Vector3(0, 0, target_distance[Random.Range(0, target_distance.Length)]);
			Transform tr = script_game.CreateUnit(null, 3, 0, spawn_target_pints[i].position, spawn_target_pints[i].eulerAngles, false, -1);
			tr.GetComponent<sc_bot_new>().enemy_target = targets[i];
			tr.GetComponent<sc_bot_new>().weapon_current = 2;
		}
	}
}
