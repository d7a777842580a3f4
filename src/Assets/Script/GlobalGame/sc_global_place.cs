/*
 * Registers a rectangular area as a ClassTarget in the game's target list, with its index equal to
 * its position in that list, and draws the area in the editor.
 */
using UnityEngine;

public class sc_global_place : MonoBehaviour
{
    public Vector2 size;
    public ClassTarget target;
    private sc_global_game script_path;

    void Start () 
    {
        // Registration is put off until a moment after Start instead of running inside it.
        Invoke("RecPar", 0.001f);
	}

    void RecPar()
    {
        script_path = GameObject.Find("GlobalGame").GetComponent<sc_global_game>();
        target.index = script_path.target.Count;
        target._position = transform.position;
        target.size = size;
        script_path.target.Add(target);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        // size holds half extents on the XZ plane: size (3, 2) draws a 6 by 4 rectangle.
        Gizmos.DrawLine(transform.position + new Vector3(-size.x, 0, -size.y), transform.position + new Vector3(size.x, 0, -size.y));
        Gizmos.DrawLine(transform.position + new Vector3(-size.x, 0, size.y), transform.position + new Vector3(size.x, 0, size.y));
        Gizmos.DrawLine(transform.position + new Vector3(-size.x, 0, -size.y), transform.position + new Vector3(-size.x, 0, size.y));
        Gizmos.DrawLine(transform.position + new Vector3(size.x, 0, size.y), transform.position + new Vector3(size.x, 0, -size.y));
    }
}
