using UnityEngine;

// the player's icon on the map window: it stays over the player's army
public class sc_icon_player : MonoBehaviour
{
    public Transform target;

    void LateUpdate()
    {
        if (target)
        {
            transform.position = new Vector3(target.position.x, transform.position.y, target.position.z);
        }
    }
}
