/*
 * Placeholder that spawns a walking unit for its path point after a random delay of 0.1 to 1 s.
 * Any trigger overlap destroys it first, which also stops the pending Create.
 */
using UnityEngine;

public class sc_man_collider : MonoBehaviour 
{
	[HideInInspector]
	public ClassPathPoint point;
	[HideInInspector]
	public sc_game script_game;
	[HideInInspector]
    public sc_path script_path;

	void Start()
	{
		Invoke("Create", Random.Range(0.1f, 1));
	}

	void  OnTriggerStay (Collider _collision)
	{
		if(_collision)
		{
			Destroy(gameObject);
		}
	}

	void Create()
	{
		int index = 0;
		if(point.man > 0)
		{
			index = point.man;
		}
		else
		{
			// procent holds indices into script_path.man, so an index listed more often in it is
			// picked more often.
			index = script_path.procent[Random.Range(0, script_path.procent.Count)];
		}
		Transform man = script_game.CreateUnit(null, script_path.man[index].clan, script_path.man[index].type, 
		transform.position, transform.eulerAngles, false, 0);
		man.GetComponent<sc_bot_new>().walk = true;
        Destroy(gameObject);
	}
}
