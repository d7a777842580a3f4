/*
 * Moves a catapult toward an objective and lobs stones at enemies in range. FindTarget runs every
 * 3 s and picks the objective target_enemy. FindEnemy runs every 2 s and picks the shot target
 * enemy. Both read script_game's team lists, indexed by script_siege's team numbers. Update turns
 * toward enemy and starts the throw animation, or otherwise drives toward the objective. Shoot
 * spawns and launches the stone.
 */
using UnityEngine;

public class sc_catapult : MonoBehaviour {

	[SerializeField]
	private Transform shoot_point;
	[SerializeField]
	private Transform bullet;
	[SerializeField]
	private Animator animator;
	[HideInInspector]
	public sc_game script_game;
	[SerializeField]
	private sc_siege script_siege;

	public sc_man_new script_man_target;
	public sc_man_new script_enemy;
	public Transform enemy;
	public Transform target_enemy;
	
	Vector3 target_position;
	Vector3 enemy_old_position;
	Vector3 angle;
	
	/// <summary>
	/// 1 picks enemy units, 2 enemy siege objects and 3 the gate, while 0 tries each in turn.
	/// FindTarget moves it on when a list is empty; for example, 1 becomes 2 when there are no
	/// enemy units.
	/// </summary>
	public int target_type;
	
	float distance;
	bool can_fire;
	float shoot_timer;
	[SerializeField]
	int range = 100;
	[SerializeField]
	int range_min = 20;
	/// <summary>
	/// Set when FindEnemy's pick has a living ally within 10 units; it halts Update's advance until
	/// a later pick passes that check.
	/// </summary>
	bool stop;
	[SerializeField]
	int accuracy = 5; //звёздочка на блоке
	[SerializeField]
	int damage = 500;
	[SerializeField]
	float speed = 10;
	[SerializeField]
	float rotation_speed = 2;
	[SerializeField]
	float shoot_timer_max = 0.5f;
	
	public bool other_doing;

	[SerializeField]
	bool target;
	// Use this for initialization
	void Start () {
	if(!script_game) script_game = GameObject.Find("Game").GetComponent<sc_game>();
	// These first calls start both loops, and each method then reschedules itself.
	Invoke("FindTarget",Random.Range(1f,3f));
	Invoke("FindEnemy",Random.Range(2f,5f));
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 move = Vector3.zero;
		if(enemy)
		{

			enemy_old_position = enemy.position;
			angle = Quaternion.LookRotation(enemy.position-transform.position).eulerAngles;	
			// Turns at rotation_speed degrees per second only when the yaw gap exceeds 2 degrees
			// either way; the dead zone keeps the body from jittering around the heading.
			float angle_diff = Functions.AngleSingle180(transform.eulerAngles.y-angle.y);
			if(angle_diff>2) transform.eulerAngles -= new Vector3(0,Time.deltaTime*rotation_speed,0);
			else if (angle_diff<-2) transform.eulerAngles += new Vector3(0,Time.deltaTime*rotation_speed,0);

			// A throw needs the cooldown over, the gap under 5 degrees and a speed under 1.
			// "doing" 2 starts the animation, and the cooldown restarts at that moment.
			if(can_fire && Mathf.Abs(angle_diff)<5)
			{
				if(rigidbody.velocity.magnitude<1f)
				{
					animator.SetInteger("doing",2);
					shoot_timer = 0;
					can_fire = false;
				}
				else animator.SetInteger("doing",0);
			}
			else
			{
				animator.SetInteger("doing",0);
			}
		}
		else if(target && !stop && !other_doing)
		{
			if(target_enemy) target_position = target_enemy.position;
			distance = Vector3.Distance(transform.position,target_position);
			if(distance>range_min)
			{
				angle = Quaternion.LookRotation(target_position-transform.position).eulerAngles;
				float angle_diff = Functions.AngleSingle180(transform.eulerAngles.y-angle.y);
				if(angle_diff>2) transform.eulerAngles -= new Vector3(0,Time.deltaTime*rotation_speed,0);
				else if (angle_diff<-2) transform.eulerAngles += new Vector3(0,Time.deltaTime*rotation_speed,0);
				if(Mathf.Abs(angle_diff)<5)
				{
					move = transform.TransformDirection(Vector3.forward*speed);
					animator.SetInteger("doing",1);
				}
			}

		}
		// Only the horizontal velocity is set; the current y is kept so gravity still acts.
		rigidbody.velocity = new Vector3(move.x,rigidbody.velocity.y,move.z);

		if(!can_fire)
		{
			shoot_timer+=Time.deltaTime;
			if(shoot_timer>=shoot_timer_max) can_fire = true;
		}
	}
		
	public void Shoot()
	{
	audio.clip = script_game.sound_catapult_shoot[Random.Range(0,script_game.sound_catapult_shoot.Length)];
	audio.Play();	
		// The pitch comes from SetAngle minus the body's x tilt. If enemy has gone, the position
		// saved in Update while it existed is used instead.
		if(enemy)
			shoot_point.localEulerAngles = new Vector3(-SetAngle(shoot_point.position,enemy.position)-transform.localEulerAngles.x,0,0);
		else
			shoot_point.localEulerAngles = new Vector3(-SetAngle(shoot_point.position,enemy_old_position)-transform.localEulerAngles.x,0,0);
		Transform new_stone = Instantiate(bullet,shoot_point.position,shoot_point.rotation) as Transform;
		sc_stone new_script = new_stone.GetComponent<sc_stone>();
		new_script.script_game = script_game;
		new_script.team = script_siege.team_enemy;
		new_script.damage = damage;
		// Spread is accuracy times 1000 from the integer Random.Range, whose upper bound is
		// exclusive: accuracy 5 gives -5000 to 4000 against a fixed 60000 forward.
		new_stone.rigidbody.AddForce(new_stone.TransformDirection(new Vector3(Random.Range(-accuracy,accuracy)*1000,Random.Range(-accuracy,accuracy)*1000,60000)));
		new_stone.rigidbody.AddTorque(new Vector3(Random.Range(-1000,1000),Random.Range(-1000,1000),Random.Range(-1000,1000)));
		animator.SetInteger("doing",0);
	}

	/// <summary>
	/// Returns a pitch in degrees from the distance l and the shooter's height above the target h.
	/// Example: l = 100 and h = 0 give 23 + 8.33 = 31.33; h = 5 subtracts 15 / 10 * 2.5 = 3.75,
	/// leaving about 27.58.
	/// </summary>
	float SetAngle( Vector3 _position_0, Vector3 _position_1)
	{
		float rez = 0;
		float l = Vector3.Distance(_position_0 ,_position_1);
		float h = _position_0.y - _position_1.y;
		float h_rez = h*3/Mathf.Sqrt(l)*2.5f;
		rez = l*0.23f + l*l/1200 - h_rez;
		return rez;
	}

	void FindTarget()
	{
		Invoke("FindTarget",3);
		if(target_enemy)
		{
			// A living unit objective is kept, and with target_type above 1 any existing objective
			// is kept.
			if(script_man_target && !script_man_target.death || target_type>1) //продолжать атаковать, если цель не убита
			return;
		}
		
		// Each failing block sets target_type for the next one: no units gives 2, no siege objects
		// gives 3 and no gate gives 0. A single call can therefore fall through to the gate.
		if(target_type == 1 || target_type == 0)
		{
			if(script_game.team_units[script_siege.team_enemy]._transform.Count>0)
			{
				target_enemy = script_game.team_units[script_siege.team_enemy]._transform[Random.Range(0,script_game.team_units[script_siege.team_enemy]._transform.Count)];
				script_man_target = target_enemy.GetComponent<sc_man_new>();
			}
			else
				target_type = 2;
		}
		if(target_type == 2 || (!target_enemy && target_type == 0))
		{
			if(script_game.team_siege[script_siege.team_enemy]._transform.Count>0)
			{
				target_enemy = script_game.team_siege[script_siege.team_enemy]._transform[Random.Range(0,script_game.team_siege[script_siege.team_enemy]._transform.Count)];
				script_man_target = null;
			}
			else
				target_type = 3;
		}
		if(target_type == 3 || (!target_enemy && target_type == 0))
		{
			if(script_game.gate)
			{
				target_enemy = script_game.gate;
				script_man_target = null;
			}
			else
				target_type = 0;
		}
		if(target_enemy)
		{
			target_position = target_enemy.position;
			target = true;
		}
	}
	
	void FindEnemy()
	{
		Invoke("FindEnemy",2);
		Transform best_target = null;
		Transform man = null;
		float distance_current = 0;
		sc_man_new new_script = null;
		float distance_best = range;
		// The current enemy is kept when it is inside the range band and no living ally stands
		// within 10 units of it. Otherwise it is dropped and a new one is chosen.
		if(enemy)
		{
		bool attack = false;
		distance_current = Vector3.Distance(enemy.position,transform.position);
			if(distance_current < distance_best && distance_current > range_min)
			{
			for(int i = 0;i<script_game.team_units[script_siege.team]._transform.Count;i++)
			{
				man = script_game.team_units[script_siege.team]._transform[i];
				sc_man_new _script = man.GetComponent<sc_man_new>();
				if(man && !_script.death)
				{
					distance_current = Vector3.Distance(man.position,enemy.position);
					if(distance_current<10)
					{attack = true;
					break;}
				}
			}
			if(!attack) return;
			}
		}
		enemy = null;
		script_enemy = null;
		// One random enemy unit is tried first. If it is outside the band, the first living unit
		// inside the band is taken, which is not necessarily the nearest.
		if(target_type == 1 || target_type == 0)
		{
		Transform man2 = null;
			if(script_game.team_units[script_siege.team_enemy]._transform.Count>0)
			{
			man2 = script_game.team_units[script_siege.team_enemy]._transform[Random.Range(0,script_game.team_units[script_siege.team_enemy]._transform.Count)];
				if(man2)
				{
					distance_current = Vector3.Distance(man2.position,transform.position);
					if(distance_current < distance_best && distance_current > range_min)
					{
						best_target = man2;
						new_script = man2.GetComponent<sc_man_new>();
					}
				}
			}
			if(!best_target)
			for(int i = 0;i<script_game.team_units[script_siege.team_enemy]._transform.Count;i++)
			{
				man = script_game.team_units[script_siege.team_enemy]._transform[i];
				sc_man_new _script = man.GetComponent<sc_man_new>();
				if(man && !_script.death)
				{
					distance_current = Vector3.Distance(man.position,transform.position);
					if(distance_current < distance_best && distance_current > range_min)
					{
						best_target = man;
						new_script = _script;
						break;
					}
				}
			}
		}
		// Siege objects are aimed at through their target_point.
		if(target_type == 2 || (target_type == 0 && !best_target))
		{
			Transform siege;
			for(int i = 0;i<script_game.team_siege[script_siege.team_enemy]._transform.Count;i++)
			{
				siege = script_game.team_siege[script_siege.team_enemy]._transform[i];
				distance_current = Vector3.Distance(siege.position,transform.position);
				if(distance_current < distance_best && distance_current > range_min)
				{
					best_target = siege.GetComponent<sc_siege>().target_point;
					break;
				}
			}
		}
		if(target_type == 3 || (target_type == 0 && !best_target))
		{
			if(script_game.gate)
			{
				distance_current = Vector3.Distance(script_game.gate.position,transform.position);
				if(distance_current < distance_best && distance_current > range_min)
				{
					best_target = script_game.gate;
				}
			}
		}
		
		if(best_target) //проверка не кинем ли мы камень по своим
		{
			for(int i = 0;i<script_game.team_units[script_siege.team]._transform.Count;i++)
			{
			man = script_game.team_units[script_siege.team]._transform[i];
			sc_man_new _script = man.GetComponent<sc_man_new>();
				if(man && man!=transform && !_script.death)
				{
					distance_current = Vector3.Distance(man.position,best_target.position);
					// Any living ally other than this catapult within 10 units cancels the pick
					// and sets stop.
					if(distance_current<10) {best_target = null;stop = true; break;}
				}
			}
		}
		
		if(best_target)
		{
			enemy = best_target;
			if(new_script) script_enemy = new_script;
			stop = false;
		}
	}

}
