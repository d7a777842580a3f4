/*
 * Steers an sc_man_new under AI control, both for soldiers in battles and sieges and for the
 * town's people, who only walk paths. Two self-repeating Invoke loops set the goals. FindEnemy,
 * every 2 s, picks the nearest visible enemy soldier or, for ranged weapons, a siege engine.
 * FindTarget, every 5 s, picks a place to go and passes it to the NavMeshAgent. Update turns these
 * goals into Run, RotateTo, RotateVer and Kick calls each frame, and a live enemy takes precedence
 * over the movement target. Horse, foot melee and ranged fighting each use their own movement
 * patterns, chosen through horse_doing and direction_temp.
 */
using UnityEngine;

public class sc_bot_new : MonoBehaviour {
	public bool can_command = true;
	public float stop_distance = 0.5f;
	private Transform enemy;
	public bool target;
	public bool other_doing;
	public bool castle;
	public bool tactic_defence;
	private Vector3 direction;
	private Vector3 direction_temp;
	private Vector3 angle;
	private Vector3 angle_run;
	public int horse_doing = 1;
	public Vector3 target_position;
	public bool hit_man;
	public int tactic_team;
	private float distance;
	private float dir_timer;
	private float dir_timer_max;
	private float kick_timer;
	private float kick_timer_max = 1;
	private float defence_angle;
	private bool nma_go;
	private bool fight;
	private float nma_timer;
	private float hit_timer;
	private float angle_diff = 0;
	private sc_man_new script_man;
	private sc_man_new script_man_enemy;
	public sc_man_new script_man_target;
	public sc_siege script_siege;
	public sc_game script_game;
	private NavMeshAgent script_nma;
	public sc_fight script_fight;
	public Transform target_enemy;
	public Transform squad_target;

	void Start(){
		script_man = GetComponent<sc_man_new>();
		if(!script_game)script_game = GameObject.Find("Game").GetComponent<sc_game>();
		// Seconds between random changes of footwork or horse manoeuvre, redrawn after each
		// change.
		dir_timer_max = Random.Range(5f,10f);
		direction_temp = Vector3.forward;
		if(script_game.navmesh){
			script_nma = gameObject.AddComponent(typeof(NavMeshAgent)) as NavMeshAgent;
			script_nma.updatePosition = false;
			script_nma.updateRotation = false;
			// The agent only plans paths for a very small body; the man's own Rigidbody moves the
			// transform, and the agent is synchronised by Warp in GoNMA.
			script_nma.radius = 0.03f;
			script_nma.height = 0.18f;
			script_nma.stoppingDistance = 1f;
			script_nma.angularSpeed = 50000;
		}
		// FindEnemy and FindTarget each reschedule themselves, so these calls start endless loops.
		Invoke("FindEnemy",2);
		Invoke("FindTarget",Random.Range(3f,5f));
		if(tactic_defence){
			Invoke("TacticDefence",1);
		}
	}

	void Update () {
		// Town walkers skip all combat and target logic.
		if(walk && !script_game.pause){
			Walk();
			return;
		}
		if(!script_game.pause){
			if(enemy && (script_man_enemy || script_siege)){
				// An enemy soldier counts only while alive; a siege engine counts as long as it
				// exists.
				if((script_man_enemy && !script_man_enemy.death) || script_siege){
					float speed = 0;
					float speed_diff = 10;
					distance = Vector3.Distance(transform.position,enemy.position);
					angle = angle_run = Quaternion.LookRotation(enemy.position - transform.position).eulerAngles;
					angle_diff = Functions.AngleSingle180Abs(angle.y - transform.eulerAngles.y);
					direction = Vector3.Lerp(direction,direction_temp,5*Time.deltaTime);
					if(script_man.weapon_current.type==0 && script_man_enemy){
						if(script_man.horse){
							speed_diff = 20;
							if(script_man_enemy.script_horse){
								// Closing speed between the two riders, scaled down by 2.5, for
								// example 10 gives 4. It widens the distance below which the bot
								// counts as fighting.
								speed = (script_man.script_horse.rigidbody.velocity-script_man_enemy.script_horse.rigidbody.velocity).magnitude/2.5f;
							}else{
								speed = (script_man.script_horse.rigidbody.velocity-enemy.rigidbody.velocity).magnitude/2.5f;
							}
							// Aims one unit to the rider's left of the enemy, so a charge passes
							// beside the enemy instead of into it.
							angle_run = Quaternion.LookRotation(enemy.position + transform.TransformDirection(Vector3.left*1.0f) - transform.position).eulerAngles;
							// horse_doing 1 keeps charging past, 0 rides in until reach plus 0.5
							// and then stops to turn and strike, and 2 rides directly away.
							if(horse_doing==1 || (horse_doing==0 && distance>script_man.weapon_current.info.info[1]+0.5f)){
								script_man.Run(direction,angle_run.y,true);
							}else if(horse_doing==2){
								script_man.Run(direction,angle.y+180,true);
							}
						}
						// Random manoeuvres apply only within 10 units on foot or 20 on horseback;
						// farther away the bot advances straight and resets to charging.
						if(distance<speed_diff){
							dir_timer += Time.deltaTime;
							if(dir_timer>dir_timer_max){
								// Values 0–5. On horseback, 0–1 stands, 2–4 turns away only if the
								// enemy is more than 80 degrees off the bot's facing, and all
								// other cases charge. On foot, 0 stands still, 1–2 drift backward
								// and 3–5 drift forward, each with a random sideways part.
								int dir  = Random.Range(0,6);
								if(script_man.horse){
									if(dir<=1){
										horse_doing = 0;
									}else if(dir>1 && dir<=4 && angle_diff>80){
										horse_doing = 2;
									}else{
										horse_doing = 1;
									}
								}else{
									if(dir==0){
										direction_temp = Vector3.zero;
									}else if(dir>=1 && dir<3){
										direction_temp = new Vector3(Random.Range(-1.0f,1f),0,Random.Range(-1.0f,-0.5f));
									}else if(dir>=3){
										direction_temp = new Vector3(Random.Range(-1.0f,1f),0,Random.Range(0.5f,1.0f));
									}
								}
								dir_timer = 0;
								dir_timer_max = Random.Range(5f,10f);
							}
						}else{
							direction_temp = Vector3.forward;
							horse_doing = 1;
						}
						// Beyond reach plus 1.5 plus the closing speed, the bot is not fighting
						// and closes in. The fight flag is also read by FindEnemy to decide
						// whether to raise the shield.
						if(distance>script_man.weapon_current.info.info[1]+1.5f+speed){
							if(!script_man.horse){
								// While pressed against another man and still moving, the bot
								// stops pushing and resumes only after almost halting.
								if(!hit_man || rigidbody.velocity.magnitude<0.1f){
									script_man.Run(direction,angle.y,true);
								}
							}
							fight = false;
						}else{
							fight = true;
							// Too close on foot, it backs off at half speed instead of striking.
							if(!script_man.horse && distance<script_man.weapon_current.info.info[1]+0.5f){
								script_man.Run(Vector3.back*0.5f,angle.y,true);
							}else{
								if(!script_man.horse || (script_man.horse && horse_doing==0)){
									script_man.RotateTo(angle.y);
								}
								kick_timer += Time.deltaTime;
								if(script_man.horse){
									// Riders are always ready to strike, so only the 45-degree
									// facing check limits their blows.
									kick_timer = kick_timer_max+1;
								}
								if(angle_diff<45 && kick_timer>kick_timer_max){
									script_man.Kick();
									kick_timer = 0;
									// Higher level shortens the delay: level 10 gives diff 1.5 and
									// a next delay of 0.75–1.5 s, and level 25 or more gives 0, so
									// a strike on every eligible frame.
									float diff = Mathf.Clamp(2.5f-script_man.level*0.1f,0,2.5f);
									kick_timer_max = Random.Range(diff/2,diff);
								}
							}
						}
					}else if(script_man.weapon_current.type==1){
						// Same drop compensation as in sc_bot, plus a fixed 1.5 for body height in
						// the aim point.
						float pot2_y = (enemy.position.y-transform.position.y)*(enemy.position.y-transform.position.y)/1800;
						float pot2 = distance*distance/870;
						if(enemy.position.y-transform.position.y>15){
							pot2*=1.0f+Mathf.Abs(enemy.position.y-transform.position.y)/410;
						}else if(enemy.position.y-transform.position.y<-5){
							pot2/=1.0f+Mathf.Abs(enemy.position.y-transform.position.y)/450;
						}
						script_man.target_position = enemy.position + new Vector3(0,1.5f+pot2,0);
						if(script_man.horse){
							// Ranged riders move at an offset to the enemy bearing (0, ±90 or ±45
							// degrees); horse_doing 0 and 1 issue no Run, so the horse is left
							// alone.
							if(horse_doing==2){
								script_man.Run(direction,angle.y,true);
							}else if(horse_doing==3){
								script_man.Run(direction,angle.y+90,true);
							}else if(horse_doing==4){
								script_man.Run(direction,angle.y-90,true);
							}else if(horse_doing==5){
								script_man.Run(direction,angle.y+45,true);
							}else if(horse_doing==6){
								script_man.Run(direction,angle.y-45,true);
							}
							dir_timer += Time.deltaTime;
							if(dir_timer>dir_timer_max){
								// Range(0,7) gives 0–6, covering every case handled above.
								horse_doing = Random.Range(0,7);
								dir_timer = 0;
								dir_timer_max = Random.Range(5f,10f);
							}
						}else{
							script_man.RotateTo(angle.y);
						}
						// Passes the vertical aim angle and the horizontal angle relative to the
						// current facing, both through AngleSingle180, before firing with Kick.
						script_man.RotateVer(Functions.AngleSingle180(angle.x),Functions.AngleSingle180(angle.y-transform.eulerAngles.y));
						script_man.Kick();
					}
				}
			}else if(target){
				// A chased unit is followed while alive. Once dead it is dropped, unless it is the
				// game's target_point, and if the last measured distance was under 10 the bot
				// stops where it is.
				if(target_enemy){
					if(script_man_target && !script_man_target.death){
						target_position = target_enemy.position;
					}else if(target_enemy!=script_game.target_point){
						target_enemy = null;
						if(distance<10){
							target_position = transform.position;
							target = false;
						}
					}
				}else if(squad_target){
					target_position = squad_target.position;
				}
				if(other_doing){
					// Bots with other_doing measure only horizontal distance, so height
					// differences do not keep them moving.
					distance = Vector3.Distance(new Vector3(target_position.x,0,target_position.z),new Vector3(transform.position.x,0,transform.position.z));
				}else{
					distance = Vector3.Distance(target_position,transform.position);
				}
				Vector3 relativePos = target_position - transform.position;
				// LookRotation is skipped for a zero vector, and angle then keeps its previous
				// value.
				if(relativePos!=Vector3.zero){
					angle = Quaternion.LookRotation(relativePos).eulerAngles;
				}
				if(distance>stop_distance){
					// Moving again resets a defender's stop distance to 0.5. On arrival it is
					// widened to 1, so slight drift does not restart the walk.
					if(tactic_defence){
						stop_distance = 0.5f;
					}
					// The agent is used only without a squad target, and only once its path is
					// ready. The bot runs along the agent's desired velocity, or straight at the
					// target if that velocity is zero.
					if(script_nma && !squad_target){
						if(script_nma.hasPath && !script_nma.pathPending){
							nma_timer += Time.deltaTime;
							float angle_temp = 0;
							if(script_nma.desiredVelocity.normalized!=Vector3.zero){
								angle_temp = Quaternion.LookRotation(script_nma.desiredVelocity.normalized).eulerAngles.y;
							}else{
								angle_temp = angle.y;
							}
							if(!hit_man || rigidbody.velocity.magnitude<0.1f){
								script_man.Run(Vector3.forward,angle_temp,true);
							}
						}
					}else if(script_man.horse){
						// Riders turn in place until within 5 degrees of the target bearing and
						// then ride straight.
						if(Functions.AngleSingle180Abs(angle.y - transform.eulerAngles.y)<5){
							script_man.Run(Vector3.forward,angle.y,true);
						}else{
							script_man.RotateTo(angle.y);
						}
					}else{
						script_man.Run(Vector3.forward,angle.y,true);
					}
				}else{
					// On arrival the bot takes the squad's facing, or turns defenders to
					// defence_angle once nearly stopped.
					if(squad_target && Functions.AngleSingle180Abs(transform.eulerAngles.y - squad_target.eulerAngles.y)>5){
						script_man.RotateTo(squad_target.eulerAngles.y);
					}else if(tactic_defence){
						if(!other_doing){
							stop_distance = 1;
						}
						if(Functions.AngleSingle180Abs(transform.eulerAngles.y - defence_angle)>5){
							if(rigidbody.velocity.magnitude<0.5f){
								script_man.RotateTo(defence_angle);
							}
						}
					}
				}
			}
			if(castle && tactic_defence && tactic_team != script_man.team){
				if(script_fight.can_attack){
					tactic_defence = false;
				}
			}
		}
	}

	void OnCollisionEnter(Collision _collision){
		// Touching another man marks the contact and forces a downward velocity of 5.
		if(_collision.transform.GetComponent<sc_man_new>()){
			hit_man = true;
			rigidbody.velocity = new Vector3(rigidbody.velocity.x,-5,rigidbody.velocity.z);
		}
	}

	void OnCollisionExit(Collision _collision){
		// Clears on leaving any collider, not only a man's; FindTarget also clears it every 5 s.
		hit_man = false;
	}

	void FindTarget(){
		// Rescheduled before the Peaceful check, so peaceful bots keep polling.
		Invoke("FindTarget",5);
		if(Peaceful()) return;
		hit_man = false;
		// A unit already chosen is tracked; otherwise a random unit of the enemy team is picked,
		// or the game's target_point when that team is empty.
		if(!other_doing){
			if(!tactic_defence){
				if(target_enemy){
					target_position = target_enemy.position;
				}else{
					if(script_game.team_units[script_man.team_enemy]._transform.Count>0){
						target_enemy = script_game.team_units[script_man.team_enemy]._transform[Random.Range(0,script_game.team_units[script_man.team_enemy]._transform.Count)];
						script_man_target = target_enemy.GetComponent<sc_man_new>();
						target_position = target_enemy.position;
						// Away from a castle or near battle, the bot heads for a spot within ±10
						// of the unit and stops within 10 of it, so it approaches loosely.
						if(!castle && (!script_fight || !script_fight.near_battle)){
							stop_distance = 10;
							target_position += new Vector3(Random.Range(-10.0f,10.0f),0,Random.Range(-10.0f,10.0f));
						}
						target = true;
					}else if(script_game.target_point){
						target_enemy = script_game.target_point;
						target_position = target_enemy.position + new Vector3(Random.Range(-5.0f,5.0f),0,Random.Range(-5.0f,5.0f));
						target = true;
					}
				}
			}
		}
		// Defenders always head for their TacticDefence slot.
		if(tactic_defence && !other_doing){
			target = true;
		}
		if(script_nma && target){
			GoNMA();
		}
	}

	void TacticDefence(){
		// Same slot assignment as in sc_bot. defence_angle is the facing held after arrival: −90
		// for defenders and 90 for attackers.
		if(script_man.team == tactic_team){
			if(script_man.weapon_current.type==0){
				target_position = script_fight.points_sworder[script_fight.sworder_num];
				script_fight.sworder_num++;
			}else{
				target_position = script_fight.points_archer[script_fight.archer_num];
				script_fight.archer_num++;
			}
			defence_angle = -90;
		}else{
			target_position = script_fight.points_attack[script_fight.attack_num];
			script_fight.attack_num++;
			defence_angle = 90;
		}
	}

	void GoNMA(){
		// Skips re-planning while the current path already ends within 1 of the target, so the 5 s
		// FindTarget loop does not request identical paths again.
		if(script_nma.hasPath){
			if((script_nma.pathEndPosition-target_position).magnitude<1){
				return;
			}
		}
		// The agent does not follow the transform by itself, so its start position is moved to the
		// man before each path request.
		script_nma.Warp(transform.position);
		script_nma.SetDestination(target_position);
	}
	
	void FindEnemy(){
		Invoke("FindEnemy",2);
		if(Peaceful()) return;
	    if(!fight){
		// A melee bot that is not fighting switches its shield on when shield_index is 0.
		if(script_man.weapon_current.type==0 && script_man.shield_index==0){
			script_man.Shield(1);
		}
	    }
		if(castle || (script_fight && script_fight.near_battle)){
			if(!tactic_defence){
				if(script_man.team != tactic_team){
						// Castle or near-battle attackers outside tactic defence give up an enemy
						// more than 10 away and skip the search until the next call. This uses the
						// distance last measured in Update.
						if(enemy && distance>10){
							enemy = null;
							return;
						}
							
				}
			}
		}
		RaycastHit hit;
		Transform temp = null;
		Transform temp_target = null;
		float dist = 0;
		float max_dist = 20;
		// Search radius is 20, or 10 near a castle, a battle or with other_doing. Ranged weapons
		// instead use 30 plus the unit's accuracy.
		if(other_doing || castle || (script_fight && script_fight.near_battle)){
			max_dist = 10;
		}
		if(script_man.weapon_current.type == 1){
			max_dist = 30+script_man.unit.accuracy;
		}
		enemy = null;
		// Each candidate that passes the checks shrinks max_dist to its own distance, so the loop
		// ends holding the nearest enemy that can be seen.
		for(int i = 0;i<script_game.team_units[script_man.team_enemy]._transform.Count;i++){
			temp = script_game.team_units[script_man.team_enemy]._transform[i];
			sc_man_new temp_soldier = temp.GetComponent<sc_man_new>();
			if(temp && temp != transform && !temp_soldier.death && temp_soldier.team != script_man.team){
				dist = Vector3.Distance(temp.position,transform.position);
				if(dist<max_dist){
					// The line from 2 above the bot's position to 1.5 above the target must first
					// hit something whose root is the target; anything in between blocks it.
					bool hit_return = Physics.Linecast(transform.position+new Vector3(0,2,0),temp.position+new Vector3(0,1.5f,0),out hit);
					if(hit_return && hit.transform.root == temp){
							max_dist = dist;
							temp_target = temp;
					}
				}
			}
		}
		if(temp_target){
			enemy = temp_target;
			script_man_enemy = temp_target.GetComponent<sc_man_new>();
			script_man.Enemy(script_man_enemy);
			script_man.arrow = 0;
			script_siege = null;
		}else if(script_man.weapon_current.type==1){
			// Archers with no soldier in sight look for siege engines instead.
			FindSiege();
		}
	}

	void FindSiege(){
		RaycastHit hit;
		Transform temp = null;
		Transform temp_target = null;
		float dist = 0;
		float max_dist = 90;
		// A siege engine already targeted is kept while it stays within 90 and visible, and only
		// then is arrow set to 2 without a new search.
		if(enemy && script_siege){
			dist = Vector3.Distance(enemy.position,transform.position);
			if(dist<max_dist){
				bool hit_return = Physics.Linecast(transform.position+new Vector3(0,1.5f,0),enemy.position+new Vector3(0,1,0),out hit);
				if(hit_return && hit.transform.root == enemy){
					script_man.arrow = 2;
					return;
				}
			}
		}
		// Only non-tower siege engines of the enemy team are candidates, and the nearest visible
		// one wins, as in FindEnemy.
		enemy = null;
		for(int i = 0;i<script_game.team_siege[script_man.team_enemy]._transform.Count;i++){
			temp = script_game.team_siege[script_man.team_enemy]._transform[i];
			sc_siege temp_siege = temp.GetComponent<sc_siege>();
			if(temp && temp_siege && !temp_siege.tower){
				dist = Vector3.Distance(temp.position,transform.position);
				if(dist<max_dist){
					bool hit_return = Physics.Linecast(transform.position+new Vector3(0,1.5f,0),temp.position+new Vector3(0,1,0),out hit);
					if(hit_return && hit.transform.root == temp){
						max_dist = dist;
						temp_target = temp;
					}
				}
			}
		}
		if(temp_target){
			enemy = temp_target;
			script_siege = temp_target.GetComponent<sc_siege>();
			script_man.arrow = 2;
			script_man_enemy = null;
		}
	}

	// the town's people: walking its paths (sc_path), from point to a near point
	public bool walk;
	// what the town's fights ask: the archers' target, the weapon to hold
	public Transform enemy_target;
	public int weapon_current;
	private sc_path script_path;
	private ClassPathPoint walk_point;

	// outside a battle only teams 1 and 2 fight (training, the underground); the town's people on 0 and -1 do not
	bool Peaceful(){
		return walk || (!script_fight && script_man.team != 1 && script_man.team != 2);
	}

	void Walk(){
		if(!script_path) script_path = GameObject.Find("Paths").GetComponent<sc_path>();
		// A new point is chosen when there is none yet, or when the walker is within the point's
		// radius plus 0.5 horizontally.
		if(walk_point == null || Vector3.Distance(new Vector3(walk_point._position.x,0,walk_point._position.z),new Vector3(transform.position.x,0,transform.position.z)) < walk_point.radius + 0.5f){
			ClassPathPoint next = null;
			float distance_min = float.MaxValue;
			// The first point is the nearest path point in 3D; later points are a random
			// neighbour, and near_point holds indices into script_path.path.
			if(walk_point == null){
				foreach(ClassPathPoint p in script_path.path){
					float d = Vector3.Distance(p._position,transform.position);
					if(d < distance_min){ distance_min = d; next = p; }
				}
			}else if(walk_point.near_point.Count > 0){
				next = script_path.path[walk_point.near_point[Random.Range(0,walk_point.near_point.Count)]];
			}
			// A point with no neighbours leaves next null, so the walker stays put.
			if(next == null) return;
			walk_point = next;
		}
		Vector3 relative = walk_point._position - transform.position;
		// Walks at half speed toward the point, using only its horizontal bearing.
		script_man.Run(Vector3.forward * 0.5f,Quaternion.LookRotation(new Vector3(relative.x,0,relative.z)).eulerAngles.y,true);
	}
}
