/*
 * Relays Shoot to the assigned sc_wall_crusher2, if any.
 */
using UnityEngine;

public class sc_wc_animator : MonoBehaviour {

	[SerializeField]
	sc_wall_crusher2 script;

	void Shoot()
	{
		if(script) script.Shoot();
	}
}
