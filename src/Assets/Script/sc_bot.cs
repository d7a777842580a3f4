/*
 * Steers an sc_man under AI control, each frame either fighting the current enemy or moving toward
 * a chosen point. Start adds an optional NavMeshAgent and schedules AfterStart and
 * FindTargetPosition with Invoke. FindTargetPosition then reschedules itself, picks a random unit
 * of the opposing team, and either asks the agent for a path or heads straight for that unit. Once
 * the agent has a path, Update copies its corners into points a single time and walks them in
 * order. Melee combines random footwork, timed attacks and chance-based blocking, while ranged
 * combat aims above the enemy and calls Attack every frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class sc_bot : MonoBehaviour {
	public bool can_command = true;
	public Transform enemy;
	public Transform enemy_target;
	public Transform enemy_target2;
	public Transform squad_target;
	public bool can_attack;
	public bool tactic_defence;
	public bool walk;
	public bool other_doing;
	public bool castle;
	public bool target;
	public int weapon_current;
	/// <summary>
	/// Derived in Start as Abs(team-1), so team 0 maps to 1, team 1 maps to 0, and team 2 maps to
	/// 1.
	/// </summary>
	public int team_enemy;
	/// <summary>
	/// Ground-level copies of the agent's path corners; point_num is the index of the corner
	/// currently being walked to.
	/// </summary>
	public List<Vector3> points = new List<Vector3>();
	public Vector3[] corners;
	private sc_game script_game;
	private sc_man script_man;
	public sc_man script_man_enemy;
	private NavMeshAgent script_nma;
	[HideInInspector]
	public sc_fight script_fight;
	/// <summary>
	/// Stays 0 until AfterStart sets it to 1, and Update only runs toward a target point while it
	/// is non-zero.
	/// </summary>
	public int doing;
	public int point_num;
	public int tactic_team;
	private float timer;
	private float timer_max = 1f;
	private float rate_timer;
	private float rate_timer_max = 1f;
	private float magnitude_timer;
	private float bot_timer;
	private float bot_timer_max = 5f;
	/// <summary>
	/// Chosen melee footwork in local space; direction_temp follows it smoothly and is the value
	/// actually passed to Run.
	/// </summary>
	private Vector3 direction = Vector3.forward;
	private Vector3 direction_temp;
	public Vector3 target_position;
	public Vector3 point_position;
	private bool defence;
	private bool have_point;
	public bool create_path;
	private Transform _transform;
	private Rigidbody _rigidbody;

	void Start(){
		_transform = transform;
		_rigidbody = rigidbody;
		script_game = GameObject.Find("Game").GetComponent<sc_game>();
		script_man = GetComponent<sc_man>();
		if(script_game.navmesh){
			// The agent only plans paths: with updatePosition and updateRotation off, the
			// Rigidbody-driven man still moves the transform, so GoNMA has to Warp the agent to it
			// before every query.
			script_nma = gameObject.AddComponent(typeof(NavMeshAgent)) as NavMeshAgent;
			script_nma.updatePosition = false;
			script_nma.updateRotation = false;
			script_nma.radius = 0.2f;
		}
		team_enemy = Mathf.Abs(script_man.team-1);
		Invoke("AfterStart",1f);
		// Castle attackers who are not on the tactic team wait 10–15 s before their first search,
		// while everyone else starts after 1–5 s.
		if(castle && tactic_team != script_man.team){
			Invoke("FindTargetPosition",UnityEngine.Random.Range(10f,15f));
		}else{
			Invoke("FindTargetPosition",UnityEngine.Random.Range(1f,5f));
		}
	} 

	void AfterStart(){
		// Prefers the second weapon whenever more than one is carried.
		if(script_man.weapon.Count>1){
			weapon_current = 1;
		}
		script_man.WeaponSelect(weapon_current);
		if(script_man.weapon_current.type==0){
			script_man.Defence(false);
		}
		if(tactic_defence){
			TacticDefence();
		}
		doing = 1;
		bot_timer_max = UnityEngine.Random.Range(5f,20f);
	}

	void Update () {
		if(!script_game.pause){
			// An enemy is engaged if a target override is set, or if its sc_man still exists and
			// is enabled; otherwise the bot walks toward its point.
			if((!enemy_target && enemy && script_man_enemy && script_man_enemy.enabled) || (enemy_target && enemy)){
				Vector3 relativePos = enemy.position - _transform.position;
				Quaternion rotation = Quaternion.LookRotation(relativePos);
				Vector3 angle = rotation.eulerAngles;
				float distance = Vector3.Distance(enemy.position,_transform.position);
				if(script_man.weapon_current.type==0 && script_man_enemy){
					script_man.target_position = enemy.position+new Vector3(0,1.5f,0);
					// Footwork is used only when closer than 10 units and the enemy is moving at
					// 4.5 or less; otherwise the bot runs straight at it.
					if(distance<10 && enemy.rigidbody.velocity.magnitude<=4.5f){
						if(script_man.runing){
							script_man.runing = false;
						}
						// Inside weapon reach, the bot backs off unless it is already stepping
						// back or sideways.
						if(distance<script_man.weapon_current.info.info[1] && direction != Vector3.back && direction != Vector3.left && direction != Vector3.right) {
							direction = Vector3.back;
						}
						// Stuck detection: trying to move but slower than 1 for over a second sets
						// timer to 1000, which forces a new direction on the next check.
						if(_rigidbody.velocity.magnitude<1 && direction.magnitude>0.1f){
							magnitude_timer += Time.deltaTime;
						}else{
							magnitude_timer = 0;
						}
						if(magnitude_timer>1){
							timer = 1000;
							magnitude_timer = 0;
						}
						timer += Time.deltaTime;
						if(timer>=timer_max){
							// Out of 12 values, 0–4 pick back, left, right or a forward diagonal
							// and hold it for 1–2 s. The other 7 pick forward and hold it for 2–5
							// s.
							int dir  = UnityEngine.Random.Range(0,12);
							timer_max = UnityEngine.Random.Range(1f,2f);
							if(dir == 0){
								direction = Vector3.back;
							}else if(dir == 1){
								direction = Vector3.left;
							}else if(dir == 2){
								direction = Vector3.right;
							}else if(dir == 3){
								direction = new Vector3(1,0,1);
							}else if(dir == 4){
								direction = new Vector3(-1,0,1);
							}else{
								direction = Vector3.forward;
								timer_max = UnityEngine.Random.Range(2f,5f);
							}
							timer = 0;
						}
					}else{
						if(!script_man.runing && !other_doing){
							script_man.runing = true;
						}
						direction = Vector3.forward;
					}
					// At 5*deltaTime per frame, for example 60 fps, about 8% of the gap is closed
					// each frame, so direction changes ease in.
					direction_temp = Vector3.Lerp(direction_temp,direction,5*Time.deltaTime);
					rate_timer += Time.deltaTime;
					// Every 0.5–1 s an attack is allowed again and the block roll is reset, so
					// blocking is tried at most once per period.
					if(rate_timer>=rate_timer_max){
						can_attack = true;
						defence = false;
						rate_timer = 0;
						rate_timer_max = UnityEngine.Random.Range(0.5f,1f);
					}
					// Blocking is considered only when the enemy can attack, is within its reach
					// plus 1.5, and faces this bot within 20 degrees. A roll of 0–99 at or below
					// defence_num calls Defence(false).
					if(script_man_enemy.can_attack && distance<script_man_enemy.weapon_current.info.info[1]+1.5f && Vector3.Angle(enemy.TransformDirection(Vector3.forward),_transform.position-enemy.position)<20){
						if(!script_man.defence && !defence){
							int rand =  UnityEngine.Random.Range(0,100);
							defence = true;
							if(rand<=script_man.defence_num){
								script_man.Defence(false);
								can_attack = true;
							}
						}
					}else if(can_attack && distance<script_man.weapon_current.info.info[1]+1.2f){
						// Reached only if no block check applied, with the bot within its own
						// reach plus 1.2.
						script_man.Attack();
						can_attack = false;
					}
					// Within reach plus 0.8 while facing forward, the bot stops advancing, but any
					// back or side step is still carried out.
					if(distance>script_man.weapon_current.info.info[1]+0.8f || direction != Vector3.forward){
						script_man.Run(direction_temp,angle.y,false);
					}
				}else if(script_man.weapon_current.type==1){
					// Aim point is raised by distance²/870, for example 30 units gives 900/870 ≈
					// 1.03. It is enlarged when the enemy is more than 15 above and reduced when
					// more than 5 below.
					float pot2_y = (enemy.position.y-_transform.position.y)*(enemy.position.y-_transform.position.y)/1800;
					float pot2 = distance*distance/870;
					if(enemy.position.y-_transform.position.y>15){
						pot2*=1+Mathf.Abs(enemy.position.y-_transform.position.y)/410;
					}else if(enemy.position.y-_transform.position.y<-5){
						pot2/=1+Mathf.Abs(enemy.position.y-_transform.position.y)/450;
					}
					script_man.target_position = enemy.position + new Vector3(0,pot2,0);
					script_man.Attack();
					// After a shot, castle attackers outside tactic defence drop the enemy and go
					// back to their route.
					if(script_man.kick){
						if(castle && !tactic_defence){
							if(script_man.team != tactic_team){
								enemy = null;
							}
						}
					}
				}
			}else{
				// Arrival is tested on the horizontal plane only, so a point on a slope is still
				// counted as reached.
				if(target){
					if(squad_target){
						point_position = squad_target.position;
					}
					Vector3 relativePos = point_position - _transform.position;
					Quaternion rotation = Quaternion.LookRotation(relativePos);
					Vector3 angle = rotation.eulerAngles;
					float distance = Vector3.Distance(new Vector3(point_position.x,0,point_position.z),new Vector3(_transform.position.x,0,_transform.position.z));
					if(distance<0.5f){
						if(have_point){
							NextNMAPoint();
						}else if(squad_target){
							script_man.RotateTo(squad_target.eulerAngles.y);
						}
					}else{
						if(doing != 0){
							script_man.Run(Vector3.forward,angle.y,false);
						}
					}
				}
			}

			// The agent may finish its path on a later frame, so the flag is polled here until
			// CreatePath accepts a path.
			if(create_path && script_nma.hasPath && script_nma.path.corners.Length>1){
				CreatePath();
			}
			// Castle attackers hold their tactic position until the fight allows attacking.
			if(castle && tactic_defence && tactic_team != script_man.team){
				if(script_fight.can_attack){
					tactic_defence = false;
				}
			}
		}
	}

	void Stop(){
	}

	public void FindTargetPosition(){
		// Rescheduled first, so the early return below does not end the 5–10 s loop.
		Invoke("FindTargetPosition",UnityEngine.Random.Range(5f,10f));
		if(!tactic_defence){
			if(script_game.team_units[team_enemy]._transform.Count<=0){
				return;
			}
		}
		// A unit chosen earlier keeps being followed until it is destroyed. Tactic-defence bots
		// keep the target_position that TacticDefence assigned.
		if(!other_doing){
			if(!tactic_defence){
				if(!enemy_target2){
					enemy_target2 = script_game.team_units[team_enemy]._transform[UnityEngine.Random.Range(0,script_game.team_units[team_enemy]._transform.Count)];
				}
			}
				if(enemy_target2){
					target_position = enemy_target2.position;
				}
				if(script_game.navmesh){
					GoNMA();
				}else{
					point_position = target_position;
					target = true;
				}
		}
	}

	Vector3 PositionNormal(Vector3 _position){
		RaycastHit hit;
		Vector3 position = _position;
		// Snaps a point to the ground within 10 units below it; with no hit the point is kept as
		// is.
		if(Physics.Raycast (_position , Vector3.down, out hit, 10)){
			position = hit.point;
		}
		return position;
	}

	void NextNMAPoint(){
		// After the last corner have_point turns false, and the bot then stays at that point.
		if(point_num<points.Count-1){
			point_num++;
			point_position = PositionNormal(points[point_num]);
		}else{
			have_point = false;
		}

	}

	void GoNMA(){
		script_nma.Warp(_transform.position);
		script_nma.SetDestination(target_position);
		create_path = true;
	}

	void CreatePath(){
		// Returns without clearing create_path when the first two corners are under 0.5 apart, so
		// Update retries on the next frame.
		if((script_nma.path.corners[0]-script_nma.path.corners[1]).magnitude<0.5f){
			return;
		}
		points.Clear();
		point_num = 0;
		for(int i=0;i<script_nma.path.corners.Length;i++){
			points.Add(script_nma.path.corners[i]);
		}
		// The route restarts at corner 0, which for a NavMesh path is its start, so the next
		// corner follows almost at once.
		point_position = PositionNormal(points[0]);
		have_point = true;
		target = true;
		create_path = false;
	}

	void TacticDefence(){
		if(script_man.team == tactic_team){
			if(script_man.weapon_current.type==0){
				// Each call takes the next free slot from the shared sc_fight lists and advances
				// its counter, so bots on the same side get different positions.
				target_position = script_fight.points_sworder[script_fight.sworder_num];
				script_fight.sworder_num++;
			}else{
				target_position = script_fight.points_archer[script_fight.archer_num];
				script_fight.archer_num++;
			}
			
		}else{
			target_position = script_fight.points_attack[script_fight.attack_num];
			script_fight.attack_num++;
		}
	}
}
