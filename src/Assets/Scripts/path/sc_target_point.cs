/*
 * Draws a blue wire sphere of the given radius at the object in the editor.
 */
using UnityEngine;

public class sc_target_point : MonoBehaviour 
{
	public float radius = 1.0f;

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, radius);
	}
}
