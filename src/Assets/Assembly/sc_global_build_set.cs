/*
 * At Awake, the unit's point becomes its index in building_points and the unit joins the info's
 * global unit list; the editor draws a red sphere of its scale.
 */
using UnityEngine;

public class sc_global_build_set : MonoBehaviour {
	[SerializeField]
	private ClassGlobalMapUnit unit;
	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private sc_global_game script_global_game;
	void Awake(){
		unit.point = script_global_game.building_points.Count;
		script_global_game.building_points.Add (transform);
		script_info.global_unit.Add (unit);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnDrawGizmos(){
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (transform.position, unit.scale);
	}
}
