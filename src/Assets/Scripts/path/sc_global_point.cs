/*
 * Registers a scene waypoint in the path list of the sc_global_game component on the "GlobalGame"
 * object. It copies the transform and flags into a ClassPathPoint whose index is its position in
 * that list. Linked neighbour Transforms become those indices a moment after Start. Gizmos show
 * the radius, yellow for tunnels, and draw lines to the neighbours when selected. The serializable
 * records below are shared with sc_path.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_global_point : MonoBehaviour 
{
	public bool tunnel = false;
	public bool normal = false;
	public bool stop = false;
	public Transform[] near_point;
	public ClassPathPoint path;
	private sc_global_game script_path;
	public float radius = 1.0f;

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.white;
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

	private void Start () 
	{
		script_path = GameObject.Find ("GlobalGame").GetComponent<sc_global_game> ();
		// The index is the list count before Add, so the first point gets 0, the next 1, and so
		// on.
		path.index = script_path.path.Count;
		path._position = transform.position;
		path._rotation = transform.eulerAngles;
		path.radius = radius;
		path.tunnel = tunnel;
		path.normal = normal;
		path.stop = stop;
		script_path.path.Add (path);
		// The delay lets each neighbour's Start assign its own index before it is read here.
		Invoke ("FindNearPoint", 0.001f);
	}
	
	private void Update () 
	{
	}

	private void FindNearPoint()
	{
		// Every entry must be set and carry an sc_global_point, as none is checked.
		for (int i = 0; i < near_point.Length; i++)
			path.near_point.Add(near_point[i].GetComponent<sc_global_point>().path.index);
	}
}

[System.Serializable]
public class ClassPathPoint
{
	public int index = 0;
	public Vector3 _position;
	public Vector3 _rotation;
	public float radius = 0.0f;
	public bool tunnel = false;
	public bool normal = false;
	public bool stop = false;
	public int man = 0;
	public int target = 0;
	public bool create = true;
	public List<int> near_point = new List<int> ();
}

[System.Serializable]
public class ClassTarget
{
	public int index = 0;
	public Vector3 _position;
	public Vector2 size;
}

[System.Serializable]
public class ClassTownMan
{
	public int clan = 0;
	public int type = 0;
	public int procent = 0;
}
