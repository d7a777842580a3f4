/*
 * Runs a tower that turns toward an enemy and fires arrows (type 0) or stones (type 1). FindEnemy
 * reselects enemy every 2 seconds. Once aligned, Update either fires an arrow through script_game
 * directly or sets the animator's "fire" flag, after which Shoot fires and clears it. SetTower
 * sets the team and materials, and sc_siege supplies team_enemy.
 */
using UnityEngine;

public class sc_tower : MonoBehaviour {

	/// <summary>
	/// When set, the turret rotation is applied in LateUpdate instead of Update, after the animator
	/// has posed it, so the aim overrides the animation.
	/// </summary>
	[SerializeField]
	bool skin;
	public int type;
	[SerializeField]
	int arrow;
	/// <summary>
	/// Added to the aim angles: y to the turret yaw and x to turret2's pitch.
	/// </summary>
	[SerializeField]
	Vector3 angle_correct;
	[SerializeField]
	Transform roof;
	[SerializeField]
	public Transform body;
	[SerializeField]
	Transform turret;
	[SerializeField]
	Transform turret2;
	[SerializeField]
	Transform shoot_point;
	[SerializeField]
	Transform see_point;
	[SerializeField]
	Transform bullet;
	[SerializeField]
	Animator animator;
	[SerializeField]
	sc_siege script_siege;
	[SerializeField]
	AudioClip[] sound;

	
	Transform enemy;
	sc_game script_game;
	sc_man_new script_enemy;
	
	bool can_fire;
	float shoot_timer;
	float distance;
	Vector3 enemy_old_position;
	Vector3 angle;
	Vector3 angle2;
	[SerializeField]
	int range = 100;
	[SerializeField]
	int range_min = 20;
	[SerializeField]
	int accuracy = 5;
	[SerializeField]
	int damage = 500;
	[SerializeField]
	float rotation_speed = 50;
	[SerializeField]
	float shoot_timer_max = 0.5f;
	// Use this for initialization
	void Start () {
	script_game = GameObject.Find("Game").GetComponent<sc_game>();
	Invoke("FindEnemy",Random.Range(2f,5f));
	}
	
	// Update is called once per frame
	void Update () {
	if(enemy)
	{
	enemy_old_position = enemy.position;
	distance = Vector3.Distance(enemy.position,shoot_point.position);

	float angle_y = turret.eulerAngles.y;
	Vector3 angle_hit = Quaternion.LookRotation(enemy.position-see_point.position).eulerAngles;
	Vector3 angle_bullet = Quaternion.LookRotation(enemy.position-shoot_point.position).eulerAngles;
	// Slerp with t = rotation_speed * deltaTime, which Unity clamps to 1. At 50 and 0.02 s that is
	// 1, so the turret snaps fully each frame, while smaller values ease in.
	angle = Quaternion.Slerp(turret.rotation,Quaternion.Euler(0,angle_hit.y+angle_correct.y,0),rotation_speed*Time.deltaTime).eulerAngles;
	if(turret2) angle2 = Quaternion.Slerp(turret2.localRotation,Quaternion.Euler(angle_hit.x+angle_correct.x,0,0),rotation_speed*Time.deltaTime).eulerAngles;
		if(!skin)
		turret.eulerAngles = new Vector3(turret.eulerAngles.x,angle.y,turret.eulerAngles.z);
		// Fires when the cooldown is over and the aimed yaw is within 5 degrees of the turret's
		// yaw at frame start. Without an animator, an arrow is fired here and Shoot is bypassed.
		if(can_fire && Functions.AngleSingle180Abs(angle_hit.y+angle_correct.y-angle_y)<5)
		{
			if(animator) animator.SetBool("fire",true);
			else script_game.AttackTowerArrow(arrow,shoot_point.position,script_game.CalcArrow(shoot_point.position,enemy.position,true),damage,accuracy);
			shoot_timer = 0;
			can_fire = false;
		}
		// A dead unit target is dropped at once instead of waiting for FindEnemy.
		if(script_enemy && script_enemy.death) enemy = null;
	}

	if(!can_fire)
		{
		shoot_timer+=Time.deltaTime;
		if(shoot_timer>=shoot_timer_max) can_fire = true;
		}

	}
	
	void LateUpdate()
	{
		if(skin)
		{
		turret.eulerAngles = new Vector3(turret.eulerAngles.x,angle.y,turret.eulerAngles.z);
		if(turret2) turret2.localEulerAngles = new Vector3(angle2.x,turret2.localEulerAngles.y,turret2.localEulerAngles.z);
		}
	}
	
	/// <summary>
	/// Sets script_siege.team, which sc_siege.Start reads to set team_enemy and choose its
	/// team_siege list, so this must run before that Start. A _roof of 0 hides the roof; any other
	/// value applies _tex_roof.
	/// </summary>
	public void SetTower(int _roof,Material _tex_body,Material _tex_roof,int _team)
	{
		script_siege.team = _team;
		if(roof)
		{
		if(_roof == 0)
		roof.gameObject.active = false;
		else
		roof.renderer.material = _tex_roof;
		}
		body.renderer.material = _tex_body;
	}
	
	public void Shoot()
	{
		audio.clip = sound[Random.Range(0,sound.Length)];
		audio.Play();
		animator.SetBool("fire",false);
		if(type == 0)
		{
		// Falls back to the last stored position if enemy vanished during the animation.
		Vector3 target_pos = enemy ? enemy.position : enemy_old_position;
		script_game.AttackTowerArrow(arrow,shoot_point.position,script_game.CalcArrow(shoot_point.position,target_pos,true),damage,accuracy);
		}
		else if(type == 1)
		{
			if(enemy)
				shoot_point.localEulerAngles = new Vector3(-SetAngle(shoot_point.position,enemy.position),0,0);
			else
				shoot_point.localEulerAngles = new Vector3(-SetAngle(shoot_point.position,enemy_old_position),0,0);
		Transform new_stone = Instantiate(bullet,shoot_point.position,shoot_point.rotation) as Transform;
		sc_stone new_script = new_stone.GetComponent<sc_stone>();
		new_script.script_game = script_game;
		new_script.team = script_siege.team_enemy;
		new_script.damage = damage;
		new_stone.rigidbody.AddForce(new_stone.TransformDirection(new Vector3(Random.Range(-accuracy,accuracy)*1000,Random.Range(-accuracy,accuracy)*1000,58000)));
		new_stone.rigidbody.AddTorque(new Vector3(Random.Range(-1000,1000),Random.Range(-1000,1000),Random.Range(-1000,1000)));
		}
	}
	
	/// <summary>
	/// Uses the same pitch formula as sc_catapult, but the result is not corrected for the tower's
	/// tilt.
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
	
	void FindEnemy()
	{
		Invoke("FindEnemy",2);
		RaycastHit hit;
		Transform best_target = null;
		Transform man = null;
		float distance_current = 0;
		sc_man_new new_script = null;
		float distance_best = range;
		// Unlike in sc_catapult, the enemy is cleared on each search and reselected from scratch.
		enemy = null;
		script_enemy = null;
		for(int i = 0;i<script_game.team_units[script_siege.team_enemy]._transform.Count;i++)
		{
			man = script_game.team_units[script_siege.team_enemy]._transform[i];
			sc_man_new _script = man.GetComponent<sc_man_new>();
			if(man && man!=transform && !_script.death)
			{
				distance_current = Vector3.Distance(transform.position,man.position);
				if(type == 0)
				{
					if(distance_current < distance_best)
					{
						// Arrow towers need line of sight: the line from see_point to 1.5 above
						// the unit must first hit that unit's root.
						bool ray = Physics.Linecast(see_point.position,man.position+new Vector3(0,1.5f,0),out hit);
						if(ray && hit.transform.root == man)
						{
						distance_best = distance_current;
						best_target = man;
						new_script = _script;
						}
					}
				}
				else if(type == 1 && distance_current < distance_best && distance_current > range_min)
				{
				distance_best = distance_current;
				best_target = man;
				new_script = _script;
				}
			}
		}
		// Siege objects are a fallback for stone towers only and are aimed at via target_point.
		if(!best_target && type == 1)
		{
			Transform siege;
			for(int i = 0;i<script_game.team_siege[script_siege.team_enemy]._transform.Count;i++)
			{
			siege = script_game.team_siege[script_siege.team_enemy]._transform[i];
			distance_current = Vector3.Distance(siege.position,transform.position);
				if(distance_current < distance_best && distance_current > range_min)
				{
				distance_best = distance_current;
				best_target = siege.GetComponent<sc_siege>().target_point;
				}
			}
		}
		if(best_target && type == 1) //проверка не кинем ли мы камень по своим
		{
			for(int i = 0;i<script_game.team_units[script_siege.team]._transform.Count;i++)
			{
			man = script_game.team_units[script_siege.team]._transform[i];
			sc_man_new _script = man.GetComponent<sc_man_new>();
				if(man && man!=transform && !_script.death)
				{
					distance_current = Vector3.Distance(man.position,best_target.position);
					// Any living ally within 10 units of the pick cancels it; only stone towers
					// make this check.
					if(distance_current<10) {best_target = null; break;}
				}
			}
		}
		if(best_target)
		{
			enemy = best_target;
			if(new_script) script_enemy = new_script;
		}
	}
}
