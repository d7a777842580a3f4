using UnityEngine;

// the lumberjack's count (sc_forest pays for each 5)
public class sc_object_score : MonoBehaviour
{
	public int score;
}
