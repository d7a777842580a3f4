using UnityEngine;

// a guard controller of the old sc_man: sc_man removes it when the man dies
public class sc_warder : MonoBehaviour
{
}
