/*
 * Registers a target area in sc_path's target list and stamps its index on path points inside a
 * rectangle. RecPar runs after a short delay and FindNearPoint a little later, so points
 * registered in their own Start are listed and target.index is set before tagging. The size
 * rectangle is drawn blue around the object, and the size_point rectangle is drawn yellow around
 * the offset point_position.
 */
using UnityEngine;

public class sc_target : MonoBehaviour 
{
	public Vector2 size;
	public Vector2 size_point;
	public Vector3 point_position;
	public ClassTarget target;
	private sc_path script_path;

	private void Start()
	{
		// The order matters: FindNearPoint reads script_path and target.index, which RecPar sets.
		Invoke("RecPar", 0.001f);
		Invoke("FindNearPoint", 0.002f);
	}

	private void RecPar()
	{
		script_path = GameObject.Find("Paths").GetComponent<sc_path>();
		target.index = script_path.target.Count;
		target._position = transform.position;
		target.size = size;
		script_path.target.Add(target);
	}

	private void FindNearPoint()
	{
		// The rectangle centre is the object position plus point_position.
		Vector3 _pos = transform.position + point_position;
		for (int i = 0; i < script_path.path.Count; i++)
		{
			Vector3 _pos_path = script_path.path[i]._position;
			// The test uses only x and z, with size_point as half-extents and strict bounds; with
			// _pos.x 10 and size_point.x 2, x must lie strictly between 8 and 12. A point inside
			// several areas keeps the last one tagged.
			if (_pos_path.x < _pos.x + size_point.x && _pos_path.x > _pos.x - size_point.x && _pos_path.z < _pos.z + size_point.y && _pos_path.z > _pos.z - size_point.y)
				script_path.path[i].target = target.index;
		}
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		// The four lines draw a rectangle on the object's height, with size holding its half-width
		// and half-depth.
		Gizmos.DrawLine(transform.position + new Vector3(-size.x, 0.0f, -size.y), transform.position + new Vector3(size.x, 0.0f, -size.y));
		Gizmos.DrawLine(transform.position + new Vector3(-size.x, 0.0f, size.y), transform.position + new Vector3(size.x, 0.0f, size.y));
		Gizmos.DrawLine(transform.position + new Vector3(-size.x, 0.0f, -size.y), transform.position + new Vector3(-size.x, 0.0f, size.y));
		Gizmos.DrawLine(transform.position + new Vector3(size.x, 0.0f, size.y), transform.position + new Vector3(size.x, 0.0f, -size.y));

		Gizmos.color = Color.yellow;
		Gizmos.DrawLine(transform.position + point_position + new Vector3(-size_point.x, 0.0f, -size_point.y), transform.position + point_position + new Vector3(size_point.x, 0.0f, -size_point.y));
		Gizmos.DrawLine(transform.position + point_position + new Vector3(-size_point.x, 0.0f, size_point.y), transform.position + point_position + new Vector3(size_point.x, 0.0f, size_point.y));
		Gizmos.DrawLine(transform.position + point_position + new Vector3(-size_point.x, 0.0f, -size_point.y), transform.position + point_position + new Vector3(-size_point.x, 0.0f, size_point.y));
		Gizmos.DrawLine(transform.position + point_position + new Vector3(size_point.x, 0.0f, size_point.y), transform.position + point_position + new Vector3(size_point.x, 0.0f, -size_point.y));
	}
}
