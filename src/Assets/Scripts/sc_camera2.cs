using UnityEngine;

// The camera rig: it stands on the target and turns with the mouse or a finger;
// its child (camera_child) carries the camera at the place of the current view.
public class sc_camera2 : MonoBehaviour
{
    /// <summary>
    /// The rig follows target's position in LateUpdate. When target is null, nothing moves.
    /// </summary>
    public Transform target;
    public int index; // the view: 0 death, 1 zoom/aim, the others from sc_player.cameras
    public bool look_target; // on a horse: the rig turns with the target, the look (lt_angle) turns on the child
    public float lt_angle;
    public float rotate_y; // pitch of the look
    public bool cam_clamp; // bow on a horse: lt_angle stays within clamp_angle
    public bool mobile;
    [SerializeField]
    private Transform camera_child;
    [SerializeField]
    private Vector3[] camera_position; // the child's place for each view
    [SerializeField]
    private float sensitivity = 3;
    [SerializeField]
    private float speed = 5;
    [SerializeField]
    private float clamp_angle = 90;
    [SerializeField]
    private Vector2 clamp_y = new Vector2(-40, 60);
    void Start()
    {
        // A missing "mobile" key reads as 0, which means mouse input.
        mobile = PlayerPrefs.GetInt("mobile") == 1;
    }
    void LateUpdate()
    {
        if (!target)
        {
            return;
        }
        transform.position = target.position;
        Vector2 view = GetRotation();
        // Pitch is clamped to clamp_y, -40 to 60 by default. Moving the pointer up lowers
        // rotate_y.
        rotate_y = Mathf.Clamp(rotate_y - view.y, clamp_y.x, clamp_y.y);
        if (look_target)
        {
            transform.eulerAngles = new Vector3(0f, target.eulerAngles.y, 0f);
            // lt_angle is passed through Functions.AngleSingle180 before the optional clamp to
            // ±clamp_angle.
            lt_angle = Functions.AngleSingle180(lt_angle + view.x);
            if (cam_clamp) lt_angle = Mathf.Clamp(lt_angle, -clamp_angle, clamp_angle);
        }
        else
        {
            // Without look_target, the rig itself turns and the child's yaw stays 0.
            transform.eulerAngles += new Vector3(0f, view.x, 0f);
        }
        if (camera_child)
        {
            camera_child.localEulerAngles = new Vector3(rotate_y, look_target ? lt_angle : 0f, 0f);
            // An index past the end of camera_position leaves the child where it is. Each frame
            // the child moves speed·deltaTime of the remaining way: at 5 and 60 fps, about 8%.
            if (index < camera_position.Length)
                camera_child.localPosition = Vector3.Lerp(camera_child.localPosition, camera_position[index], speed * Time.deltaTime);
        }
    }
    // _next: move to the new view smoothly, else at once
    public void NextCamera(bool _next, int _index)
    {
        index = _index;
        if (!_next && camera_child && index < camera_position.Length)
        {
            camera_child.localPosition = camera_position[index];
        }
    }
    // mouse, or a finger sliding on the right half of the screen
    Vector2 GetRotation()
    {
        if (!mobile)
        {
            return new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")) * sensitivity;
        }
        foreach (Touch t in Input.touches)
        {
            if (t.position.x > Screen.width / 2)
            {
                // Only the first touch on the right half is used. With sensitivity 3, a swipe
                // across the full width gives 400°, and across the full height 100°.
                return new Vector2(t.deltaPosition.x * 400 / Screen.width, t.deltaPosition.y * 100 / Screen.height) * sensitivity / 3;
            }
        }
        return Vector2.zero;
    }
}
