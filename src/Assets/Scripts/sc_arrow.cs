/*
 * Moves a projectile by hand each frame, raycasting the step ahead before moving, bending its
 * velocity downward and turning it to face along it. On a hit it sticks at the hit point and
 * routes damage to a shield, to a man of another team, to a siege object when burning, to a horse,
 * or reports a target to its shooter; otherwise it plays a random impact sound. It then swaps its
 * child visuals, removes this component and destroys the object five seconds later.
 */
using UnityEngine;

public class sc_arrow : MonoBehaviour 
{
	public float speed = 100.0f;
	public int power = 10;
	[UnityEngine.HideInInspector]
	public sc_man_new root;
	private Vector3 velocity;
	[SerializeField] private AudioClip[] sound_round_hit;
	public bool fire = false;
	[SerializeField] private Transform transform_0;
	[SerializeField] private Transform transform_1;

	private void Start () 
	{
		velocity = transform.TransformDirection(Vector3.forward * speed);
		Destroy(gameObject, 60); // if arrow no fly
	}
	
	private void Update () 
	{
		// While paused nothing moves, so the arrow hangs in place.
		if (Time.timeScale != 0)
		{
			RaycastHit hit;
			// The ray covers the distance of this frame's move, so a collider in that step is
			// found before the arrow passes it.
			bool isHit = UnityEngine.Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, velocity.magnitude * Time.deltaTime);
            if (isHit)
			{
				// Hits on the shooter's own transform are skipped; with no shooter every hit
				// counts.
				if (!root || (root && hit.transform != root.transform) || !root)
				{
					transform.position = hit.point;

                    sc_man_new _man = hit.transform.root.GetComponent<sc_man_new>();

                    if (hit.collider.tag == "shield")
					{
						transform.parent = hit.collider.transform; //for shield
						if (_man)
							_man.ShieldDamage(power / 2, 4);
					}
					else if (hit.transform != transform && _man)
					{
						Destroy(gameObject);
						// Men of the same team take no damage, but the arrow is still destroyed.
						if (root && _man.team != root.team || !root)
							_man.Damage(power, hit.point, 4, root);
					}
					else if (hit.transform.root.GetComponent<sc_siege>() && fire)
					{
						hit.transform.root.GetComponent<sc_siege>().Damage(power / 2);
					}
					else if (hit.transform.root.tag == "horse")
					{
						hit.transform.root.GetComponent<sc_horse>().Damage(power / 2, 4);
					}
					else if (root && hit.collider.tag == "target")
					{
						root.HitTarget(transform, hit.transform);
					}
					else
					{
						AudioSource.PlayClipAtPoint(sound_round_hit[Random.Range(0, sound_round_hit.Length)], hit.point, 1.0f);
					}
					
					if (hit.collider.tag == "dinamic")
						transform.parent = hit.collider.transform;
					
					// Swaps the child objects that show the arrow in flight and stuck.
					transform_0.gameObject.SetActive(false);
					transform_1.gameObject.SetActive(true);
					Destroy(this);
					Destroy(gameObject, 5);
					return;
				}
			}
			
			// Downward acceleration of 8 units per second squared: after one second of flight,
			// vertical speed has dropped by 8.
			velocity += Vector3.down * 8 * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
			transform.eulerAngles = Quaternion.LookRotation(velocity).eulerAngles;
		}
	}
}
