using UnityEngine;

//The script of the scene "Loading": loads the scene that PlayerPrefs "LoadLevel" asks for
public class sc_loading : MonoBehaviour {

	private void Start () {
		// GetInt returns 0 for a missing key, so the global map loads.
		int level = PlayerPrefs.GetInt("LoadLevel");
		if (level < 0) Application.LoadLevel("Menu"); //-1 the title menu
		else Application.LoadLevel(level); //0 the global map, 3 the battle, the town and its interiors
	}
}
