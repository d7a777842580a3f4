/*
 * Sends the NavMeshAgent to target's position once, at start.
 */
using UnityEngine;

public class sc_test_0 : MonoBehaviour 
{
	public Transform target;

	private void Start()
	{
		GetComponent<NavMeshAgent>().SetDestination(target.position);
	}

	private void Update()
	{
	}
}
