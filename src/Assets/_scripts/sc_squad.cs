/*
 * Moves a squad marker toward a target chosen by command and sends orders to bots of its team in
 * sc_game's team_units lists. SquadCommand sets the target: 0 itself, 1 a random enemy, 2 the
 * player, 3 itself after moving ten units ahead. Squad(2) passes commands to each bot through
 * CommandRanSquad, while other formations send bots to slots in type[formation]. solders filters
 * bots by current weapon type. With castle set, the marker is held at x 75 until the fight allows
 * attacking, then frees its bots from further commands.
 */
using UnityEngine;

public class sc_squad : MonoBehaviour 
{
	public bool castle = false;
	public bool activate = false;
	public int team_enemy = 0;
	public int squad = 0;
	public int command = 0;
	public int solders = 0;
	[SerializeField] private int team = 0;
	private sc_game script_game;
	private float speed = 0.0f;
	public float speed_max = 3.0f;
	public Transform target;
	public Vector3 target_position;
	private float distance = 0.0f;
	[SerializeField] private ClassTransform[] type;
	private float timer_max = 3.0f;
	private float timer = 0.0f;
	private float speed_timer = 0.0f;
	private bool squad_ran = true;
	private bool start_command = false;

	private void Start()
	{
		script_game = GameObject.Find("Game").GetComponent<sc_game>();
		// Team 0 gives 1 and team 1 gives 0.
		team_enemy = Mathf.Abs(team - 1);

		if (activate)
			Invoke("StartCommand", 2.0f);
	}

	private void Update()
	{
		if (activate)
		{
			if (target) 
			{
				// Follow aims ten units ahead of the player along its facing; the other commands
				// use the target position as it stands.
				if (command == 0)
					target_position = target.position;
				else if (command == 1)
					target_position = target.position;
				else if (command == 2)
					target_position = target.position + target.TransformDirection(Vector3.forward * 10.0f);
				else if (command == 3)
					target_position = target.position;
			}

			// Once an attack target is destroyed, a new one is chosen after timer_max seconds:
			// first 3, then a whole 5 to 9, as the integer Random.Range excludes its maximum.
			if (!target && command == 1)
			{
				timer += Time.deltaTime;

				if (timer >= timer_max)
				{
					SquadCommand(1);
					timer = 0.0f;
					timer_max = UnityEngine.Random.Range(5, 10);
				}
			}

			// The distance is measured on the ground plane, ignoring height.
			distance = Vector3.Distance(new Vector3(target_position.x, 0.0f, target_position.z), new Vector3(transform.position.x, 0.0f, transform.position.z));

			// Within one unit the marker stops; when following, it then turns to the player's
			// facing.
			if (distance > 1.0f)
			{
				RotateTo(Quaternion.LookRotation(target_position - transform.position).eulerAngles.y);
				// speed is zero at start and after each Squad call, so the marker waits five
				// seconds before moving.
				transform.position += transform.TransformDirection(Vector3.forward * Time.deltaTime * speed);

				if (castle)
				if (transform.position.x >= 75.0f && activate)
				{
					if (script_game.scrip_fight.can_attack)
					{
						Squad(2);
						SquadCommand(1);
						CanCommand();
						castle = false;
					}
					else
					{
						// Held at the x 75 line until can_attack turns true.
						transform.position = new Vector3(75.0f, transform.position.y, transform.position.z);
					}
				}
			}
			else if (target && command == 2)
			{
				RotateTo(target.eulerAngles.y);
			}

			if (speed == 0.0f)
			{
				speed_timer += Time.deltaTime;
				if (speed_timer > 5.0f)
				{
					speed = speed_max;
					speed_timer = 0.0f;
				}
			}
		}
	}

	private void RotateTo(float _angle)
	{
		// Slerp with t of twice the frame time: at 60 frames per second each frame turns about 3%
		// of the remaining angle.
		transform.eulerAngles = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, _angle, 0), 2.0f * Time.deltaTime).eulerAngles;
	}

	public void SquadCommand(int _command)
	{
		// An unknown command leaves the target null.
		target = null;
		if (_command == 0) //stand
		{
			target = transform;
		}
		else if (_command == 1) //attack
		{
			if (script_game.team_units[team_enemy]._transform.Count > 0)
				target = script_game.team_units[team_enemy]._transform[Random.Range(0, script_game.team_units[team_enemy]._transform.Count)];
			else
				target = transform;
		}
		else if (_command == 2) //follow
		{
			target = script_game.player;
		}
		else if (_command == 3) //hold
		{
			target = transform;
			// The target is the marker itself, so after this jump it stays put.
			transform.position = transform.TransformPoint(Vector3.forward * 10.0f);
		}

		// Only in formation 2 do bots get the command directly; otherwise they keep their
		// formation slots.
		if (squad == 2)
			CommandRanSquad(_command);
		command = _command;
	}
	
	public void Squad(int _squad)
	{
		speed = 0.0f;

		// squad_ran starts true, so the first formation other than 2 moves the marker onto a unit
		// of its team and faces it at a random enemy.
		if (squad_ran && _squad != 2)
			SquadPos();

		// Issues the first attack at once if the delayed start has not run yet.
		if (!start_command)
			StartCommand();

		squad = _squad;

		if (_squad == 2)
			squad_ran = true;
		else
			squad_ran = false;

		if (_squad == 2)
		{
			CommandRanSquad(command);
		}
		else
		{
			Transform _trans = null;
			sc_bot_new _bot = null;
			sc_man_new _man = null;
			// Incremented before use, so the first matching bot gets slot 1 and slot 0 is never
			// filled; the slot list needs more entries than matching bots.
			int _squad_man = 0;

			for (int i = 0; i < script_game.team_units[team]._transform.Count; i++)
			{
				_trans = script_game.team_units[team]._transform[i];

				if (_trans)
				{
					_man = _trans.GetComponent<sc_man_new>();

					if (_trans.GetComponent<sc_bot_new>())
						_bot = _trans.GetComponent<sc_bot_new>();

					if (_bot && _bot.can_command)
					{
						// solders 0 takes every bot, 1 only weapon type 0, 2 only weapon type 1.
						if (solders == 0 || (solders == 1 && _man.weapon_current.type == 0) || (solders == 2 && _man.weapon_current.type == 1))
						{
							_squad_man++;
							_bot.target = true;
							_bot.other_doing = true;
							_bot.target_enemy = null;

							_bot.squad_target = type[_squad]._transform[_squad_man];
							_bot.stop_distance = 0.5f;
						}
					}
				}
			}
		}
	}

	public void Solders(int _solders)
	{
		solders = _solders;
	}

	public void CommandRanSquad(int _command)
	{
		Transform _trans = null;
		sc_bot_new _bot = null;
		sc_man_new _man = null;
		// The team size sets the scatter: with 20 units each offset is a whole number from -4 to
		// 3, and with under 5 units it is 0.
		int _squad_man = script_game.team_units[team]._transform.Count;

		for (int i = 0; i < script_game.team_units[team]._transform.Count; i++)
		{
			_trans = script_game.team_units[team]._transform[i];

			if (_trans)
			{
				_man = _trans.GetComponent<sc_man_new>();

				if (_trans.GetComponent<sc_bot_new>())
					_bot = _trans.GetComponent<sc_bot_new>();

				if (_bot && _bot.can_command)
				{
					if (solders == 0 || (solders == 1 && _man.weapon_current.type == 0) || (solders == 2 && _man.weapon_current.type == 1))
					{
						if (_command == 0) //stand
						{
							// Stand clears the movement target, so the bot stays where it is.
							_bot.target = false;
							_bot.other_doing = true;
							_bot.squad_target = null;
							_bot.stop_distance = 0.5f;
						}
						else if (_command == 1) //attack
						{
							// Attack clears the squad target and enemy and turns other_doing off.
							_bot.other_doing = false;
							_bot.squad_target = null;
							_bot.target_enemy = null;
							_bot.stop_distance = 0.5f;
						}
						else if (_command == 2) //follow
						{
							_bot.other_doing = true;
							_bot.squad_target = null;
							_bot.target_position = script_game.player.position + new Vector3(Random.Range(-_squad_man/5, _squad_man/5), 0, Random.Range(-_squad_man/5, _squad_man/5));
							_bot.target = true;
							_bot.stop_distance = 0.5f;
						}
						else if (_command == 3) //hold
						{
							_bot.other_doing = true;
							_bot.squad_target = null;
							_bot.target_position = transform.position + new Vector3(Random.Range(-_squad_man / 5, _squad_man / 5), 0, Random.Range(-_squad_man / 5, _squad_man / 5));
							_bot.target = true;
							_bot.stop_distance = 0.5f;
						}
					}
				}
			}
		}
	}

	private void SquadPos()
	{
		// With more than one unit the pick starts at index 1.
		if (script_game.team_units[team]._transform.Count > 1)
			transform.position = script_game.team_units[team]._transform[Random.Range(1, script_game.team_units[team]._transform.Count)].position;
		else if (script_game.team_units[team]._transform.Count == 1)
			transform.position = script_game.team_units[team]._transform[0].position;

		if (script_game.team_units[team_enemy]._transform.Count > 0)
			transform.eulerAngles = Quaternion.LookRotation(script_game.team_units[team_enemy]._transform[Random.Range(0, script_game.team_units[team_enemy]._transform.Count)].position - transform.position).eulerAngles;
	}

	/// <summary>
	/// Marks matching bots as no longer commandable, so later Squad and CommandRanSquad calls skip
	/// them.
	/// </summary>
	private void CanCommand()
	{
		Transform _trans = null;
		sc_bot_new _bot = null;
		sc_man_new _man = null;
		int squad_man = script_game.team_units[team]._transform.Count;

		for (int i = 0; i < script_game.team_units[team]._transform.Count; i++)
		{
			_trans = script_game.team_units[team]._transform[i];

			if (_trans)
			{
				_man = _trans.GetComponent<sc_man_new>();

				if (_trans.GetComponent<sc_bot_new>())
					_bot = _trans.GetComponent<sc_bot_new>();

				if (_bot && _bot.can_command)
				{
					if (solders == 0 || (solders == 1 && _man.weapon_current.type == 0) || (solders == 2 && _man.weapon_current.type == 1))
					{
						_bot.can_command = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Polls every two seconds until the enemy team has units, then issues attack once and sets
	/// start_command.
	/// </summary>
	private void StartCommand()
	{
		if (script_game.team_units[team_enemy]._transform.Count > 0)
		{
			start_command = true;
			SquadCommand(1);
		}
		else
		{
			Invoke("StartCommand", 2.0f);
		}
	}
}
