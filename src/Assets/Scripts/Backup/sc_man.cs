/*
 * Drives one humanoid fighter. Start copies stats from the assigned unit record, registers the
 * transform in the game's unit lists, and builds the body, armor, shield and weapons through
 * CreateUnit. That must happen before the first Update, because Update reads the animator and
 * current weapon that CreateUnit sets up. Other scripts steer the unit through Run, Attack,
 * Defence and NextWeapon. Update then turns those requests into rigidbody velocity, turning,
 * animator parameters and, at fixed points of the attack animation, melee raycasts or bow shots.
 * Other units call Damage, ShieldDamage and Wanted. A lethal hit leads to Death, which unregisters
 * the unit, strips AI components and physics, and starts a slow sink.
 */
using System.Collections.Generic;
using UnityEngine;

// HUMAN BRAIN

public class sc_man : MonoBehaviour
{
	/// <summary>
	/// When false, this unit's melee hits on other sc_man units are not applied; hits on sc_object
	/// and sc_animal targets still land.
	/// </summary>
	public bool			damage = true;
	public int			health = 100;
	/// <summary>
	/// Overwritten in Start with unit.health; health itself keeps its own value.
	/// </summary>
	public int			health_max = 100;
	public int			level = 1;
	/// <summary>
	/// Current speed factor, eased toward speed_temp each movement frame; it scales velocity and
	/// shortens the step-sound interval.
	/// </summary>
	public float		speed = 1;
	/// <summary>
	/// Recomputed in Start as level*4 clamped to 20..90, so level 3 gives 20 and level 10 gives 40.
	/// </summary>
	public int			defence_num = 30;
	/// <summary>
	/// Slerp factor per second in RotateTo; at 60 fps each frame covers about 10/60 ≈ 0.17 of the
	/// remaining turn.
	/// </summary>
	private int			rotation_speed = 10;
	
	// СВОЙСТВА-ССЫЛКИ //
	public ClassGlobalUnit	unit;
	/// <summary>
	/// Passed to script_fight for experience and death bookkeeping.
	/// </summary>
	public ClassFU			fight_unit;
	public Animator		animator;
	public bool			grounded;
	/// <summary>
	/// Set by Run; Update only moves while it is true, and clears it through MoveFalse once the
	/// eased direction becomes small.
	/// </summary>
	public bool			run;
	/// <summary>
	/// Enables the faster speed target, but only while the requested direction is not backward (z
	/// &gt;= 0).
	/// </summary>
	public bool			runing;
	public bool			can_attack;
	public bool			player;
	/// <summary>
	/// While true, the transform sits in script_game.bandits; Update counts wanted_timer down and
	/// removes it when the timer runs out.
	/// </summary>
	public bool			wanted;
	public bool			bet;
	/// <summary>
	/// Taken from the suit entry's first value flag in CreateUnit; when set, hands, shoes, hair,
	/// head, the melee model and the visible bow parts are not spawned, and ShieldDamage leaves
	/// shield health untouched.
	/// </summary>
	public bool			full;
	/// <summary>
	/// Index into script_game.team_units; melee skips targets with a negative team or the same
	/// team.
	/// </summary>
	public int			team;
	public int			power;
	public int			accuracy;
	/// <summary>
	/// Sum of helmet, suit and shoe info[0]; in Damage every 50 points adds one to the divisor, so
	/// 50 armor halves a hit.
	/// </summary>
	public float		armor;
	public int			weapon_index;
	/// <summary>
	/// Point the unit turns toward while attacking without running, and the aim point for bow
	/// shots.
	/// </summary>
	public Vector3 		target_position;
	
	[HideInInspector]
	public float		wanted_timer = 30;
	[HideInInspector]
	public float		wanted_timer_max = 30;
	/// <summary>
	/// Assigned only by WeaponSelect; type 0 takes the melee path and type 1 the bow path, and
	/// Update, LateUpdate, Attack and Defence all read it.
	/// </summary>
	public ClassWeapon		weapon_current;
	public List<ClassWeapon>	weapon = new List<ClassWeapon>();
	
	private sc_info script_info;
	private sc_game script_game;
	[HideInInspector]
	public sc_fight script_fight;
	
	/// <summary>
	/// Set by the collision callbacks; counts as grounded even when the downward ray misses.
	/// </summary>
	private	bool			collision;
	/// <summary>
	/// True from Attack until AttackFalse; it blocks new attacks, defence toggling and weapon
	/// switching.
	/// </summary>
	public	bool			attack;
	/// <summary>
	/// Marks that the current swing has landed or the current arrow has been fired, so it does not
	/// repeat inside the same animation window.
	/// </summary>
	public	bool			kick;
	public	bool			defence;
	public	bool			death;
	
	/// <summary>
	/// Eased local move direction that drives velocity and the animator blend values.
	/// </summary>
	private	Vector3			direction;
	/// <summary>
	/// Latest request from Run; zeroed after every movement frame, so movement decays once requests
	/// stop.
	/// </summary>
	private	Vector3			direction_temp;
	private	float			rotation;
	private	float			step_timer;
	private	float			speed_temp = 1;
	
	/// <summary>
	/// Animation index chosen in Attack; Update watches the state named "attack_" followed by this
	/// number.
	/// </summary>
	private int				attack_num;
	
	/// <summary>
	/// Filled by the ground ray in Update and reused by PlaySoundStep to pick the surface sound.
	/// </summary>
	private RaycastHit			hit;
	/// <summary>
	/// State of animator layer 1, where the attack states are checked.
	/// </summary>
	private AnimatorStateInfo	anim_state;
	private	AudioSource		audio_source;
	
	// ОПИСАНИЕ КОСТЕЙ //
	private	Transform	body;
	private	Transform	pelvus;
	private	Transform	spine_1;
	private	Transform	spine_2;
	private	Transform	foot_l;
	private	Transform	foot_r;
	private	Transform	fofearm_l;
	private	Transform	fofearm_r;
	private	Transform	hand_l;
	private	Transform	hand_r;
	private	Transform	item_l;
	private	Transform	item_r;
	private	Transform	point_0;
	
	/// <summary>
	/// The shield's child named "collider"; during melee raycasts it is moved to layer 2, Unity's
	/// Ignore Raycast layer, so the unit's own shield is not hit, then set back to layer 0.
	/// </summary>
	private Transform	shield_collider;
	
	[HideInInspector]
	public Transform	shield;
	[HideInInspector]
	public Transform	head;
	[HideInInspector]
	public Transform	enemy;
	
	/// <summary>
	/// Replaced by the shield entry's info[0] in CreateShield.
	/// </summary>
	private int			shield_health = 200;
	/// <summary>
	/// Shield index rolled in CreateUnit and reused by CreateCurrentShield.
	/// </summary>
	private int			shield_num;
	/// <summary>
	/// Five rolled item indices; when a player kills this unit, one is picked at random for
	/// AddToInventoryDeath.
	/// </summary>
	private int[]		realy_armor;
	
	
	// ИНИЦИАЛИЗАЦИЯ -> | СТАРТ | //
	void Start ()
	{
		// Needs scene objects named Info and Game; both scripts must be found before CreateUnit,
		// which reads their tables.
		script_info = GameObject.Find ("Info").GetComponent <sc_info> ();
		script_game = GameObject.Find ("Game").GetComponent <sc_game> ();
		if (!audio_source)
		{
			audio_source = gameObject.AddComponent <AudioSource> ();
			audio_source.volume = 0.5f;
		}
		// The unit record supplies the stats before defence_num is derived from level below.
		health_max = unit.health;
		power = unit.power;
		accuracy = unit.accuracy;
		level = unit.level;
		// Registered in both the global and the per-team list; Death removes it from both.
		script_game.units.Add (this.transform);
		script_game.team_units [team]._transform.Add (this.transform);
		CreateUnit (unit);
		// body only exists after CreateUnit, so the Animator lookup has to follow it.
		animator = body.GetComponent <Animator> ();
		defence_num = Mathf.Clamp (level * 4, 20, 90);
	}
	
	// ОБНОВЛЕНИЕ -> | ИЗМЕНЕНИЕ КАДРА |
	void Update () 
	{
		// Everything, including the wanted countdown, is frozen while the game is paused.
		if (!script_game.pause)
		{
			anim_state = animator.GetCurrentAnimatorStateInfo (1);
			// Ground probe starts 1 m above the pivot and is 1.5 m long, so it reaches 0.5 m below
			// the feet.
			if (Physics.Raycast (transform.position + new Vector3 (0, 1f, 0), -Vector3.up, out hit, 1.5f) || collision)
			{
				grounded = true;
			}
			else
			{
				grounded = false;
			}
			if (wanted)
			{
				wanted_timer -= Time.deltaTime;
				if (wanted_timer <= 0)
				{
					wanted_timer = wanted_timer_max;
					script_game.bandits.Remove (transform);
					wanted = false;
				}
			}
			if (run && grounded)
			{
				step_timer += Time.deltaTime;
				// Step interval is 0.15/(speed/4) seconds, so speed 1 gives 0.6 s and speed 2
				// gives 0.3 s.
				if (step_timer > 0.15 / (speed / 4))
				{
					PlaySoundStep ();
					step_timer = 0;
				}
				if (runing && direction_temp.z >= 0)
				{
					// Sprint target grows with level; level 15 gives 1.5 + 1 = 2.5.
					speed_temp = 1.5f + level / 15f;
				}
				else
				{
					speed_temp = 1;
				}
				
				// Only the horizontal velocity is replaced, so gravity keeps acting on y.
				Vector3 velocity = transform.TransformDirection (direction) * speed * 3;
				
				transform.rigidbody.velocity = new Vector3 (velocity.x, transform.rigidbody.velocity.y, velocity.z);
				
				RotateTo (rotation);
				// Direction and speed both ease toward their targets at a rate of 10 per second.
				direction = Vector3.Lerp (direction, direction_temp, 10 * Time.deltaTime);
				speed = Mathf.Lerp (speed, speed_temp, 10 * Time.deltaTime);
				Vector3 localvelocity = transform.rigidbody.velocity.normalized;
				animator.SetFloat ("direction_x", direction.x);
				animator.SetFloat ("direction_z", direction.z);
				animator.SetFloat ("speed", speed);
				// Once the eased direction is small, run is cleared and this branch stops until
				// Run is called again.
				if (direction.magnitude < 0.1)
				{
					MoveFalse ();
					Idle ();
				}
				// Cleared every frame, so a caller must call Run every frame to keep the unit
				// moving.
				direction_temp = Vector3.zero;
			}
			if (attack)
			{
				if (!run)
				{
					// Standing units turn toward target_position while attacking; moving units
					// keep the Run heading.
					Quaternion rotation = Quaternion.LookRotation (target_position - transform.position);
					Vector3 eulerangles = rotation.eulerAngles;
					RotateTo (eulerangles.y);
				}
				if (weapon_current.type == 0)
				{
					if (!kick)
					{
						can_attack = true;
						// Hits are checked only between 0.55 and 0.7 of the attack state; kick
						// limits each swing to one hit.
						if (anim_state.normalizedTime > 0.55 && anim_state.normalizedTime < 0.7 && anim_state.IsName ("attack_" + attack_num))
						{
							if (shield_collider)
							{
								shield_collider.gameObject.layer = 2;
							}
							RaycastHit col;
							// Two rays from 1.4 m height, angled slightly left and right of
							// forward, reach weapon info[1] plus 0.7 m; the first one that hits
							// supplies col.
							if (Physics.Raycast (transform.position + new Vector3 (0, 1.4f, 0), transform.TransformDirection (new Vector3 (-0.1f, 0, 1)), out col, weapon_current.info.info [1] + 0.7f) ||
							    Physics.Raycast (transform.position + new Vector3 (0, 1.4f, 0), transform.TransformDirection (new Vector3 (0.1f, 0, 1)), out col, weapon_current.info.info [1] + 0.7f))
							{
								// A shield hit bounces the weapon, ends the attack at once and
								// passes half of info[0] to the shield owner; the return also
								// skips the end-of-animation check for this frame.
								if (col.collider.tag == "shield")
								{
									animator.SetBool ("weapon_hit", true);
									AttackFalse ();
									if (col.transform.root.GetComponent <sc_man>())
									{
										col.transform.root.GetComponent <sc_man>().ShieldDamage ((int)weapon_current.info.info [0] / 2, weapon_current.info.physic_material);
									}
									if (shield_collider)
									{
										shield_collider.gameObject.layer = 0;
									}
									return;
								}
								else
								{
									// Self, allies and units with a negative team are ignored; the
									// base is info[0] plus twice power, so 20 + 2*5 = 30 before
									// Damage applies its randomisation and armor.
									if (col.transform.GetComponent <sc_man>())
									{
										sc_man script_man = col.transform.GetComponent <sc_man>();
										if (script_man.team >= 0 && col.transform != transform && script_man.team != team && damage)
										{
											script_man.Damage (weapon_current.info.info [0] + power * 2, col.point, weapon_current.info.physic_material, transform);
											kick = true;
										}
									}
									else if (col.transform.root.GetComponent <sc_object>())
									{
										// Objects and animals are looked up on the hit root;
										// objects take half of info[0] and animals all of it, both
										// pushed along this unit's forward.
										col.transform.root.GetComponent <sc_object>().Damage (weapon_current.info.info [0] / 2, transform.TransformDirection (Vector3.forward));
										kick = true;
									}
									else if (col.transform.root.GetComponent <sc_animal>())
									{
										col.transform.root.GetComponent <sc_animal>().Damage (weapon_current.info.info [0], transform.TransformDirection (Vector3.forward));
										kick = true;
									}
								}	
							}
							if (shield_collider)
							{
								shield_collider.gameObject.layer = 0;
							}
						}
					}
					// The melee attack ends at 0.8 of the state even if nothing was hit.
					if (anim_state.normalizedTime > 0.8 && anim_state.IsName ("attack_" + attack_num))
					{
						AttackFalse ();
					}

				}
				else if (weapon_current.type == 1)
				{
					// The arrow model on the right hand appears between 0.15 and 0.2 of the bow
					// state.
					if (anim_state.normalizedTime > 0.15 && anim_state.normalizedTime < 0.2 && 
					    anim_state.IsName ("attack_" + attack_num) && !weapon_current.temp_object.gameObject.active && !kick)
					{
						BowReleaseSound ();
						weapon_current.temp_object.gameObject.SetActive (true);
					}
					if (anim_state.normalizedTime > 0.5 && anim_state.normalizedTime < 0.6 
					    && anim_state.IsName ("attack_" + attack_num) && !kick)
					{
						// Between 0.5 and 0.6 the arrow model is hidden and one shot goes to
						// AttackArcher from 1.5 m height; the value is info[0]*5 + accuracy +
						// power, so 10*5 + 20 + 5 = 75.
						weapon_current.temp_object.gameObject.SetActive (false);
						Quaternion shot_rotation = Quaternion.LookRotation (target_position - (transform.position + new Vector3 (0, 1.5f, 0)));
						Vector3 eulerangles = shot_rotation.eulerAngles;
						script_game.AttackArcher (null, transform.position + new Vector3 (0, 1.5f, 0), eulerangles, (int)weapon_current.info.info [0] * 5 + accuracy + power, accuracy, 0);
						BowShootSound ();
						kick = true;
					}
					// The bow attack ends at 0.87, which allows the next Attack call.
					if (anim_state.normalizedTime > 0.87 && anim_state.IsName ("attack_" + attack_num))
					{
						AttackFalse ();
					}
				}
			}
		}
	}
	
	void LateUpdate ()
	{
		// Runs after animation, so for non-melee weapons this spine yaw, set to body yaw + 180,
		// replaces the animated one.
		if (weapon_current.type != 0)
		{
			spine_1.eulerAngles = new Vector3 (spine_1.eulerAngles.x, transform.eulerAngles.y + 180, spine_1.eulerAngles.z);
		}
	}
	
	void OnCollisionEnter (Collision _collision)
	{
		// Any contact sets the flag and any exit clears it, so leaving one of several contacts
		// also clears it.
		collision = true;
	}
	
	void OnCollisionExit (Collision _collision)
	{
		collision = false;
	}
	
	void MoveFalse ()
	{
		run = false;
	}
	
	void Idle ()
	{
	}
	
	// ФУНКЦИЯ ОТВЕЧАЮЩАЯ ЗА ПОВОРОТ МОДЕЛИ //
	public void RotateTo (float _rotation)
	{
		// Only the yaw of the slerped rotation is applied; the transform's pitch and roll are
		// kept.
		Quaternion face_rot = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, _rotation, 0), rotation_speed * Time.deltaTime);
		Vector3 eular = face_rot.eulerAngles;
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, eular.y, transform.eulerAngles.z);
	}
	
	// ДВИЖЕНИЕ -> | ФУНКЦИЯ |
	public void Run (Vector3 _direction, float _rotation_y, bool _hit)
	{
		// Stores the request only; Update applies it on the next frame.
		rotation = _rotation_y;
		direction_temp = _direction;
		run = true;
	}
	
	// ЗВУК ШАГА //////////////////////////////////////////////////////////////////////////
	private void PlaySoundStep ()
	{
		// Only the player produces step sounds.
		if (!player)
		{
			return;
		}
		audio_source.clip = script_game.sound_step_default [Random.Range (0, script_game.sound_step_default.Length)];
		// The default clip is replaced by the one for the ground collider's material; terrain
		// keeps the default, and names carry the " (Instance)" suffix Unity adds to per-collider
		// material copies.
		if (hit.collider && (hit.collider).GetType () != typeof (TerrainCollider) && hit.collider.material)
		{
			if (hit.collider.material.name == "Metal (Instance)")
			{
				audio_source.clip = script_game.sound_step_metal [Random.Range (0, script_game.sound_step_metal.Length)];
			}
			else if (hit.collider.material.name == "Wood (Instance)")
			{
				audio_source.clip = script_game.sound_step_wood [Random.Range (0, script_game.sound_step_wood.Length)];
			}
			else if (hit.collider.material.name == "Water (Instance)")
			{
				audio_source.clip = script_game.sound_step_water [Random.Range (0, script_game.sound_step_water.Length)];
			}
		}
		audio_source.Play ();
	}
	
	// АТАКА ///////////////////////////////////////////////////////////////////////////////
	public void Attack ()
	{
		// Ignored while an attack runs. Melee picks a random animation from the weapon's list,
		// plays the attack voice after 0.5 s and drops the guard; the bow always uses the first
		// animation.
		if (!attack)
		{
			if (weapon_current.type == 0)
			{
				attack_num = weapon_current.anim [Random.Range (0, weapon_current.anim.Count)];
				animator.SetInteger ("attack", attack_num);
				animator.SetBool ("weapon_hit", false);
				Invoke ("AttackSound", 0.5f);
				animator.SetBool ("defence", false);
				defence = false;
			}
			else if (weapon_current.type == 1)
			{
				attack_num = weapon_current.anim [0];
				animator.SetInteger ("attack", attack_num);
			}
			attack = true;
		}
	}
	
	// ЗВУК АТАКИ /////////////////////////////////////////////////////////////////////////
	private void AttackSound ()
	{
		if (unit.man)
		{
			AudioSource.PlayClipAtPoint (script_game.sound_man_attack [Random.Range (0, script_game.sound_man_attack.Length)], transform.position, 1);
		}
		else
		{
			AudioSource.PlayClipAtPoint (script_game.sound_woman_attack [Random.Range (0, script_game.sound_woman_attack.Length)], transform.position, 1);
		}
	}
	
	// ЗВУК УРОНА /////////////////////////////////////////////////////////////////////////
	private void DamageSound (int _material)
	{
		// _material indexes sound_damage; Random.Range(0, 2) yields 0 or 1, so a pain cry follows
		// 0.5 s later half of the time.
		AudioSource.PlayClipAtPoint (script_game.sound_damage [_material].sound [Random.Range (0, script_game.sound_damage [_material].sound.Count)], transform.position, 1);
		int ran = Random.Range (0, 2);
		if (ran == 0)
		{
			Invoke ("HitSound", 0.5f);
		}
	}
	
	// ЗВУК БОЛИ //////////////////////////////////////////////////////////////////////////
	private void HitSound ()
	{
		if (unit.man)
		{
			AudioSource.PlayClipAtPoint (script_game.sound_man_damage [Random.Range (0, script_game.sound_man_damage.Length)], transform.position, 1);
		}
		else
		{
			AudioSource.PlayClipAtPoint (script_game.sound_woman_damage [Random.Range (0, script_game.sound_woman_damage.Length)], transform.position, 1);
		}
	}
	
	// ЗВУК ВЫПУСТИТЬ СТРЕЛУ /////////////////////////////////////////////////////////////////////
	private void BowReleaseSound ()
	{
		AudioSource.PlayClipAtPoint (script_game.sound_release_bow [Random.Range (0, script_game.sound_release_bow.Length)], transform.position, 1);
	}
	
	// ЗВУК ВЫСТРЕЛИТЬ В ЦЕЛЬ ////////////////////////////////////////////////////////////////
	private void BowShootSound ()
	{
		AudioSource.PlayClipAtPoint (script_game.sound_shot_bow [Random.Range (0, script_game.sound_shot_bow.Length)], transform.position, 1);
	}
	
	// ЗАЩИТА -> | ФУНКЦИЯ |
	public void Defence (bool _defence = false)
	{
		// Works only with a visible shield and a melee weapon, and not during an attack; with no
		// argument it toggles, with true it forces the guard on.
		if (!attack && shield && shield.gameObject.active && weapon_current.type == 0)
		{
			defence = !defence;
			if (_defence)
			{
				defence = true;
			}
			animator.SetBool ("defence", defence);
		}
	}
	
	// ПРЕКРАТИТЬ АТАКУ ///////////////////////////////////////////////////////////////////
	void AttackFalse ()
	{
		// Resets every attack flag so Attack can start a new one.
		animator.SetInteger ("attack", 0);
		kick = false;
		attack = false;
		can_attack = false;
	}
	
	// ПОЛУЧИТЬ УРОН -> | ФУНКЦИЯ |
	public void Damage (float _power, Vector3 _position, int _material, Transform _killer)
	{
		if (!death)
		{
			sc_man script_man = null;
			// ypos is how far the hit point lies below 1.9 m above the pivot; a hit 1.4 m up gives
			// 0.5, and the damage is divided by 1.5.
			float ypos = transform.position.y + 1.9f - _position.y;
			// Random value from power to 1.5× power, divided by the armor and height factors;
			// power 30, armor 50 and ypos 0.5 give 30–45 / 2 / 1.5 = 10–15.
			float damage = Random.Range (_power, _power * 1.5f) / (1 + armor / 50) / (1 + ypos);
			// The attacker becomes wanted if it already is or if this unit's type is 1, and is
			// remembered as enemy.
			if (_killer)
			{
				script_man = _killer.GetComponent <sc_man>();
				if (script_man.wanted || unit.type == 1)
				{
					script_man.Wanted ();
				}
				enemy = _killer;
			}
			if (script_man && script_man.player)
			{
				// A player attacker gains experience of a tenth of the damage dealt.
				script_game.AddExperience ((int)damage / 10);
			}
			health -= (int)damage;
			DamageSound (_material);
			if (health <= 0)
			{
				// Killing a team 0 unit always makes the killer wanted.
				if (_killer && team == 0)
				{
					script_man.Wanted ();
				}
				if (script_man)
				{
					if (script_man.player)
					{
						if (script_game.add_money_kill)
						{
							// Money is a random integer from 50 + armor/2 up to, but not
							// including, 60 + armor, times level.
							script_game.transform.GetComponent <sc_player>().AddMoney (Random.Range (50 + (int)armor / 2, 60 + (int)armor) * level, true);
						}
						script_game.AddExperience (level * 7);
						script_game.AddToInventoryDeath (realy_armor [Random.Range (0, realy_armor.Length)]);
					}
					else if (script_fight)
					{
						// Non-player killers earn fight experience through script_fight instead.
						script_fight.AddExperience (script_man.fight_unit, level * 10);
					}
				}
				Death (_position);
			}
		}
	}
	
	// ПОЛУЧИТЬ УРОН ОТ ЩИТА -> | ФУНКЦИЯ |
	public void ShieldDamage (int _power, int _material)
	{
		if (shield)
		{
			// The material picks the impact sound from sound_shield_damage.
			AudioSource.PlayClipAtPoint (script_game.sound_shield_damage [_material].sound [Random.Range (0, script_game.sound_shield_damage [_material].sound.Count)], transform.position, 1);
			if (!full)
			{
				shield_health -= Random.Range (_power, _power / 3);
			}
			// When the shield's health runs out, the guard drops and script_game destroys the
			// shield.
			if (shield_health <= 0)
			{
				animator.SetBool ("defence", false);
				defence = false;
				script_game.DestroyShield (shield);
			}
		}
	}
	
	/////////////////////////////
	// НМЕРТЬ /////////////////
	///////////////////////////
	public void Death (Vector3 _position)
	{
		if (!death)
		{
			int rand = 1;
			// Angle between facing and the horizontal direction to the hit point: under 90
			// degrees, a frontal hit, selects death animation 2, otherwise 1.
			float angle = Vector3.Angle (transform.TransformDirection (Vector3.forward), new Vector3 (_position.x, transform.position.y, _position.z) - transform.position);
			if (angle < 90)
			{
				rand = 2;
			}
			animator.SetInteger ("death", rand);
			animator.SetBool ("defence", false);
			animator.SetInteger ("attack", 0);
			// Unregisters from the lists Start added it to and moves it to death_units.
			script_game.units.Remove (transform);
			script_game.team_units [team]._transform.Remove (transform);
			script_game.death_units.Add (transform);
			death = true;
			// AI components are removed so nothing keeps steering the body.
			if (GetComponent <sc_bot>())
			{
				Destroy (GetComponent <sc_bot>());
			}
			if (GetComponent <sc_solder>())
			{
				Destroy (GetComponent <sc_solder>());
			}
			else if (GetComponent <sc_warder>())
			{
				Destroy (GetComponent <sc_warder>());
			}
			if (player)
			{
				script_game.PlayerDeath ();
			}
			// Collider and rigidbody are removed and the component is disabled, which stops
			// Update; the Invoke-based sink still runs.
			Destroy (collider);
			Destroy (rigidbody);
			enabled = false;
			if (!player)
			{
				// Non-player bodies are destroyed after 20 s; the player's body stays.
				Destroy (gameObject, 20);
			}
			Invoke ("DeathProcess", 5);
			if (unit.man)
			{
				AudioSource.PlayClipAtPoint (script_game.sound_man_death [Random.Range (0, script_game.sound_man_death.Length)], transform.position, 1);
			}
			else
			{
				AudioSource.PlayClipAtPoint (script_game.sound_woman_death [Random.Range (0, script_game.sound_woman_death.Length)], transform.position, 1);
			}
			if (script_fight)
			{
				script_fight.DeathUnit (fight_unit);
			}
		}
	}

	
	// ПОЛУЧИТЬ МОДЕЛЬ /////////////////////////////////////////////////////////////////////
	public void CreateUnit (ClassGlobalUnit _unit)
	{
		// body[0] lists head variants and body[1] hair variants; both default to 1 when body is
		// empty.
		int rand_head = 1;
		if (_unit.body.Length > 0)
		{
			rand_head = _unit.body [0].value [Random.Range (0, _unit.body [0].value.Length)];
		}
		int rand_hair = 1;
		if (_unit.body.Length > 0)
		{
			rand_hair = _unit.body [1].value [Random.Range (0, _unit.body [1].value.Length)];
		}

		realy_armor = new int[5];
		
		// armor entries 0..5 are helmet, suit, shoes, shield and weapon slots 0 and 1, each rolled
		// at random; index 0 means none.
		int rand_helmet = _unit.armor [0].value [Random.Range (0, _unit.armor [0].value.Length)];
		int rand_suit = _unit.armor [1].value [Random.Range (0, _unit.armor [1].value.Length)];
		int rand_shoes = _unit.armor [2].value [Random.Range (0, _unit.armor [2].value.Length)];
		int rand_shield = _unit.armor [3].value [Random.Range (0, _unit.armor [3].value.Length)];
		int rand_weapon_0 = _unit.armor [4].value [Random.Range (0, _unit.armor [4].value.Length)];
		int rand_weapon_1 = _unit.armor [5].value [Random.Range (0, _unit.armor [5].value.Length)];
		realy_armor [0] = rand_helmet;
		realy_armor [1] = rand_weapon_1;
		realy_armor [2] = rand_shoes;
		realy_armor [3] = rand_shield;
		realy_armor [4] = rand_weapon_0;
		
		shield_num = rand_shield;
		// Suit 0 and shoes 0 become entries 100 and 101, so a body and feet model always exist.
		if (rand_suit == 0)
		{
			rand_suit = 100;
		}
		if (rand_shoes == 0)
		{
			rand_shoes = 101;
		}
		full = script_info.objects [rand_suit].value [0];
		body = Instantiate (script_info.objects [rand_suit].objects [0]) as Transform;
		body.parent = transform;
		body.localPosition = Vector3.zero;
		body.localEulerAngles = new Vector3 (0, 0, 0);
		
		// Bones must be found before any CreateArmor call that uses them.
		FindBones (body);
		if (!full)
		{
			CreateArmor (script_info.hand [0], hand_l);
			CreateArmor (script_info.hand [1], hand_r);
			CreateArmor (script_info.objects [rand_shoes].objects [0], foot_l);
			CreateArmor (script_info.objects [rand_shoes].objects [1], foot_r);
		}

		// A helmet takes priority over hair; units with the full flag get no hair.
		if (rand_helmet > 0)
		{
			CreateArmor (script_info.objects [rand_helmet].objects [0], head);
		}
		else if (rand_hair > 0 && !full)
		{
			Transform hair = CreateArmor (script_info.hair [rand_hair], head);
			Color color = script_game.color_hair [Random.Range (0, script_game.color_hair.Length)];
			if (player)
			{
				// The player always gets hair colour 7.
				color = script_game.color_hair [7];
			}
			hair.GetChild (0).renderer.material.color = color;
			hair.GetChild (1).renderer.material.color = color;
		}
		// The bare head is shown when there is no helmet or the helmet entry's value[0] is set.
		if (script_info.objects [rand_helmet].value [0] || rand_helmet == 0)
		{
			if (!full)
			{
				CreateArmor (script_info.head [rand_head], head);
			}
		}
		// Entry 0 is also read here, so with no helmet its info[0] still adds to armor.
		armor += script_info.objects [rand_helmet].info [0];
		armor += script_info.objects [rand_suit].info [0];
		armor += script_info.objects [rand_shoes].info [0];
		
		CreateShield (rand_shield);
		
		// AddWeapon skips index 0, so if slot 0 is empty the slot-1 weapon becomes list entry 0
		// and is selected.
		AddWeapon (rand_weapon_0, 0);
		AddWeapon (rand_weapon_1, 1);
		WeaponSelect (0);
	}
	
	// ПОЛУЧИТЬ ЩИТ /////////////////////////////////////////////////////////////////////
	public void CreateShield (int _index)
	{
		// Creates a shield only while none exists, with health from info[0], attached to the left
		// forearm; full units keep the collider but hide the model root.
		if (_index > 0 && !shield)
		{
			shield_health = (int)script_info.objects [_index].info [0];
			shield = CreateArmor (script_info.objects [_index].objects [0], fofearm_l);
			shield_collider = shield.FindChild ("collider");
			if (full)
			{
				shield.FindChild ("root").gameObject.SetActive (false);
			}
		}
	}
	
	// СОЗДАТЬ ОПРЕДЕЛЕННЫЙ ЩИТ //
	public void CreateCurrentShield ()
	{
		CreateShield (shield_num);
	}
	
	// ДОБАВИТЬ ОРУЖИЕ /////////////////////////////////////////////////////////////////////
	public void AddWeapon (int _index, int _type)
	{
		// Type 0 places the melee model on the right item bone. Type 1 adds hand and back models
		// (not for full units) and a hidden arrow on the right item bone as temp_object. The
		// animation list is copied from weapon_anim by the entry's type2.
		if (_index != 0)
		{
			Transform _transform;
			ClassWeapon sub_weapon = new ClassWeapon ();
			if (_type == 0 && !full)
			{
				_transform = CreateArmor (script_info.objects [_index].objects [0], item_r);
				sub_weapon.objects.Add (_transform);
			}
			else if (_type == 1)
			{
				if (!full)
				{
					_transform = CreateArmor (script_info.objects [_index].objects [0], item_l);
					sub_weapon.objects.Add (_transform);
					_transform = CreateArmor (script_info.objects [_index].objects [1], spine_2);
					sub_weapon.objects.Add (_transform);
				}
				_transform = CreateArmor (script_info.objects [_index].objects [2], item_r);
				sub_weapon.temp_object = _transform;
				_transform.gameObject.SetActive (false);
			}
			sub_weapon.type = _type;
			sub_weapon.index = _index;
			sub_weapon.info = script_info.objects [_index];
			for (int i = 0; i < script_info.weapon_anim [script_info.objects [_index].type2].value.Length; i++)
			{
				sub_weapon.anim.Add (script_info.weapon_anim [script_info.objects [_index].type2].value [i]);
			}
			weapon.Add (sub_weapon);
		}
	}
	
	// ВЫБРАТЬ ОРУЖИЕ /////////////////////////////////////////////////////////////////////
	public void WeaponSelect (int _index)
	{
		// An empty list leaves weapon_current unchanged; otherwise _index must be in range.
		if (weapon.Count <= 0)
		{
			return;
		}
		// Shows the chosen weapon's models and hides all others, along with every arrow.
		for (int i = 0; i < weapon.Count; i++)
		{
			for (int s = 0; s < weapon [i].objects.Count; s++)
			{
				if (i == _index && weapon [i].objects [s])
				{
					weapon [i].objects [s].gameObject.SetActive (true);
				}
				else if (weapon [i].objects [s])
				{
					weapon [i].objects [s].gameObject.SetActive (false);
				}
				if (weapon [i].temp_object)
				{
					weapon [i].temp_object.gameObject.SetActive (false);
				}
			}
		}
		if (shield)
		{
			// The shield is visible only for weapons with type2 0, 1 or 4.
			if (weapon [_index].info.type2 == 0 || weapon [_index].info.type2 == 4 || weapon [_index].info.type2 == 1)
			{
				shield.gameObject.SetActive (true);
			}
			else
			{
				shield.gameObject.SetActive (false);
			}
		}
		script_game.WeaponSelect (transform.position);
		weapon_current = weapon [_index];
		weapon_index = _index;
	}
	
	// УДАЛИТЬ ОРУЖИЕ //
	public void WeaponDelete (int _index)
	{
		// Destroys the weapon's models except the shield, removes the entry, then selects the next
		// slot; with 3 weapons left, index 1 goes to 2 and index 2 wraps to 0.
		for (int i = 0; i < weapon [_index].objects.Count; i++)
		{
			if (weapon [_index].objects [i] && weapon [_index].objects [i] != shield)
			{
				Destroy (weapon [_index].objects [i].gameObject);
			}
		}
		weapon.RemoveAt (_index);
		weapon_index = weapon_index + 1 < weapon.Count ? weapon_index + 1 : 0;
		WeaponSelect (weapon_index);
	}
	
	// УДАЛИТЬ ЩИТ //
	public void ShieldDelete ()
	{
		if (shield)
		{
			Destroy (shield.gameObject);
		}
	}
	
	// ВЫБОР ОРУЖИЯ /////////////////////////////////////////////////////////////////////
	public void NextWeapon (bool _next)
	{
		// Blocked while attacking or guarding; the index wraps around in both directions.
		if (!attack && !defence)
		{
			if (_next)
			{
				weapon_index ++;
				if (weapon_index >= weapon.Count)
				{
					weapon_index = 0;
				}
			}
			else
			{
				weapon_index --;
				if (weapon_index < 0)
				{
					weapon_index = weapon.Count - 1;
				}
			}
			WeaponSelect (weapon_index);
		}
	}
	
	///////////////////////////
	// ПОИСК КОСТЕЙ /////////
	/////////////////////////
	void FindBones (Transform _unit)
	{
		// The body prefab must contain exactly this hierarchy below "abdomen".
		pelvus = _unit.FindChild ("abdomen");
		spine_1 = pelvus.FindChild ("spine");
		foot_l = pelvus.FindChild ("thigh.L").FindChild ("calf.L");
		foot_r = pelvus.FindChild ("thigh.R").FindChild ("calf.R");
		spine_2 = spine_1.FindChild ("thorax");
		head = spine_2.FindChild ("head");
		fofearm_l = spine_2.FindChild ("shoulder.L").FindChild ("upperarm.L").FindChild ("forearm.L");
		fofearm_r = spine_2.FindChild ("shoulder.R").FindChild ("upperarm.R").FindChild ("forearm.R");
		hand_l = fofearm_l.FindChild ("hand.L");
		hand_r = fofearm_r.FindChild ("hand.R");
		item_l = hand_l.FindChild ("item.L");
		item_r = hand_r.FindChild ("item.R");
		point_0 = spine_1.FindChild ("point_0");
	}
	
	////////////////////////////
	// СОЗДАТЬ ЧТО НИБУДЬ ///
	//////////////////////////
	public Transform CreateArmor (Transform _object, Transform _bone)
	{
		Transform sub;
		// The copy sits at the bone's origin with zero local rotation and follows the bone.
		sub = Instantiate (_object) as Transform;
		sub.parent = _bone;
		sub.localPosition = Vector3.zero;
		sub.localEulerAngles = Vector3.zero;
		return sub;
	}
	
	/////////////////////////////////
	// ИНФОРМАЦИЯ О ПОПАДАНИИ ///
	///////////////////////////////
	public void HitTarget (Transform _bullet, Transform _hit)
	{
		// Forwards the hit report to script_game with this unit as shooter.
		script_game.HitTarget (transform, _bullet, _hit);
	}
	
	///////////////////////////////
	// БАНДИТ! СТЭЙТ БАНДИТА ///
	/////////////////////////////
	public void Wanted ()
	{
		// Added to bandits only on the first call; repeated calls only restart the timer.
		if (!wanted)
		{
			script_game.bandits.Add (transform);
		}
		wanted = true;
		wanted_timer = wanted_timer_max;
	}
	
	///////////////////////////////////////
	// ДИРЕКЦИЯ, ЕСЛИ ЭТО МАТЕМАТИКА ///
	/////////////////////////////////////
	Vector3 Direction (Vector3 _rot)
	{
		// Builds a vector from quaternion components; zero rotation returns (0, 0, 1) and a yaw of
		// 90 degrees returns (-1, 0, 0).
		Quaternion newQ = Quaternion.Euler (_rot);
		Vector3 localForward;
		localForward.x = (2 * (newQ.x * newQ.z - newQ.y * newQ.w));
		localForward.z = 2 * (newQ.z * newQ.z + newQ.w * newQ.w) - 1;
		localForward.y = (2 * (newQ.y * newQ.z + newQ.x * newQ.w));
		return localForward;
	}
	
	///////////////////////////////////////
	// ЛОКАШЬНАЯ СКОРОСТЬ, ЕСЛИ ЭТО МАТЕМАТИКА ///
	/////////////////////////////////////
	Vector3 LocalVelocity (Vector3 _vel, Vector3 _rot)
	{
		// Subtracts _rot from the Euler rotation that turns forward onto _vel, then converts it
		// with Direction.
		Vector3 localRot = (Quaternion.FromToRotation (Vector3.forward, _vel)).eulerAngles - _rot;
		return Direction (localRot);
	}
	
	///////////////////////////////////////
	// ПРОЦЕСС СМЕРТИ ///
	/////////////////////////////////////
	void DeathProcess ()
	{
		// Reschedules itself every 0.1 s and lowers the body 0.005 m each time, 5 cm per second,
		// until the object is destroyed.
		Invoke ("DeathProcess", 0.1f);
		transform.position += new Vector3 (0, -0.005f, 0);
	}
}
