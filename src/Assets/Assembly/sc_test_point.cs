/*
 * Editor marker: a white wire sphere of radius 1 at the object.
 */
using UnityEngine;

public class sc_test_point : MonoBehaviour {

void OnDrawGizmos(){
		Gizmos.color = Color.white;
		Gizmos.DrawWireSphere (transform.position, 1);
	}

}
