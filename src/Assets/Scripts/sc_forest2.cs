/*
 * Spawns the player unit on team 1 and keeps a population of animals near the camera. CreateAnimal
 * reschedules itself every 5 to 10 seconds and tries a random spot 30 units from the camera. One
 * second later, DestroyAnimals removes tracked animals farther than create_distance + 50 from the
 * camera. AddToInventory forwards item ids to the inventory window.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_forest2 : MonoBehaviour
{
	[SerializeField]
	private Transform spawn_player;
	[SerializeField]
	private Transform camera_transform;

	[SerializeField]
	private Transform[] spawn_point;

	[SerializeField]
	private Transform[] animals_ob;

	[SerializeField]
	private sc_game script_game;

	[SerializeField]
	private windows script_windows;

	[SerializeField]
	private sc_info script_info;

	[SerializeField]
	private sc_hitarea hit_area;

	[SerializeField]
	private gui_button2 button;

	[SerializeField]
	private sc_language language;

	[SerializeField]
	private sc_player script_player;

	[SerializeField]
	private win_addtoinventory script_addinv;

	public List<Transform> animals = new List<Transform>();

	[SerializeField]
	private int max_animals;
	[SerializeField]
	private int create_distance;

	private sc_man_new script_man;

	private ClassGlobalUnit player;

	void Start()
	{
		script_game.CreateUnit(null, 0, 0, spawn_player.position, spawn_player.eulerAngles, true, 1);
		Invoke("CreateAnimal", Random.Range(5f, 10f));

		// The animal cap grows with the mans_town preference; 0 gives 3.
		max_animals = PlayerPrefs.GetInt("mans_town") + 3 ;
	}

	void AfterStart()
	{
	}

	void Update()
	{
	}

	void CreateAnimal()
	{
		// Rescheduled first so the cycle continues even when this attempt returns early.
		Invoke("CreateAnimal", Random.Range(5f, 10f));

		int rnd = Random.Range(0,3);

		// About one attempt in three is skipped, and none is made while the tracked list holds
		// more than max_animals.
		if (rnd == 0 || animals.Count > max_animals)
		{
			return;
		}

		RaycastHit hit;

		float angle = Random.value * 360;
		Vector3 pos = camera_transform.position;
		// A point on a circle of radius 30 around the camera at a random angle.
		pos+= new Vector3(30 * Mathf.Cos(  (angle - 90) * Mathf.Deg2Rad), 0 ,30 * Mathf.Sin(  (angle - 90) * Mathf.Deg2Rad) );


		if (Physics.Raycast(pos + new Vector3(0,200,0), Vector3.down, out hit, 500))
		{
			pos = new Vector3(pos.x, hit.point.y, pos.z);

			// Spots on trees or triggers, or outside the 400 unit square around the origin, are
			// rejected, which also skips the cleanup call below.
			if (hit.transform.tag == "tree" || hit.transform.tag == "trigger" || pos.x < -400 || pos.x > 400 || pos.z < -400 || pos.z > 400)
			{
				return;
			}

			Transform animal = Instantiate(animals_ob[Random.Range(0, animals_ob.Length)], pos, Quaternion.Euler(0, Random.value * 360, 0)) as Transform;

			animal.GetComponent<sc_animal>().script_forest = this;
			animal.GetComponent<sc_animal>().script_game = script_game;
		}

		Invoke("DestroyAnimals", 1);

	}

	void DestroyAnimals()
	{
		// Iterates a copy so entries can be removed; destroyed entries are skipped but stay in the
		// list.
		foreach (Transform animal in animals.ToArray())
		{
			if (!animal)
			{
				continue;
			}

			float distance = Vector3.Distance(camera_transform.position, animal.position);

			if (distance > create_distance + 50)
			{
				animals.Remove(animal);
				script_game.animals.Remove(animal);
				Destroy(animal.gameObject);
			}
		}
	}

	public void AddToInventory(int[] _objects)
	{
		script_addinv.AddToInventory(_objects);
	}
}
