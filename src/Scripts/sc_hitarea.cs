/*
 * Flags whether the player's unit is standing in this trigger, and sets it only while
 * Time.timeScale is exactly 1; any collider leaving clears the flag.
 */
using UnityEngine;

public class sc_hitarea : MonoBehaviour
{
	public bool hit;

    void  OnTriggerStay (Collider _collision)
    {
        if(_collision.transform.root.GetComponent<sc_man_new>() != null && _collision.transform.root.GetComponent<sc_man_new>().player && Time.timeScale == 1)
        {
            hit = true;
        }
    }

    void  OnTriggerExit (Collider _collision)
    {
        hit = false;
    }
}
