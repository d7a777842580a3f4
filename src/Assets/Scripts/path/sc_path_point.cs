/*
 * Registers a waypoint in the sc_path list on the "Paths" object, copying its transform, flags and
 * man value into a ClassPathPoint indexed by list position. Neighbour Transforms are turned into
 * indices shortly after Start. Stop and tunnel points draw yellow.
 */
using UnityEngine;

public class sc_path_point : MonoBehaviour 
{
	public bool tunnel = false;
	public bool normal = false;
	public bool stop = false;
	public int man = 0;
	public Transform[] near_point;
	public ClassPathPoint path;
	private sc_path script_path;
	public float radius = 1.0f;

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.white;
		if (stop)
			Gizmos.color = Color.yellow;
		if (tunnel)
			Gizmos.color = Color.yellow;

		Gizmos.DrawWireSphere(transform.position, radius);
	}

	private void OnDrawGizmosSelected()
	{
		UnityEngine.Gizmos.color = Color.white;
		if (near_point.Length > 0)
			foreach (Transform _trans in near_point)
				if (_trans)
					Gizmos.DrawLine(transform.position, _trans.position);
	}

	private void Start() 
	{
		script_path = GameObject.Find ("Paths").GetComponent<sc_path> ();
		// This index stays equal to the list position only while no entries are removed.
		path.index = script_path.path.Count;
		path._position = transform.position;
		path._rotation = transform.eulerAngles;
		path.radius = radius;
		path.tunnel = tunnel;
		path.normal = normal;
		path.stop = stop;
		path.man = man;
		script_path.path.Add (path);
		// The delay lets neighbours register their indices first.
		Invoke ("FindNearPoint", 0.001f);
	}
	
	private void Update() 
	{
	}

	private void FindNearPoint()
	{
		// Every entry must be set and hold an sc_path_point.
		for (int i = 0; i < near_point.Length; i++)
			path.near_point.Add(near_point[i].GetComponent<sc_path_point>().path.index);
	}
}
