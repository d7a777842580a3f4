/*
 * Handles health, team registration and destruction for a siege object. Start derives team_enemy
 * and adds the object to script_game's siege and team_siege lists, which shooters scan for
 * targets. Damage calls Death at zero health; Death spawns debris, and Destroy then unregisters
 * and removes the object.
 */
using UnityEngine;

public class sc_siege : MonoBehaviour {

	[SerializeField]
	Transform body;
	[SerializeField]
	Transform death_ob;
	[HideInInspector]
	public sc_game script_game;
	public int team;
	public int team_enemy;
	[SerializeField]
	bool death_anim;
	public int health = 5000;

	
	public bool dinamic;
	public bool tower;
	public Transform target_point;
	[SerializeField]
	AudioClip[] sound_death;
	public void Damage(float _damage)
	{
		// Damage is scaled by a random 1 to 1.5 and truncated. A hit of 500 removes 500 to 750, so
		// 5000 health lasts about 7 to 10 hits.
		float damage_result = Random.Range(_damage,_damage*1.5f);
		health -= (int)damage_result;
		if(health<=0)
		{
			health = 0;
			Death();
		}
	}
	
	// Use this for initialization
	void Start () {
	if(!script_game) script_game = GameObject.Find("Game").GetComponent<sc_game>();
	// Maps team 0 to 1 and team 1 to 0.
	team_enemy = Mathf.Abs(team-1);
	script_game.siege.Add(transform);
	script_game.team_siege[team]._transform.Add(transform);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Death()
	{
	Transform new_siege = Instantiate(death_ob,body.position,body.rotation) as Transform;
	new_siege.audio.clip = sound_death[Random.Range(0,sound_death.Length)];
	new_siege.audio.Play();
		if(!death_anim)
			for(int i = 0;i<new_siege.childCount;i++)
			{
			// Each piece is pushed horizontally away from the body's centre with a force of 5000
			// to 30000.
			new_siege.GetChild(i).rigidbody.AddForce((new_siege.GetChild(i).position-
			new Vector3(body.position.x,new_siege.GetChild(i).position.y,body.position.z)).normalized*Random.Range(5000,30000));
			new_siege.GetChild(i).rigidbody.AddTorque(new Vector3(Random.Range(-50,50),
			Random.Range(-50,50),Random.Range(-50,50)));
				if(GetComponent<sc_tower>())
				new_siege.GetChild(i).renderer.material = GetComponent<sc_tower>().body.renderer.material;
			Destroy(new_siege.GetChild(i).gameObject,Random.Range(1f,3f));
			}
	Destroy();
	Destroy(new_siege.gameObject,5);	
	}
	
	public void Destroy()
	{
		script_game.siege.Remove(transform);
		script_game.team_siege[team]._transform.Remove(transform);
		Destroy(gameObject);
	}
}
