// Stand-in for the Exploder asset (namespace Exploder): DestroyObject destroys the object, with no fragments.
using UnityEngine;

namespace Exploder
{
    public class ExploderObject : MonoBehaviour
    {
        public void DestroyObject(GameObject obj, Vector3 direction) { Destroy(obj); }
    }
}
