// Stand-in for the Unity engine (UnityEngine): Camera with a plain perspective or orthographic projection.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 5;

        // the enabled camera tagged MainCamera, else the first enabled camera
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Component c in Engine.components)
                {
                    Camera cam = c as Camera;
                    if (cam is null || cam.destroyed || !cam.enabled || !cam.go.live) continue;
                    if (cam.CompareTag("MainCamera")) return cam;
                    if (first is null) first = cam;
                }
                return first;
            }
        }

        float aspect { get { return (float)Screen.width / Screen.height; } }
        float half { get { return Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

        // screen point: pixels from the bottom left
        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = position.x / Screen.width * 2 - 1, ny = position.y / Screen.height * 2 - 1;
            if (orthographic)
                return new Ray(transform.position + transform.TransformDirection(new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0)), transform.forward);
            return new Ray(transform.position, transform.TransformDirection(new Vector3(nx * half * aspect, ny * half, 1)));
        }

        // z is the distance in front of the camera
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformDirection(position - transform.position);
            float w = orthographic ? orthographicSize : p.z * half;
            if (w == 0) w = 1e-6f;
            return new Vector3((p.x / (w * aspect) + 1) / 2 * Screen.width, (p.y / w + 1) / 2 * Screen.height, p.z);
        }
    }
}
