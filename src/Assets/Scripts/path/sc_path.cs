/*
 * Holds the path points, targets and man types that sc_path_point and sc_target register into.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_path : MonoBehaviour 
{
	public ClassTownMan[] man;
	public List<ClassPathPoint> path = new List<ClassPathPoint> ();
	public List<ClassTarget> target =  new List<ClassTarget> ();
	public List<int> procent =  new List<int> ();

	private void Start () 
	{
		// Builds a weight table: with procent 3, type i appears three times, so a uniform pick
		// follows the weights.
		for (int i = 0; i < man.Length; i++)
		for (int ii = 0; ii < man[i].procent; ii++)
			procent.Add(i);
	}
	
	private void Update () 
	{
	}
}
