using UnityEngine;

public class sc_hitarea : MonoBehaviour
{
	public bool hit;

    void  OnTriggerStay (Collider _collision)
    {
        if(_collision.transform.root.GetComponent<sc_man>() != null && _collision.transform.root.GetComponent<sc_man>().player && Time.timeScale == 1)
        {
            hit = true;
        }
    }

    void  OnTriggerExit (Collider _collision)
    {
        hit = false;
    }
}
