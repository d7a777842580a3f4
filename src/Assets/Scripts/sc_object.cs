using UnityEngine;

// something to chop: each time its health is gone it counts one and grows back
public class sc_object : MonoBehaviour
{
	[SerializeField]
	private float health = 100;

	[SerializeField]
	private sc_object_score script_score;

	private float health_max;

	void Awake()
	{
		health_max = health;
	}

	public void Damage(float _damage, Vector3 _direction)
	{
		health -= _damage;
		if (health <= 0)
		{
			health = health_max;
			script_score.score++;
		}
	}
}
