/*
 * A thrown stone that acts on its first collision. Hit applies splash damage to units of team
 * within 3 units, then direct damage to a siege object, gate or horse chosen by the hit root's
 * tag. It then spawns an impact effect with a random sound and destroys the stone, and the effect
 * 3 seconds later.
 */
using UnityEngine;

public class sc_stone : MonoBehaviour {

	[SerializeField]
	Transform effect;
	[HideInInspector]
	public sc_game script_game;
	/// <summary>
	/// Set by the shooter to the team it attacks; only that team's units take splash damage.
	/// </summary>
	[HideInInspector]
	public int team;

	public int damage = 500;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnCollisionEnter(Collision _collision)
	{
		Hit(_collision.transform);
	}
	
	void Hit(Transform _hit)
	{
	Damage();
		if(_hit && _hit.root.tag == "siege")
		{
		sc_siege _siege_script = _hit.root.GetComponent<sc_siege>();
			_siege_script.Damage(damage);
		}
		if(_hit && _hit.root.tag == "gate")
		{
		sc_gate _gate_script = _hit.root.GetComponent<sc_gate>();
			_gate_script.Damage(damage,transform.TransformDirection(Vector3.forward));
		}
		if(_hit && _hit.root.tag == "horse")
		{
		sc_horse _horse_script = _hit.root.GetComponent<sc_horse>();
			_horse_script.Damage(damage,1);
		}
	Transform new_effect = Instantiate(effect,transform.position,Quaternion.identity) as Transform;
	new_effect.audio.clip = script_game.sound_stone_impact[Random.Range(0,script_game.sound_stone_impact.Length)];
	new_effect.audio.Play();
	Destroy(gameObject);
	Destroy(new_effect.gameObject,3);
	}
	
	void Damage()
	{
	float distance = 0;
	Vector3 stone = transform.position;
	// Damage falls off linearly: at 1.5 units, 500 becomes (1 - 0.5) * 500 = 250, and a mounted
	// unit's horse takes the same.
	for(int i = script_game.team_units[team]._transform.Count-1;i>=0;i--)
		if(script_game.team_units[team]._transform[i])
		{
		distance = Vector3.Distance(stone,script_game.team_units[team]._transform[i].position);
		if(distance<3)
		{
		sc_man_new _man_script = script_game.team_units[team]._transform[i].GetComponent<sc_man_new>();
			if(!_man_script.death)
			{
				_man_script.Damage((1-distance/3)*damage,stone,2,null);
				if(_man_script.script_horse)
					_man_script.script_horse.Damage((1-distance/3)*damage,1);
			}
		}
		}
	}
}
