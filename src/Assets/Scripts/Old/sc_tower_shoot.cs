/*
 * Forwards Shoot to whichever tower or catapult is assigned and hides the held projectile model;
 * ShootFalse shows it again.
 */
using UnityEngine;

public class sc_tower_shoot : MonoBehaviour {

	[SerializeField]
	sc_tower script_tower;
	[SerializeField]
	sc_catapult script_catapult;
	[SerializeField]
	Transform bullet;
	
	void Shoot()
	{
		if(script_tower) script_tower.Shoot();
		if(script_catapult) script_catapult.Shoot();
		bullet.gameObject.active = false;
	}
	void ShootFalse()
	{
		bullet.gameObject.active = true;
	}
}
