/*
 * A screen button placed from its transform like the stick. pressed is true while any touch or the
 * held left mouse button is inside its rect, and down_pressed only in the frame a touch began or
 * the mouse went down there. LateUpdate resets and recomputes both flags each frame for callers to
 * read. OnGUI draws an optional style, a texture tinted by the pressed state, and scaled text with
 * an optional black shadow.
 */
using UnityEngine;

[ExecuteInEditMode]
public class gui_button2 : MonoBehaviour
{
	[SerializeField]
	private bool proporce;
	[SerializeField]
	private bool center;
	[SerializeField]
	private bool Shadow;
	[SerializeField]
	private float font_size;
	[SerializeField]
	private float shadow_size = 0.3f;
	[SerializeField]
	private int depth;
	[SerializeField]
	private Color normalColor = Color.white;
	[SerializeField]
	private Color pressedColor = Color.white;
	[SerializeField]
	private GUIStyle gui_style;
	[SerializeField]
	private GUIStyle gui_style_text;
	public string text;
	public Texture2D texture;
	[HideInInspector]
	public bool pressed;
	[HideInInspector]
	public bool down_pressed;
	private Vector2 position;
	private Vector2 size;
	private Vector2 center_pos;
	private float scale;
	private Rect rect;

	// a window that opens again starts with its buttons up (a press that closed it is not seen again)
	void OnEnable()
	{
		pressed = false;
		down_pressed = false;
	}

	void LateUpdate()
	{
		// Both flags are reset each frame, so a press lasts only while the touch or the mouse
		// stays inside.
		pressed = false;
		down_pressed = false;
		scale = (Screen.width+Screen.height)/3;
		position = new Vector2(Screen.width*transform.localPosition.x,Screen.height*transform.localPosition.y);
		if(proporce)
		{
			size = new Vector2(scale*transform.localScale.x,scale*transform.localScale.y);
		}
		else
		{
			size = new Vector2(Screen.width*transform.localScale.x,Screen.height*transform.localScale.y);
		}
		if(center)
		{
			center_pos = -size/2;
		}
		else
		{
			center_pos = Vector2.zero;
		}
		rect = new Rect(position.x+center_pos.x,position.y+center_pos.y,size.x,size.y);
		foreach (Touch touch in Input.touches)
		{
			Vector2 pos = touch.position;
			pos.y = Screen.height - pos.y;
			if (rect.Contains(pos))
			{
				if (touch.phase == TouchPhase.Began)
					down_pressed = true;
				pressed = true;
				// Only the first touch inside counts; its phase alone decides down_pressed.
				break;
			}
		}
		// the mouse, as a touch
		Vector2 mouse = Input.mousePosition;
		mouse.y = Screen.height - mouse.y;
		// The mouse is checked even after a touch hit, so either input can set the flags.
		if (Input.GetKey(KeyCode.Mouse0) && rect.Contains(mouse))
		{
			if (Input.GetKeyDown(KeyCode.Mouse0))
				down_pressed = true;
			pressed = true;
		}
	}

	public void EnabledFalse()
	{
		// Both flags are cleared before disabling, since a disabled component's LateUpdate no
		// longer resets them.
		pressed = false;
		down_pressed = false;
		this.enabled = false;
	}

	void OnGUI()
	{
		GUI.depth = depth;
		if(gui_style != null)
		{
			// GUI.Button's return value is ignored; presses come only from LateUpdate.
			GUI.Button(rect,string.Empty,gui_style);
		}
		if(texture != null)
		{
			GUI.color = pressed ? pressedColor : normalColor;
			GUI.DrawTexture(rect,texture);
		}
		if(gui_style_text != null)
		{
			// The font grows with the screen: at 1920x1080, scale is 1000, so font_size 0.5 gives
			// 10 * 1.5 = 15.
			gui_style_text.fontSize = (int) ((scale/100)*(1+font_size));
			if(Shadow == true)
			{
				GUI.color = Color.black;
				GUI.Label(new Rect(rect.position.x+shadow_size,rect.position.y+shadow_size,rect.width,rect.height),text,gui_style_text);
			}
			GUI.color = Color.white;
			GUI.Label(rect,text,gui_style_text);
		}
	}
}
