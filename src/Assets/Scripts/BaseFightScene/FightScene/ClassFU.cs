using UnityEngine;

// a battle slot: who is spawned, for which team, where
public class ClassFU
{	
	public bool player;
	public int team;
	public ClassGlobalUnit unit;
	public ClassGlobalTypeUnit global_unit;
	public Transform point;
	public bool catapult;
	public int catapult_index;
}
