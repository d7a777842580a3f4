using UnityEngine;

// an animal of the hunt (sc_forest2): killed, it gives its loot to the inventory
public class sc_animal : MonoBehaviour
{
	public sc_forest2 script_forest;
	public sc_game script_game;
	public Transform target_bone;// where to aim

	[SerializeField]
	private float health = 100;

	[SerializeField]
	private int[] objects;// loot: ids of sc_info.objects (meat, skin)

	[SerializeField]
	private float destroy_time = 10;

	private bool death;

	void Start()
	{
		if (script_forest)
		{
			script_forest.animals.Add(transform);
			script_game.animals.Add(transform);
		}
	}

	public void Damage(float _damage, Vector3 _direction)
	{
		if (death)
		{
			return;
		}
		health -= _damage;
		if (health <= 0)
		{
			death = true;
			script_forest.animals.Remove(transform);
			script_game.animals.Remove(transform);
			script_forest.AddToInventory(objects);
			Destroy(gameObject, destroy_time);
		}
	}
}
