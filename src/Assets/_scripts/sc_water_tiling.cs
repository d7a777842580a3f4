/*
 * Keeps the object under the camera on x and z each frame, holding its own height; without a
 * camera it stays put.
 */
using UnityEngine;

public class sc_water_tiling : MonoBehaviour 
{
	[SerializeField] private Transform _camera;

	private void Start () 
	{
	}
	
	private void Update () 
	{
		if (_camera) 
			transform.position = new Vector3 (_camera.position.x, transform.position.y, _camera.position.z);
	}
}
