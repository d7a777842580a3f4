/*
 * An on-screen stick. Each LateUpdate places its rect from the transform as fractions of the
 * screen, then takes the first touch inside, or a held left mouse button inside if no touch hit.
 * The finger's offset from the rect's centre becomes the direction callers read through
 * GetDirection, and OnGUI draws the base and a thumb moved by that direction.
 */
using UnityEngine;

[ExecuteInEditMode]
public class in_joystick : MonoBehaviour
{
	[SerializeField] private bool proporce = true;
	[SerializeField] private bool center = true;
	[SerializeField] private int depth;
	[SerializeField] private float thumb_size = 0.4f;
	[SerializeField] private Texture2D texture;
	[SerializeField] private Texture2D texture_thumb;
	public float min_magnitude = 0.6f; // a used stick gives at least this much (0 on a horse)
	[HideInInspector] public bool pressed;
	private Vector2 direction;
	private Vector2 position;
	private Vector2 size;
	private Vector2 center_pos;
	private float scale;
	private Rect rect;
	
	void LateUpdate()
	{
		// Cleared each frame, so a stick not held reads zero.
		pressed = false;
		direction = Vector2.zero;
		
		// With proporce the size follows (width+height)/3, so equal x and y scale keeps the stick
		// square on any screen.
		scale = (Screen.width + Screen.height)/3;
		position = new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		if (proporce)
		{
			size = new Vector2(scale*transform.localScale.x, scale*transform.localScale.y);
		}
		else
		{
			size = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		}
		if (center) center_pos = -size/2; else center_pos = Vector2.zero;
		rect = new Rect(position.x + center_pos.x, position.y + center_pos.y, size.x, size.y);
		
		// Touch y counts from the bottom, so it is flipped into GUI space before the rect test.
		foreach (Touch touch in Input.touches)
		{
			Vector2 pos = touch.position;
			pos.y = Screen.height - pos.y;
			if (rect.Contains(pos))
			{
				SetDirection(pos);
				break;
			}
		}
		Vector2 mouse = Input.mousePosition;
		mouse.y = Screen.height - mouse.y;
		if (!pressed && Input.GetKey(KeyCode.Mouse0) && rect.Contains(mouse))
		{
			SetDirection(mouse);
		}
	}
	
	// the finger from the middle of the stick, -1..1 on each axis (screen y down)
	void SetDirection(Vector2 _pos)
	{
		pressed = true;
		direction = new Vector2((_pos.x - rect.center.x)/(rect.width/2), (_pos.y - rect.center.y)/(rect.height/2));
		// Clamped to the unit circle, then raised to min_magnitude: with 0.6, a push of 0.2 along
		// x becomes 0.6, while 0 stays 0.
		if (direction.magnitude > 1) direction = direction.normalized;
		if (direction.magnitude > 0 && direction.magnitude < min_magnitude) direction = direction.normalized*min_magnitude;
	}
	
	// x strafe, -y forward
	public Vector2 GetDirection()
	{
		return direction;
	}
	
	private void OnGUI()
	{
		GUI.depth = depth;
		if (texture)
		{
			GUI.DrawTexture(rect, texture);
		}
		if (texture_thumb)
		{
			Vector2 thumb = new Vector2(rect.width*thumb_size, rect.height*thumb_size);
			// The thumb centre moves half the rect per unit of direction, so full tilt puts its
			// centre on the rect's edge.
			Vector2 pos = rect.center + new Vector2(direction.x*rect.width, direction.y*rect.height)/2 - thumb/2;
			GUI.DrawTexture(new Rect(pos.x, pos.y, thumb.x, thumb.y), texture_thumb);
		}
	}
}
