/*
 * Runs a clan's occasional offensives on the global map. While the game is not paused, Update
 * rolls on a timer to start an attack through Attack. Attack then sends eligible non-player units
 * toward an enemy unit, a position, or the nearest building of a randomly chosen hostile clan. A
 * second timer is reset by each Attack and ends the offensive through AttackFalse, which clears
 * the busy flags Attack set.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_clan_ai : MonoBehaviour {
	public ClassClan clan;
	public int lords_count = 60;
	public bool attack;

	[HideInInspector]
	public sc_global_game script_game;
	[HideInInspector]
	public sc_info script_info;

	private float timer = 0f;
	private float timer_max;
	private float attack_timer = 0f;
	private float attack_timer_max;
	private sc_global_unit near_enemy;
	public List<int> enemy_clan = new List<int>();

	// Use this for initialization
	void Start () {
		// The int overload excludes its upper bound, so the first roll comes 30 to 59 seconds in
		// and the first attack lasts up to 39 seconds.
		timer_max = Random.Range (30,60); attack_timer_max = Random.Range (30,40);
	}
	
	// Update is called once per frame
	void Update () {
		if (!script_game.pause) {
						timer += Time.deltaTime;
						if (timer > timer_max) {
								if (!attack) {
										// A value of 0 out of 0..2 gives about one chance in
										// three; lords_count goes back to 60, so roughly 60% of
										// units join.
										int att = Random.Range (0, 3);
										if (att == 0) {
												lords_count = 60;
												Attack (Vector3.zero, false);
										}
								}
				timer = 0f;
				timer_max = Random.Range (15,30);
						}
				if(attack){
					attack_timer += Time.deltaTime;
					if(attack_timer>attack_timer_max){
						AttackFalse();
						attack_timer = 0f;
						attack_timer_max = Random.Range(30,40);
					}
				}
				
		}
	}

	/// <summary>
	/// The enemy unit comes first, then a non-zero position, then a searched building, so
	/// Vector3.zero means no position. If the search finds nothing, the method returns with attack
	/// still true until the attack timer clears it.
	/// </summary>
	public void Attack(Vector3 _pos,bool _buzy_to_stop,sc_global_unit _enemy=null,int _max_unit = 2){
		attack = true;
		attack_timer = 0f;
		Vector3 pos = Vector3.zero;
		near_enemy = null;
		if (_enemy) {
				near_enemy = _enemy;
		} else {
				if (_pos != Vector3.zero) {
			pos = _pos;
				} else {
			FindNearEnemy ();
					if (!near_enemy) {
							return;
					}
				}
		}
		if (near_enemy) {
				pos = near_enemy.transform.position;
		}
		if (clan.building.Count > 0) {
				float dist = Vector3.Distance (script_game.unit [clan.building [0]].position, pos);
				// Duration scales with travel from the clan's first building: a target 160 away
				// gives 20 seconds plus 0 to 9.
				attack_timer_max = dist/8f + Random.Range(0,10);
		}
				for (int i = 0; i < clan.global_unit.Count; i++) {
						Transform un = script_game.unit [clan.global_unit [i]];
						sc_global_unit un_script = un.GetComponent<sc_global_unit> ();
						sc_global_move move = un.GetComponent<sc_global_move> ();
						if (un_script.player){
							continue;
						}
						int r = Random.Range (0, 100);
		
						// Busy units pass this roll regardless; others pass with lords_count
						// percent odds.
						if (r < lords_count || move.busy) {
								// The unit must hold more troops than min_units integer-divided by
								// _max_unit, e.g. min_units 10 with the default 2 needs over 5.
								if (!un_script.fight && un_script.global_unit.unit_count>un_script.global_unit.min_units/_max_unit) {
										move.Go (script_game.GetPosition (pos + new Vector3 (Random.Range (-10, 10), 0f, Random.Range (-10, 10))), null);
										move.busy = true;
										move.busy_to_stop = _buzy_to_stop;
								}
						}
				}
				// When the player's unit has king equal to 1, an attack by another clan on a
				// player-clan unit not yet fighting is reported.
				if (near_enemy && script_game.script_global_player.script_unit.global_unit.king == 1 &&
				    clan.index != script_game.script_unit.global_unit.clan) {
						if (near_enemy.global_unit.clan == script_game.script_unit.global_unit.clan && !near_enemy.fight) {
								script_game.PlayerTownAttack (clan.index, near_enemy);
						}
				}
		
	}

	public void AttackFalse(){
		attack = false;
		for (int i=0; i<clan.global_unit.Count; i++) {
			Transform un = script_game.unit [clan.global_unit [i]];
			sc_global_unit un_script = un.GetComponent<sc_global_unit> ();
			if (un_script.player){
				continue;
			}
			sc_global_move move = un.GetComponent<sc_global_move> ();
			move.busy = false;
			move.busy_to_stop = false;
		}
	}

	/// <summary>
	/// Picks the closest building, measured from this clan's first building and within 10000, that
	/// is not of type 2; it finds nothing if this clan has no buildings.
	/// </summary>
	private void FindNearEnemy(){
		near_enemy = null;
		int en_clan = FindEnemyClan ();
		if(en_clan>=0){
			if (clan.building.Count > 0) {
	
			float min = 10000f;
			Transform pos = script_game.unit [clan.building [0]];
			Transform target = null;
			for (int i=0; i<script_info.clan[en_clan].building.Count; i++) {
				Transform un = script_game.unit [script_info.clan[en_clan].building [i]];
				float d = Vector3.Distance (pos.position, un.position);
					if (d < min) {
						if(un.GetComponent<sc_global_unit>().global_unit.type!=2){
							min = d;
							target = un;
						}
					}
			}
			if (target) {
						near_enemy = target.GetComponent<sc_global_unit> ();
			}
			}
		}
	}

	/// <summary>
	/// Enemies are non-bandit clans rated -1. If the random pick has no buildings, the first listed
	/// enemy that has some is used, and -1 if none do.
	/// </summary>
	private int FindEnemyClan(){
		int index = -1;
		enemy_clan.Clear();
		for (int r = 0; r<clan.respect.Length; r++) {
			
			if(!script_info.clan[r].bandits&&clan.respect[r]==-1){
				enemy_clan.Add(r);
			}
		}
		
		if (enemy_clan.Count > 0) {
			index = enemy_clan[Random.Range(0,enemy_clan.Count)];
			if(script_info.clan[index].building.Count<=0){
				index = -1;
				for(int i=0; i<enemy_clan.Count; i++){
					if(script_info.clan[enemy_clan[i]].building.Count>0){
						index = enemy_clan[i];
						i = enemy_clan.Count+1;
					}
				}
			}
		} 
		return index;
	}

}
