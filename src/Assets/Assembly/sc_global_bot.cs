/*
 * Gives a map unit its own behaviour. FindEnemy reschedules itself every 2 to 3 seconds and
 * compares friendly and hostile power within 30. It then chases the nearest hostile unit or
 * retreats to the closest non-hostile building. While no enemy is held, Update's move timer makes
 * the unit wander or head home. FindEnemy skips its work while the unit is hidden, fighting or
 * busy, or the game is paused.
 */
using UnityEngine;

public class sc_global_bot : MonoBehaviour {
	private sc_global_unit script_unit;
	private sc_global_unit script_enemy;
	private sc_global_move script_move;
	private sc_global_game script_game;
	private sc_info script_info;
	private float move_timer = 0f;
	private float move_timer_max = 3f;
	public Transform enemy = null;
	// Use this for initialization
	void Start () {
		script_unit = GetComponent<sc_global_unit> ();
		script_move = GetComponent<sc_global_move> ();
		script_game = script_unit.script_game;
		script_info = script_unit.script_info;
		if(!script_game){
			script_game = GameObject.Find("GlobalGame").GetComponent<sc_global_game>();
		}
		if(!script_info){
			script_info = GameObject.Find("Info").GetComponent<sc_info>();
		}
		// A random first delay of 0 to 5 seconds staggers the searches of bots that start
		// together.
		Invoke ("FindEnemy", Random.Range (0f, 5f));
	}
	
	// Update is called once per frame
	void Update () {
		if (!script_game.pause) {
			if(!enemy){
			move_timer +=Time.deltaTime;
			if(move_timer>move_timer_max){
				MoveTimer();
			}
		}
	}
	}

	private void MoveTimer(){
		// Hidden units below their minimum troop count and units on an ordered move just restart
		// the timer.
		if ((script_unit.hide && script_unit.global_unit.unit_count < script_unit.global_unit.min_units)||script_move.busy) {
			move_timer = 0f;
			return;
		}
		
		// A roll of 1 wanders to a random place and waits 10 to 20 seconds; 2 or 3 head home
		// unless hidden; 0 stays.
		int r = Random.Range (0, 4);
		move_timer_max = Random.Range(5f,10f);
		if (r == 1) {
			script_move.Go (script_game.GetRandomPlace(), null);
			move_timer_max = Random.Range(10f,20f);
		}
		
		
		if (r >= 2 && !script_unit.hide) {
			GoToHome ();
		}
		
		
		move_timer = 0f;
	}

	public void GoToHome(){
		Transform pos = null;
		// A home index above zero wins; otherwise a random building of the unit's clan, or failing
		// that, any map building.
		if(script_unit.global_unit.home>0){
			pos = script_game.unit[script_unit.global_unit.home].transform;
		}else{
			
			if(script_info.clan[script_unit.global_unit.clan].building.Count>0){
				pos = script_game.unit[script_info.clan[script_unit.global_unit.clan].building[Random.Range(0,script_info.clan[script_unit.global_unit.clan].building.Count)]].transform;
			}else{
				
				pos = script_game.buildings [Random.Range (0, script_game.buildings.Count)].transform;
			}
		}
		if (pos) {
			script_move.Go (Vector3.zero, pos);
		} else {
			move_timer_max = Random.Range(10f,20f);
			move_timer = 0f;
		}
	}

	public void GoToNearHome(){
		float dist = 0f;
		float min_dist = 100f;
		Transform pos = null;
		Transform target = null;
		for (int i=0; i<script_game.buildings.Count; i++) {
			// Buildings of clans this clan rates -1 are skipped, and only those within 100
			// qualify.
			if(script_info.clan[script_unit.global_unit.clan].respect[script_game.buildings[i].global_unit.clan]!=-1){
				pos = script_game.buildings[i].transform;
			dist = Vector3.Distance(pos.position,transform.position);
			if(dist<min_dist){
				min_dist = dist;
				target = pos;
			}
		}
		}
		if (target) {
			script_move.Go (Vector3.zero, target);
		}
		move_timer_max = Random.Range(10f,20f);
		move_timer = 0f;
	}

	public void StopBusy(){
		move_timer_max = Random.Range(20f,30f);
		move_timer = 0f;
	}

	private void FindEnemy() {
		Invoke ("FindEnemy", Random.Range (2f, 3f));
		if (script_unit.hide||script_unit.fight || script_game.pause||script_move.busy) {
			return;
		}
		Transform un = null;
		sc_global_unit un_script = null;
		Transform target = null;
		float en_power = 0;
		float pl_power = 0;
		float dist = 0f;
		float near_dist = 30f;
		enemy = null;
		for (int r=0; r<script_game.sector.Count; r++) {
			ClassGlobalSector s = script_game.sector[r];
			// Only sectors found by Functions.HitArea around each sector centre, with half a
			// sector plus 30 as extent, are scanned.
			if(s.unit.Count>0&&Functions.HitArea(transform.position,s._position,script_game.sector_size/2f+30f,script_game.sector_size/2f+30f)){
				for (int i=0; i<s.unit.Count; i++) {
					un = s.unit[i].transform;
					un_script = s.unit[i];
					if(un_script.fight){
						sc_global_fight script_fight = un_script.fight.GetComponent<sc_global_fight>();
						sc_global_unit un1 = script_fight.units_all_1[0].GetComponent<sc_global_unit>();
						sc_global_unit un2 = script_fight.units_all_2[0].GetComponent<sc_global_unit>();
						// A fighting unit is ignored when both sides of its fight are hostile to
						// this clan.
						if(script_info.clan[script_unit.global_unit.clan].respect[un1.global_unit.clan]==-1&&script_info.clan[script_unit.global_unit.clan].respect[un2.global_unit.clan]==-1){
							continue;
						}
					}
					dist = Vector3.Distance (un.position, transform.position);
					// Only visible, attack-capable type 0 units within 30 add power: to friends
					// when their clan rates this one 1, and to enemies when it rates it -1.
					if (un && !un_script.hide && un_script.global_unit.attack && dist<30f) {
						if(un_script.global_unit.type==0){
							if(script_info.clan[un_script.global_unit.clan].respect[script_unit.global_unit.clan]==1){
							pl_power+=un_script.power;
						}
						if(script_info.clan[un_script.global_unit.clan].respect[script_unit.global_unit.clan]==-1){
							en_power+=un_script.power;
						}
					}
	
				// The nearest hostile unit other than itself within 30 becomes the target,
				// whatever its type.
				if (un!=transform&&script_info.clan[un_script.global_unit.clan].respect[script_unit.global_unit.clan]==-1 && dist<near_dist) {
					near_dist = dist;
					target = un;
					}
				}
			}
				
			}
			
			
		}
						if (target) {
			
							sc_global_unit un_target = target.GetComponent<sc_global_unit> ();
							if(un_target.global_unit.type!=0){
								en_power+=un_target.power;
							}
							// With friends under 70% of enemy power, e.g. 60 against 100, the bot
							// retreats only from a type 0 target and otherwise leaves it; with
							// more power it chases.
							if(pl_power<en_power*0.7f){
								if(un_target.global_unit.type==0){
			

										GoToNearHome();
			

								}
							}else{
			enemy = target;
			script_enemy = un_target;
								script_move.Go(Vector3.zero,enemy);
							}
							
						}
				
		
	}
}
