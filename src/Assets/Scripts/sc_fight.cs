/*
 * Runs a field or castle battle. After a one-second delay it builds per-team soldier rosters from
 * the fight info object, or from a generated test roster, and trims them to the fight_scale
 * budget. It then queues siege weapons, and Update spawns one queued entry every fight_timer_max
 * frames in a grid formation at each side's spawn point. When load_recources is set, Update first
 * walks the queue loading missing armor prefabs, and spawning waits until that finishes.
 * UpdateSolders ends the battle once a team has no units, prunes empty stacks from the shared map
 * unit lists that DeathUnit edits, and opens a window.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class sc_fight : MonoBehaviour
{
	private sc_game script_game;
	private sc_info script_info;
	private sc_exit_arrow script_arrow;
	private sc_fight_info script_fi;
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_gate script_gate;

	/// <summary>
	/// When false, Update skips the end-of-battle check.
	/// </summary>
	public bool update_solders = true;
	/// <summary>
	/// Only LoadTestUnits reads this; LoadFightUnits always turns both spawn points to face each
	/// other.
	/// </summary>
	public bool rotate_points = true;

	public int archer_num = 0;
	public int sworder_num = 0;
	public int attack_num = 0;

	/// <summary>
	/// Total soldiers on the field for both teams together; read from the fight_scale preference in
	/// Awake, or 20 when it is unset.
	/// </summary>
	public int fight_scale = 50;
	public int unit_all_scale = 50;
	/// <summary>
	/// Per-team share of fight_scale, computed in LoadFightUnits or LoadTestUnits.
	/// </summary>
	public int unit_0_scale = 25;
	public int unit_1_scale = 25;

	/// <summary>
	/// Frame counter for CreateFight; a queued unit spawns each time it reaches fight_timer_max, so
	/// with 2 a unit appears every second frame.
	/// </summary>
	public int fight_timer = 0;
	public int fight_timer_max = 2;

	/// <summary>
	/// Spacing between formation slots; step_castle replaces it for the tactic_team side in castle
	/// battles.
	/// </summary>
	public float step = 2;
	public float step_castle = 1;
	/// <summary>
	/// Multiplier in the width formula in CreateFightUnits; larger values give wider, shallower
	/// formations.
	/// </summary>
	public float squad_width = 1;

	public bool castle = false;
	public bool near_battle = false;
	public bool can_attack = false;

	/// <summary>
	/// Side that gets step_castle spacing and no siege weapons in castle battles; copied from the
	/// fight info in Awake.
	/// </summary>
	public int tactic_team = 0;

	public bool winner = false;
	public bool restart = false;
	/// <summary>
	/// Set on the first death report for the player unit, so later reports for it are ignored.
	/// </summary>
	private bool player_loss = false;

	private bool near_fight = false;

	/// <summary>
	/// Spawn queue consumed from the front by CreateFight: team 0 soldiers, then team 1 soldiers,
	/// then siege weapons.
	/// </summary>
	public List<ClassFU> FU = new List<ClassFU>();
	/// <summary>
	/// Every soldier of each side before scaling; a stack of count N contributes N entries.
	/// </summary>
	public List<ClassFU> FU_all_0 = new List<ClassFU>();
	public List<ClassFU> FU_all_1 = new List<ClassFU>();

	public List<ClassGlobalUnit> unit_0 = new List<ClassGlobalUnit>();
	public List<ClassGlobalUnit> unit_1 = new List<ClassGlobalUnit>();

	[SerializeField]
	private Transform input_ob;

	[SerializeField]
	private AudioSource audio_horn;

	[SerializeField]
	private gui_label lab_lr;

	/// <summary>
	/// Collects the global unit records of fallen soldiers per team; SaveUnits compares the team 1
	/// list size with unit_start_count_1.
	/// </summary>
	public ClassAutoFightUnit unit_loss;

	public int unit_count_0 = 0;
	public int unit_count_1 = 0;
	/// <summary>
	/// Totals recorded by the first CalculateUnits call that sees a nonzero count.
	/// </summary>
	public int unit_start_count_0 = 0;
	public int unit_start_count_1 = 0;

	/// <summary>
	/// While true, Update runs LoadRecources instead of CreateFight.
	/// </summary>
	public bool load_recources = false;
	private int lr_timer = 0;
	private int lr_timer_max = 1;
	public int lr_index = 0;

	/// <summary>
	/// Cleared in Awake when the horses preference is 0; decides whether LoadRecources loads armor
	/// slot 6.
	/// </summary>
	public bool horses = false;

	[SerializeField]
	private Transform[] spawn_unit;
	[SerializeField]
	private Transform[] spawn_near_fight;

	[SerializeField]
	private ClassInt[] spawn_combination;

	/// <summary>
	/// Per-team formation state indexed by team: grid cursor, spawned count and limit.
	/// </summary>
	public ClassFS[] fight_sit;

	/// <summary>
	/// Filled by LoadCastleOpt from the children of defence_points.
	/// </summary>
	public List<Vector3> points_archer = new List<Vector3>();
	public List<Vector3> points_sworder = new List<Vector3>();
	public List<Vector3> points_attack = new List<Vector3>();

	void Awake()
	{
		script_game = GameObject.Find("Game").GetComponent<sc_game>();
		script_info = GameObject.Find("Info").GetComponent<sc_info>();
		script_arrow = GameObject.Find("target_arrow").GetComponent<sc_exit_arrow>();

		if (GameObject.Find("FightInfo"))
		{
			script_fi = GameObject.Find("FightInfo").GetComponent<sc_fight_info>();
		}

		if (PlayerPrefs.HasKey("fight_scale"))
		{
			fight_scale = PlayerPrefs.GetInt("fight_scale");
		}
		else
		{
			fight_scale = 20;
		}

		if (PlayerPrefs.GetInt("near_fight") == 1)
		{
			near_fight = true;
		}

		// The preference can only switch horses off, never on.
		if (horses && PlayerPrefs.GetInt("horses") == 0)
		{
			horses = false;
		}

		if (lab_lr)
		{
			lab_lr.enabled = load_recources;
		}

		if (script_fi)
		{
			tactic_team = script_fi.team;
			if (script_gate)
			{
				// Gate health scales with the fight info gate value, 1500 per point.
				script_gate.health = script_fi.gate * 1500;
			}

		}
		// Needs the defence_points hierarchy under this object.
		if (castle) LoadCastleOpt();
	}

	void Start()
	{

		// Units are queued after a one-second delay, so until then CreateFight and LoadRecources
		// find an empty queue.
		Invoke("AddUnits", 1);

		if (script_fi)
		{
			// The window reads the same map unit lists that DeathUnit and CalculateLoss edit.
			script_windows.global_unit_0 = script_fi.FU_0;
			script_windows.global_unit_1 = script_fi.FU_1;
		}
	}

	void Update()
	{

		// Debug keys: Y and U kill units of team 0 or team 1, and P spawns one unit per team at
		// the first two spawn points.
		if (Input.GetKeyUp(KeyCode.Y))
		{
			Damage0();
		}
		if (Input.GetKeyUp(KeyCode.U))
		{
			Damage1();
		}
		if (Input.GetKeyUp(KeyCode.P))
		{
			script_game.CreateUnit(null, 1, 3, spawn_unit[0].position, spawn_unit[0].eulerAngles, true, 0);
			script_game.CreateUnit(null, 1, 0, spawn_unit[1].position, spawn_unit[1].eulerAngles, false, 1);
		}

		// Points the exit arrow at a random team 1 unit whenever it has no target.
		if (script_arrow && !script_arrow.target && script_game.team_units[1]._transform.Count > 0)
		{
			script_arrow.target = script_game.team_units[1]._transform[Random.Range(0, script_game.team_units[1]._transform.Count)];
		}

		// Spawning waits until every queued unit has its prefabs loaded.
		if (load_recources)
		{
			LoadRecources();
		}
		else
		{
			CreateFight();
		}

		// Without fight info the battle never ends by itself.
		if (script_fi && update_solders)
		{
			UpdateSolders();
		}
	}

	public void AddUnits()
	{
		if (audio_horn)
		{
			audio_horn.Play();
		}

		// Without fight info a generated roster of 75 versus 75 is used; test units get no siege
		// weapons and skip CalculateUnits.
		if (script_fi)
		{
			LoadFightUnits();
		}
		else
		{
			LoadTestUnits(75, 75, false, true, false, true, false, false, false);
		}
	}

	private void CreateFight()
	{
		if (FU.Count > 0)
		{
			fight_timer++;
			if (fight_timer >= fight_timer_max)
			{
				ClassFU fu = FU[0];
				// Both teams share the FU queue, but each has its own grid cursor in fight_sit, so
				// the team 1 formation starts at its own origin.
				ClassFS fs = fight_sit[fu.team];

				float team_step = step;

				if (castle && fu.team == tactic_team)
				{
					team_step = step_castle;
				}

				// Half the formation size, used to centre the grid on the spawn point.
				Vector2 half_size = new Vector2((fs.squad_width * team_step) / 2, (fs.squad_height * team_step) / 2);

				// Converts the grid cell to world space relative to the spawn point: column along
				// local x, row along negative local z, shifted by half size. Example: with step 2,
				// a 4 by 3 grid and cell (1,2), the local offset is (2-4, 0, -4+3) = (-2, 0, -1).
				Vector3 pos = fu.point.TransformPoint(new Vector3(fs.pos.x * team_step, 0, -fs.pos.y * team_step) + new Vector3(-half_size.x, 0, half_size.y)); ;

				if (!fu.catapult)
				{
					// Soldiers get up to half a step of random jitter on each axis; siege weapons
					// stay on the grid.
					pos += new Vector3(Random.Range(-team_step / 2f, team_step / 2f), 0, Random.Range(-team_step / 2f, team_step / 2f));
				}

				RaycastHit hit;

				// Casts down from 200 above across 500 units so the spawn lands on the ground; on
				// a miss the computed height is kept.
				if (Physics.Raycast(pos + new Vector3(0, 200, 0), Vector3.down, out hit, 500))
				{
					pos = hit.point;
				}

				if (fu.catapult)
				{
					// Siege weapons use the first prefab of the objects entry chosen by
					// catapult_index.
					Transform catapult = Instantiate(script_info.objects[fu.catapult_index].objects[0], pos, fu.point.rotation) as Transform;
					catapult.GetComponent<sc_siege>().team = fu.team;
				}

				else

				if (!fu.catapult)
				{
					Transform unit = script_game.CreateUnit(fu.unit, 0, 0, pos, fu.point.eulerAngles, fu.player, fu.team);

					sc_man_new man = unit.GetComponent<sc_man_new>();
					sc_bot_new bot = null;

					if (unit.GetComponent<sc_bot_new>())
					{
						bot = unit.GetComponent<sc_bot_new>();
						bot.script_fight = this;
					}

					man.script_fight = this;
					man.fight_unit = fu;

					// In castle battles every bot, of either team, gets defence mode and the
					// tactic_team.
					if (castle && bot)
					{
						bot.castle = true;
						bot.tactic_team = tactic_team;
						bot.tactic_defence = true;
					}
				}

				fs.count++;

				// Advances the cursor; x runs from 0 through squad_width before wrapping to the
				// next row, so a row holds squad_width + 1 slots.
				fs.pos.x++;

				if (fs.pos.x > fs.squad_width)
				{
					fs.pos.x = 0;
					fs.pos.y++;
				}

				// The front entry is removed only after spawning, and the timer restarts, so the
				// next unit waits another fight_timer_max frames.
				FU.RemoveAt(0);

				fight_timer = 0;

				// Siege weapons also count toward the team's limit.
				if (fs.count >= fs.count_max)
				{
					fs.create = true;
				}
			}
		}
	}

	private void LoadFightUnits()
	{
		input_ob.gameObject.SetActive(true);

		// Picks a random spawn pair and side. In a castle battle the player side is the opposite
		// of tactic_team (0 gives 1, 1 gives 0); a near fight uses pair 0 with the player on side
		// 0.
		int index = Random.Range(0,spawn_combination.Length);
		int player_side = Random.Range(0, 2);

		if (castle)
		{
			player_side = Mathf.Abs(tactic_team - 1);
		}
		else
		if (near_fight)
		{
			index = 0;
			player_side = 0;
		}
		int enemy_side = Mathf.Abs(player_side - 1);

		// spawn_combination entries map a side to an index into spawn_unit.
		int player_spawn = spawn_combination[index].value[player_side];
		int enemy_spawn = spawn_combination[index].value[enemy_side];

		Transform player_point = spawn_unit[player_spawn];
		Transform enemy_point = spawn_unit[enemy_spawn];

		// Near fights replace both points with spawn_near_fight, indexed by side.
		if (near_fight && !castle)
		{
			player_point = spawn_near_fight[player_side];
			enemy_point = spawn_near_fight[enemy_side];
		}

		// Turns each spawn point to face the other so the formations line up.
		player_point.eulerAngles = Quaternion.LookRotation(enemy_point.position - player_point.position).eulerAngles;
		enemy_point.eulerAngles = Quaternion.LookRotation(player_point.position - enemy_point.position).eulerAngles;


		for (int i = 0; i < script_fi.FU_0.Count; i++)
		{
			for (int ii = 0; ii < script_fi.FU_0[i].unit.Count; ii++)
			{
				ClassGlobalTypeUnit global_unit = script_fi.FU_0[i].unit[ii];
				ClassFU fu = new ClassFU();

				// Only the first stack of the first map unit holds the player.
				if (i == 0 && ii == 0 )
				{
					fu.player = true;
				}

				fu.global_unit = global_unit;
				fu.point = player_point;
				fu.team = 0;
				fu.unit = script_info.clan[global_unit.clan].units[global_unit.type];
				// Adds one entry per soldier of the stack, all made from the same fu.
				for (int iii = 0; iii < script_fi.FU_0[i].unit[ii].count; iii++)
				{
					FU_all_0.Add(fu);
				}
			}
		}

		for (int i = 0; i < script_fi.FU_1.Count; i++)
		{
			for (int ii = 0; ii < script_fi.FU_1[i].unit.Count; ii++)
			{
				ClassGlobalTypeUnit global_unit = script_fi.FU_1[i].unit[ii];
				ClassFU fu = new ClassFU();
				fu.global_unit = global_unit;
				fu.point = enemy_point;
				fu.team = 1;
				fu.unit = script_info.clan[global_unit.clan].units[global_unit.type];
				for (int iii = 0; iii < script_fi.FU_1[i].unit[ii].count; iii++)
				{
					FU_all_1.Add(fu);
				}
			}
		}

		// Splits fight_scale by each side's share of all soldiers, then enforces a floor of one
		// fifth per side and caps each side by what it actually has. Example: fight_scale 20 with
		// 2 versus 98 soldiers gives f 0.2. Team 0 gets 0, which the floor raises to 4 and the
		// roster size caps at 2, so team 1 gets 18.
		unit_all_scale = FU_all_0.Count + FU_all_1.Count;

		float f = (float)fight_scale / (float)unit_all_scale;

		unit_0_scale = (int)(FU_all_0.Count * f);
		unit_1_scale = fight_scale - unit_0_scale;

		if (unit_0_scale < fight_scale / 5)
		{
			unit_0_scale = fight_scale / 5;
			unit_1_scale = fight_scale - unit_0_scale;
		}

		if (unit_1_scale < fight_scale / 5)
		{
			unit_1_scale = fight_scale / 5;
			unit_0_scale = fight_scale - unit_1_scale;
		}

		if (FU_all_0.Count < unit_0_scale)
		{
			unit_0_scale = FU_all_0.Count;
			unit_1_scale = fight_scale - unit_0_scale;
		}

		if (FU_all_1.Count < unit_1_scale)
		{
			unit_1_scale = FU_all_1.Count;
			unit_0_scale = fight_scale - unit_1_scale;
		}

		// Soldiers are queued before siege weapons, and CalculateUnits then records the starting
		// totals.
		CreateFightUnits();

		AddCatapults(player_point, enemy_point);

		CalculateUnits();
	}

	/// <summary>
	/// Generates a roster without fight info: _count_0 and _count_1 entries per side, with the
	/// flags choosing the unit template for each entry. The first team 0 entry becomes the player
	/// and lord. Scaling matches LoadFightUnits but without the cap by roster size.
	/// </summary>
	private void LoadTestUnits(int _count_0, int _count_1, bool _archer_p, bool _swordsman_p, bool _archer_e, bool _swordsman_e, bool _player_archer, bool _horse_e, bool _horse_p)
	{
		input_ob.gameObject.SetActive(true);

		int index = Random.Range(0, spawn_combination.Length);

		int player_side = Random.Range(0, 2);

		if (castle)
		{
			player_side = Mathf.Abs(tactic_team - 1);
		}
        else
        if (near_fight)
        {
            index = 0;
            player_side = 0;
        }

		int enemy_side = Mathf.Abs(player_side - 1);

		int player_spawn = spawn_combination[index].value[player_side];
		int enemy_spawn = spawn_combination[index].value[enemy_side];

		Transform player_point = spawn_unit[player_spawn];
		Transform enemy_point = spawn_unit[enemy_spawn];

		if (near_fight && !castle)
		{
			// The entries below set their own points, so these two only drive the rotation.
			player_point = spawn_near_fight[player_spawn];
			enemy_point = spawn_near_fight[enemy_spawn];
		}

        if (rotate_points)
        {
            player_point.eulerAngles = Quaternion.LookRotation(enemy_point.position - player_point.position).eulerAngles;
            enemy_point.eulerAngles = Quaternion.LookRotation(player_point.position - enemy_point.position).eulerAngles;
        }

		for (int i = 0; i < _count_0; i++)
		{
			ClassFU fu = new ClassFU();
			fu.global_unit = new ClassGlobalTypeUnit();
			fu.unit = new ClassGlobalUnit();

			if (i == 0)
			{
				fu.player = true;
				fu.global_unit.lord = true;
			}

			fu.global_unit.clan = 1;
			fu.global_unit.type = 3;
			fu.global_unit.count = 10;

			// A team 0 entry takes the first template when archers are requested and it lies in
			// the first half (the player only when _player_archer is set), or when swordsmen are
			// off for any entry but the player.
			if ((_archer_p && i < _count_0 / 2 && (i != 0 || (i == 0 &&_player_archer) )) || !_swordsman_p && i != 0)
			{
				if (_horse_p)
				{
					fu.unit = script_info.clan[18].units[4];
				}
				else
				{
					fu.unit = script_info.clan[18].units[4];
				}
			}
			else
			{
				if (i == 0)
				{
					fu.unit = script_info.clan[10].units[9];
				}
				else
					if (_horse_p)
					{
						fu.unit = script_info.clan[18].units[3];
					}
					else
					{
						fu.unit = script_info.clan[10].units[9];
					}
			}

			if (near_fight && !castle)
			{
				fu.point = spawn_near_fight[0];
			}
			else
			{
				fu.point = spawn_unit[player_spawn];
			}

			fu.team = 0;
			FU_all_0.Add(fu);
		}

		for (int i = 0; i < _count_1; i++)
		{

			ClassFU fu = new ClassFU();
			fu.global_unit = new ClassGlobalTypeUnit();
			fu.unit = new ClassGlobalUnit();
			fu.global_unit.clan = 1;

			fu.global_unit.type = 3;
			fu.global_unit.count = 10;
			// && binds tighter than ||, so this reads (archers and first half) or no swordsmen.
			if (_archer_e && i < _count_1 / 2 || !_swordsman_e)
			{
				if (_horse_e)
				{
					fu.unit = script_info.clan[16].units[8];
				}
				else
				{
					fu.unit = script_info.clan[14].units[5];
				}
			}
			else
			{
				if (_horse_e)
				{
					fu.unit = script_info.clan[16].units[5];
				}
				else
				{
					fu.unit = script_info.clan[14].units[5];
				}
			}

			if (near_fight && !castle)
			{
				fu.point = spawn_near_fight[1];
			}
			else
			{
				fu.point = spawn_unit[enemy_spawn];
			}

			fu.team = 1;
			FU_all_1.Add(fu);
		}

		unit_all_scale = FU_all_0.Count + FU_all_1.Count;

		float f = (float)fight_scale / (float)unit_all_scale;

		unit_0_scale = (int)(FU_all_0.Count * f);
		unit_1_scale = fight_scale - unit_0_scale;

		if (unit_0_scale < fight_scale / 5)
		{
			unit_0_scale = fight_scale / 5;
			unit_1_scale = fight_scale - unit_0_scale;
		}

		if (unit_1_scale < fight_scale / 5)
		{
			unit_1_scale = fight_scale / 5;
			unit_0_scale = fight_scale - unit_1_scale;
		}

		CreateFightUnits();
	}

	private void CreateFightUnits()
	{
		// count_max is the smaller of the side's roster size and its scaled share.
		if (FU_all_0.Count > unit_0_scale)
		{
			fight_sit[0].count_max = unit_0_scale;
		}
		else
		{
			fight_sit[0].count_max = FU_all_0.Count;
		}

		// The grid is roughly square: scr_count is the square root rounded up, and the width is
		// count_max times squad_width divided by scr_count, rounded up. Example: 14 soldiers give
		// scr_count 4 and, with squad_width 1, a width of 4.
		fight_sit[0].scr_count = (int)Mathf.Ceil(Mathf.Sqrt(fight_sit[0].count_max));

		fight_sit[0].squad_width = (int)Mathf.Ceil(fight_sit[0].count_max / (fight_sit[0].scr_count / squad_width));
		fight_sit[0].squad_height = fight_sit[0].count_max / fight_sit[0].squad_width;

		if (FU_all_1.Count > unit_1_scale)
		{
			fight_sit[1].count_max = unit_1_scale;
		}
		else
		{
			fight_sit[1].count_max = FU_all_1.Count;
		}

		fight_sit[1].scr_count = (int)Mathf.Ceil(Mathf.Sqrt(fight_sit[1].count_max));

		fight_sit[1].squad_width = (int)Mathf.Ceil(fight_sit[1].count_max / (fight_sit[1].scr_count / squad_width));
		fight_sit[1].squad_height = fight_sit[1].count_max / fight_sit[1].squad_width;

		// Only the first unit_0_scale entries of each roster are queued, so roster order decides
		// who fights.
		for (int i = 0; i < FU_all_0.Count; i++)
		{
			if (i < unit_0_scale)
			{
				FU.Add(FU_all_0[i]);
			}
		}

		for (int i = 0; i < FU_all_1.Count; i++)
		{
			if (i < unit_1_scale)
			{
				FU.Add(FU_all_1[i]);
			}
		}
	}

	private void AddCatapults(Transform _point_0, Transform _point_1)
	{
		// One siege weapon per ten scaled soldiers, capped by the side's siege weapon list when
		// fight info exists; 14 soldiers give 1.
		int c_0 = unit_0_scale / 10;
		int c_1 = unit_1_scale / 10;

		if (script_fi)
		{
			if (script_fi.siege_weapon_0.Count < c_0)
			{
				c_0 = script_fi.siege_weapon_0.Count;
			}

			if (script_fi.siege_weapon_1.Count < c_1)
			{
				c_1 = script_fi.siege_weapon_1.Count;
			}
		}

		//catapults

		if (!near_battle)
		{
			// In castle battles the tactic_team side gets no siege weapons; near_battle removes
			// them for both sides.
			if (!castle || (castle && tactic_team != 0))
			{
				for (int i = 0; i < c_0; i++)
				{
					ClassFU fu = new ClassFU();

					fu.team = 0;
					fu.catapult = true;

					if (script_fi)
					{
						fu.catapult_index = script_fi.siege_weapon_0[i];
					}
					else
					{
						fu.catapult_index = 92;
					}

					fu.point = _point_0;

					FU.Add(fu);
				}
			}
		}

		if (!near_battle)
		{
			if (!castle || (castle && tactic_team != 1))
			{
				for (int i = 0; i < c_1; i++)
				{
					ClassFU fu = new ClassFU();

					fu.team = 1;
					fu.catapult = true;

					if (script_fi)
					{
						fu.catapult_index = script_fi.siege_weapon_1[i];
					}
					else
					{
						fu.catapult_index = 92;
					}

					fu.point = _point_1;

					FU.Add(fu);
				}
			}
		}
	}

	private void LoadRecources()
	{
		// Runs every second frame, because the counter must exceed lr_timer_max, which is 1.
		lr_timer++;

		if (lr_timer > lr_timer_max)
		{
			lr_timer = 0;

			if (FU.Count > 0)
			{
				// Handles one queue entry per tick, indexed by lr_index so the queue itself is not
				// consumed.
				if (lr_index < FU.Count)
				{
					ClassFU fu = FU[lr_index];

					if (!fu.catapult)
					{

						for (int i = 0; i < fu.unit.armor.Length; i++)
						{
							int index = fu.unit.armor[i].value[0];
							if (index != 0)
							{
								// Slots with id 0 are skipped, and armor slot 6 is loaded only
								// when horses is true.
								if (horses || (!horses && i != 6))
								{
									for (int ii = 0; ii < script_info.objects[index].objects_name.Length; ii++)
									{

										// Only missing prefabs are loaded, by their stored name,
										// so repeated ids are not loaded again.
										if (!script_info.objects[index].objects[ii])
										{
											script_info.objects[index].objects[ii] = Resources.Load(script_info.objects[index].objects_name[ii], typeof(Transform)) as Transform;
										}
									}
								}

							}
						}
					}

					lr_index++;

					// After the last entry, loading stops and Update switches to CreateFight.
					if (lr_index >= FU.Count)
					{
						load_recources = false;
						if (lab_lr) lab_lr.enabled = false;
					}
				}
			}

		}
	}

	public void DeathUnit(ClassFU _unit)
	{
		// A second report for the player is ignored, so the player enters the loss list once.
		if (_unit.player && player_loss)
		{
			return;
		}

		if (_unit.team == 0)
		{
			unit_loss.unit_0.Add(_unit.global_unit);
		}
		else
			if (_unit.team == 1)
		{
			unit_loss.unit_1.Add(_unit.global_unit);
		}

		// The player's death never lowers the stack count; it only sets player_loss.
		if (!_unit.player)
		{
			_unit.global_unit.count--;
		}
		else
		{
			player_loss = true;
		}
	}

	public void AddExperience(ClassFU _unit, int _exp)
	{

		// Only team 0 collects experience; calls for other teams do nothing.
		if (_unit.team == 0)
		{
			_unit.global_unit.experience += _exp;
		}
	}

	private void CalculateLoss()
	{
		if (script_fi)
		{
			for (int n = 0; n < script_fi.FU_0.Count; n++)
			{
				for (int i = 0; i < script_fi.FU_0[n].unit.Count; i++)
				{
					// Removes stacks with no soldiers left; i steps back so the element shifted
					// into this slot is checked too.
					if (script_fi.FU_0[n].unit[i].count <= 0)
					{
						script_fi.FU_0[n].unit.RemoveAt(i);
						i--;
					}
 				}
			}

			for (int n = 0; n < script_fi.FU_1.Count; n++)
			{
				for (int i = 0; i < script_fi.FU_1[n].unit.Count; i++)
				{
					if (script_fi.FU_1[n].unit[i].count <= 0)
					{
						script_fi.FU_1[n].unit.RemoveAt(i);
						i--;
					}
				}
			}
			// Recomputes the totals from the pruned lists.
			CalculateUnits();
		}
	}

	private void CalculateUnits()
	{
		// Requires script_fi. Sums the stack counts per team after each map unit recomputes its
		// soldiers; the start totals are set only while still 0, so the first call records the
		// starting strength.
		unit_count_0 = 0;
		unit_count_1 = 0;
		for (int i = 0; i < script_fi.FU_0.Count; i++)
		{
			script_fi.FU_0[i].ColculateSolders();
			for (int ii = 0; ii < script_fi.FU_0[i].unit.Count; ii++)
			{
				unit_count_0 += script_fi.FU_0[i].unit[ii].count;
			}
		}

		for (int i = 0; i < script_fi.FU_1.Count; i++)
		{
			script_fi.FU_1[i].ColculateSolders();
			for (int ii = 0; ii < script_fi.FU_1[i].unit.Count; ii++)
			{
				unit_count_1 += script_fi.FU_1[i].unit[ii].count;
			}
		}

		if (unit_start_count_0 == 0)
		{
			unit_start_count_0 = unit_count_0;
		}

		if (unit_start_count_1 == 0)
		{
			unit_start_count_1 = unit_count_1;
		}

	}

	private void UpdateSolders()
	{
		// The end check runs only once some unit exists, the spawn queue is empty and no restart
		// is pending.
		if (script_game.units.Count > 0 && FU.Count <= 0 &&!restart && !script_game.restart)
		{
			if (script_game.team_units[0]._transform.Count <= 0 || script_game.team_units[1]._transform.Count <= 0)
			{
				// When both teams are empty, team 0 is checked first and winner stays false.
				if (script_game.team_units[0]._transform.Count <= 0)
				{
					winner = false;
				}
				else
				if (script_game.team_units[1]._transform.Count <= 0)
				{
					winner = true;
				}
				CalculateLoss();

				script_windows.ActivateWindow(true, 26, 0, false, true);

				// Blocks further end checks until Restart clears it.
				restart = true;
			}
		}
	}

	public void Restart()
	{
		// Clears the rosters and resets both formation cursors so the next spawn round starts at
		// the grid origin.
		input_ob.gameObject.SetActive(false);
		script_game.Restart();
		FU_all_0.Clear();
		FU_all_1.Clear();

		fight_sit[0].count = 0; 
		fight_sit[1].count = 0;
		fight_sit[0].pos = Vector2.zero;
		fight_sit[1].pos = Vector2.zero;
		fight_sit[0].create = false;
		fight_sit[1].create = false;

		archer_num = 0;	
		sworder_num = 0;
		attack_num = 0;
		restart = false;
	}

	public void SaveUnits()
	{
		script_game.Save();

		script_fi.booty.active = false;

		// Booty is activated only when the number of team 1 loss entries equals its starting
		// total.
		if (unit_start_count_1 == unit_loss.unit_1.Count)
		{
			script_fi.booty.active = true;
		}

		for (int i = 0; i < script_fi.FU_0.Count; i++)
		{
			ClassGlobalMapUnit map_unit = script_fi.FU_0[i];
			// Each map unit left with no stacks gets a start_loss preference holding the index of
			// a random map unit from the other side.
			if (map_unit.unit.Count <= 0)
			{
				PlayerPrefs.SetInt("start_loss" + map_unit.index, script_fi.FU_1[Random.Range(0, script_fi.FU_1.Count)].index);
			}
		}

		for (int i = 0; i < script_fi.FU_1.Count; i++)
		{
			ClassGlobalMapUnit map_unit = script_fi.FU_1[i];
			if (map_unit.unit.Count <= 0)
			{
				PlayerPrefs.SetInt("start_loss" + map_unit.index, script_fi.FU_0[Random.Range(0, script_fi.FU_0.Count)].index);
			}
		}

		script_info.SaveUnits(script_fi.FU_0);
		script_info.SaveUnits(script_fi.FU_1);
	}

	private void Damage0()
	{
		for (int i = 0; i < 10; i++)
		{
			// Kills up to ten random team 0 units, never the one at index 0, and stops picking
			// once only one remains.
			if (script_game.team_units[0]._transform.Count > 1)
			{
				script_game.team_units[0]._transform[Random.Range(1, script_game.team_units[0]._transform.Count)].GetComponent<sc_man_new>().Damage(10000, Vector3.zero, 1, null);
			}
		}
	}

	private void Damage1()
	{
		// The bound is re-read on every pass of the loop.
		for (int i = 0; i < script_game.team_units[1]._transform.Count; i++)
		{
			if (script_game.team_units[1]._transform.Count > 0)
			{
				script_game.team_units[1]._transform[Random.Range(0, script_game.team_units[1]._transform.Count)].GetComponent<sc_man_new>().Damage(100000, Vector3.zero, 1, null);
			}

		}
	}

	public void LoadCastleOpt()
	{
		Transform point_archer = transform.FindChild("defence_points").FindChild("point_archer");
		Transform point_sworder = transform.FindChild("defence_points").FindChild("point_sworder");
		Transform point_attack = transform.FindChild("defence_points").FindChild("point_attack");

		points_archer.Clear();
		points_sworder.Clear();
		points_attack.Clear();

		// Archer points keep the child positions; sworder and attack points drop onto any collider
		// within 10 units below.
		for (int i = 0; i < point_archer.childCount; i++)
		{
			points_archer.Add(point_archer.GetChild(i).position);
		}

		for (int i = 0; i < point_sworder.childCount; i++)
		{
			Vector3 pos = point_sworder.GetChild(i).position;

			RaycastHit hit;
			if (Physics.Raycast(pos, Vector3.down, out hit, 10))
			{
				pos = hit.point;
			}


			points_sworder.Add(pos);
		}

		for (int i = 0; i < point_attack.childCount; i++)
		{
			Vector3 pos = point_attack.GetChild(i).position;

			RaycastHit hit;
			if (Physics.Raycast(pos, Vector3.down, out hit, 10))
			{
				pos = hit.point;
			}

			points_attack.Add(pos);
		}
	}

	void OnGUI()
	{
	}
}
