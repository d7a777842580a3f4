using UnityEngine;

// a soldier controller of the old sc_man: sc_man removes it when the man dies
public class sc_solder : MonoBehaviour
{
}
