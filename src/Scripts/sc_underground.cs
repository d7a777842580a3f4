/*
 * Runs an arena with wagers. Bots from two nearby entries of one clan's unit list fight in rounds;
 * a round ends when a side is emptied, and 5 s later Fight clears it and starts another. Fight
 * with _player true puts the player on side 1 against _unit2, for a reward priced at round start
 * and paid only if the player survives. DoBet stores a wager that pays double when the chosen side
 * wins, and door.can_closed stays false while the player fights or a wager is pending.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_underground : MonoBehaviour
{
    [SerializeField]
	private gui_button2 button;
    [SerializeField]
	private Transform[] spawn_pints;
    [SerializeField]
	private Transform[] spawn_man;
    [SerializeField]
   	private Transform[] spawn_player;
    [SerializeField]
	private Transform spawn_work;
    public List<Transform> unit = new List<Transform>();
    public List<Transform> unit1 = new List<Transform>();
    public List<Transform> unit2 = new List<Transform>();
    [SerializeField]
    private sc_hitarea hit_area;
    [SerializeField]
    private sc_door door;

    [SerializeField]
    private int clan;

    public int money = 50;

    public bool can_bow;
    public bool bow;

    [SerializeField]
    private gui_button2 button_inventory;
    [SerializeField]
    private gui_button2 button_next_weapon;
   	[SerializeField]
	private sc_game script_game;
    [SerializeField]
    private sc_language language;
   	[SerializeField]
	private windows script_windows;
    [SerializeField]
    private sc_player script_player;
    [SerializeField]
    private sc_info script_info;
	private int player_money;
	private float timer_fight;
	private int bet;
	private int team_bet;
    private bool player_fight;

	void Start ()
	{
		if(PlayerPrefs.GetInt("interior_mans") == 1)
		{
			CreateMans();
		}

		script_game.CreateUnit(null, 0, 0, spawn_player[0].position, spawn_player[0].eulerAngles, true, 0);
		script_game.CreateUnit(null, 9, 0, spawn_work.position, spawn_work.eulerAngles, false, 0);
        // The player takes no damage outside fights; Fight turns damage on only for player rounds.
        script_game.player.GetComponent<sc_man_new>().damage = false;
    }

    void Update ()
    {
    	if(button.down_pressed)
		{
 			hit_area.hit = false;
            button.EnabledFalse(); 			
			script_windows.ActivateWindow(true, 13, 0, false, true);
		}

    	button.text = language.other.language[language.language].text[6];

    	if(hit_area.hit && Time.timeScale == 1)
        {
            button.enabled = true;
        }
    	else
    	{
    		button.enabled = false;
    	}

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

		if(unit1.Count == 0 || unit2.Count == 0)
		{
			timer_fight = timer_fight + Time.deltaTime;
			// The wager settles on the first frame with a side empty: it pays twice the bet if the
			// chosen side's opponent is gone, e.g. 30 on team 0 pays 60, and it is zeroed either
			// way.
			if(bet > 0)
			{
				if(team_bet == 0 && unit2.Count == 0)
				{
                    script_player.AddMoney(bet * 2, true);
					script_game.Save();
				}
				if(team_bet == 1 && unit1.Count == 0)
				{
                    script_player.AddMoney(bet * 2, true);
					script_game.Save();
				}
				bet = 0;
			}

			if(timer_fight > 5)
			{
            	// When bow rounds are allowed, each new round is a bow round with even odds.
            	if(can_bow)
            	{
					int rand_b = Random.Range(0,2);
               		if(rand_b == 0)
               		{
						bow = true;
					}
					else
					{
						bow = false;
					}
				}

				// Picks two different entries close together, which needs at least two units.
				// Example with count 10 and rand 9: rand1 falls in 7 to 11, clamps to 9, equals
				// rand and steps down to 8.
				int count = script_info.clan[clan].units.Length;
				int rand = Random.Range(0, count);
				int rand1 = Random.Range(rand - 2, rand + 3);
				if(rand1 >= count)
				{
					rand1 = count - 1;
				}
				else if(rand1 < 0)
				{
					rand1 = 0;
				}
				if(rand == rand1)
				{
					if(rand1 + 1< count)
					{
						rand1++;
					}
					else
					{
						rand1--;
					}
				}

				Fight(false, 1, 1, script_info.clan[clan].units[rand], script_info.clan[clan].units[rand1]);
			}
		}

		if(player_fight || bet > 0)
    	{
    		door.can_closed = false;
    	}
    	else
    	{
    		door.can_closed = true;
    	}
	}

	public void Fight(bool _player, int _count1, int _count2, ClassGlobalUnit _unit1, ClassGlobalUnit _unit2)
	{
		// Resetting here restarts the 5 s wait before the next automatic round.
		timer_fight = 0;
		sc_man_new script_man = script_game.player.GetComponent<sc_man_new>();

 		for(int i = 0; i < unit.Count; i++)
		{
            if(unit[i] == script_game.player)
            {
            	player_fight = false;

            	bool reward = true;
                // A dead player is saved before being recreated and gets no reward; script_man is
                // then refreshed to the new player's component.
                if(script_man.death)
                {
					script_game.Save();
					reward = false;
                    script_game.CreatePlayer(null);
                    script_man = script_game.player.GetComponent<sc_man_new>();
                }
                
                if(script_game.player != null)
                {
                    script_game.player.GetComponent<sc_man_new>().damage = false;
                    if(reward)
					{
						script_player.AddMoney(player_money, true);
					}

                    script_game.player.position = spawn_player[2].position;
                    script_game.player.eulerAngles = spawn_player[2].eulerAngles;
                    script_game._camera.eulerAngles = spawn_player[2].eulerAngles;
					script_man.team = 0;

					button_inventory.enabled = true;
					button_next_weapon.enabled = true;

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
			player_fight = true;
			button_inventory.enabled = false;
			button_next_weapon.enabled = false;
            script_game.player.GetComponent<sc_man_new>().damage = true;

			// The reward is set at round start from the opponent: level times money plus its armor
			// value, e.g. level 3 with money 50 gives 150 plus armor.
			player_money = _unit2.level * money + script_game.CalculateArmor(_unit2, true);

            script_game.player.position = spawn_player[1].position;
            script_game.player.eulerAngles = spawn_player[1].eulerAngles;
            script_game._camera.eulerAngles = spawn_player[1].eulerAngles;
	        
	        script_man.team = 1;

	       	// Bow rounds select weapon slot 2 when it exists, otherwise slot 1 if there is one;
	       	// with a single weapon the selection is unchanged.
	       	if(bow && script_man.weapon.Count > 2)
	       	{
            	script_man.WeaponSelect(2);
            }
            else if(script_man.weapon.Count > 1)
            {
            	script_man.WeaponSelect(1);
            }

			unit.Add(script_game.player);
			unit1.Add(script_game.player);
		}

		for(int i = 0; i < _count1; i++)
		{
			// Side 2 starts at spawn_pints[3], so more than three side-1 bots would share points
			// with side 2.
			Transform tr = script_game.CreateUnit(_unit1, 0, 0, spawn_pints[i].position, spawn_pints[i].eulerAngles, false, 1);
			if(bow)
			{
				tr.GetComponent<sc_bot_new>().weapon_current = 2;
			}

			unit.Add(tr);
			unit1.Add(tr);

			// Bots on the side that was bet on are flagged with bet.
			if(bet > 0 && team_bet == 0)
			{
				tr.GetComponent<sc_man_new>().bet = true;
			}
		}

		for(int i = 0; i < _count2; i++)
		{
			Transform tr = script_game.CreateUnit(_unit2, 0, 0, spawn_pints[3+i].position, spawn_pints[3+i].eulerAngles, false, 2);
			if(bow)
			{
				tr.GetComponent<sc_bot_new>().weapon_current = 2;
			}
			unit.Add(tr);
			unit2.Add(tr);

			if(bet > 0 && team_bet == 1)
			{
				tr.GetComponent<sc_man_new>().bet = true;
			}
		}
	}

	public void DoBet(int _team, int _bet)
	{
		// Payout happens in Update; bet stays above 0 until then, which also keeps door.can_closed
		// false.
		bet = _bet;
		team_bet = _team;
	}

	private void CreateMans()
    {
    	for(int i = 0; i < spawn_man.Length; i++)
    	{
			script_game.CreateUnit(null, 4, 1, spawn_man[i].position, spawn_man[i].eulerAngles, false, 0);
    	}
    }
}
