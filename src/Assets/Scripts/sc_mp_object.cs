using UnityEngine;

// a minimap marker: it stays over its target
public class sc_mp_object : MonoBehaviour
{
    public Transform target;
    void LateUpdate()
    {
        if (target)
        {
            // Only x and z follow the target, so the marker keeps its own height.
            transform.position = new Vector3(target.position.x, transform.position.y, target.position.z);
        }
    }
}
