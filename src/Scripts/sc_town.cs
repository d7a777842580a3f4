/*
 * Spawns the player at a saved spawn point. When create_mans is on, it keeps a crowd around the
 * camera: every create_time seconds CreateMan places sc_man_collider placeholders on path points
 * inside a distance ring, and one second later DeleteMan removes units beyond distance_max.
 */
using UnityEngine;

public class sc_town : MonoBehaviour {

	[SerializeField]
    private gui_button[] buttons;
   	[SerializeField]
	private Transform[] spawn_pints;
	[SerializeField]
	private Transform _camera;
	[SerializeField]
	private Transform man_collider;
   	[SerializeField]
	private float create_time = 5;
   	[SerializeField]
	private bool create_mans = false;
   	[SerializeField]
	private int man_max = 10;
   	[SerializeField]
	private int distance_min;
    [SerializeField]
    private int distance_max;

	[SerializeField]
	private sc_game script_game;
   	[SerializeField]
	private sc_path script_path;

	private Transform warder;

	void  Start ()
	{
		script_game.CreateUnit(null, 0, 0, spawn_pints[PlayerPrefs.GetInt("spawn_point")].position, spawn_pints[PlayerPrefs.GetInt("spawn_point")].eulerAngles, true, 1);
        _camera.eulerAngles = spawn_pints[PlayerPrefs.GetInt("spawn_point")].eulerAngles;

		if(create_mans)
		{
			Invoke("CreateMan", create_time);
		}

		// Read after scheduling but before the first CreateMan runs, so the saved limit applies;
		// the serialized value is the fallback.
		man_max = PlayerPrefs.GetInt("mans_town", man_max);
	}

    void  Update ()
    {
    }

	void CreateMan()
	{
		Invoke("CreateMan", create_time);
		Invoke("DeleteMan", 1);

		float distance;
		ClassPathPoint point = null;
		Transform tr = null;
		int count = 0;
		for(int i = 0; i < script_path.path.Count; i++)
		{
			// count stands for placeholders made in this pass, which are not in units yet; e.g.
			// man_max 10 with 8 units allows 2.
			if(script_game.units.Count + count < man_max)
			{
				point = script_path.path[i];
				distance = Vector3.Distance(_camera.position, point._position);
				if(point.create && distance > distance_min && distance < distance_max)
				{
					Vector3 create_random_position = point._position + new Vector3(Random.Range(-point.radius, point.radius), 
					0, Random.Range(-point.radius, point.radius));
					// Stop points spawn exactly on the point instead of at a random offset within
					// radius on x and z.
					if(point.stop)
					{
						create_random_position = point._position;
					}
					tr = Instantiate(man_collider, create_random_position, Quaternion.Euler(point._rotation)) as Transform;
					sc_man_collider script = tr.GetComponent<sc_man_collider>();
					script.script_game = script_game;
					script.script_path = script_path;
					script.point = point;
					count++;
				}
			}
		}
	}

	void DeleteMan()
	{
		float distance;
		Transform tr = null;
		for(int i = 0; i < script_game.units.Count; i++)
		{
			tr = script_game.units[i];
			// Skips entries that are null or destroyed.
			if(tr)
			{
				distance = Vector3.Distance(_camera.position, tr.position );
				if(distance > distance_max)
				{
					script_game.DeleteUnit(tr);
				}
			}
		}	
	}
}
