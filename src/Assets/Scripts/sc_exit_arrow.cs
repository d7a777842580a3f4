using UnityEngine;

// the arrow on "target_arrow": it points at its target (an enemy)
public class sc_exit_arrow : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		if (target)
		{
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
		}
	}
}
