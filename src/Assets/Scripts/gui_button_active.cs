using UnityEngine;

[ExecuteInEditMode]
public class gui_button_active : MonoBehaviour
{
	[SerializeField] private bool proporce;
	[SerializeField] private bool center;
	[SerializeField] private bool Shadow;
	[SerializeField] private float font_size;
	[SerializeField] private float shadow_size = 0.3f;
	[SerializeField] private int depth;
	[SerializeField] private Texture2D texture;
	[SerializeField] private Texture2D texture_true;
	[SerializeField] private GUIStyle gui_style;
	[SerializeField] private GUIStyle gui_style_text;
	[SerializeField] private Color normalColor = Color.white;
	[SerializeField] private Color pressedColor = Color.white;
	public string text;
	// the highlight: callers set it, a press flips it as in gui_tumbler
	public bool pressed;
	[HideInInspector] public bool down_pressed;
	private Vector2 position;
	private Vector2 size;
	private Vector2 center_pos;
	private float scale;
	private Rect rect;
	
	void LateUpdate()
	{
		down_pressed = false;
		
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
		
		foreach (Touch touch in Input.touches)
		{
			Vector2 pos = touch.position;
			pos.y = Screen.height - pos.y;
			if (rect.Contains(pos))
			{
				if (touch.phase == TouchPhase.Began) down_pressed = true;
				break;
			}
		}
		Vector2 mouse = Input.mousePosition;
		mouse.y = Screen.height - mouse.y;
		if (Input.GetKeyDown(KeyCode.Mouse0) && rect.Contains(mouse)) down_pressed = true;
		
		if (down_pressed) pressed = !pressed;
	}
	
	private void OnGUI()
	{
		GUI.depth = depth;
		GUI.color = pressed ? pressedColor : normalColor;
		if (gui_style != null)
		{
			GUI.Button(rect, string.Empty, gui_style);
		}
		if (texture != null)
		{
			GUI.DrawTexture(rect, texture);
		}
		if (pressed && texture_true != null)
		{
			GUI.DrawTexture(rect, texture_true);
		}
		GUI.color = Color.white;
		
		if (gui_style_text != null)
		{
			gui_style_text.fontSize = (int)(scale/100.0f*(1.0f + font_size));
			float temp_pos = (Screen.width + Screen.height)*0.0005f*shadow_size;
			if (Shadow)
			{
				GUI.color = Color.black;
				GUI.Label(new Rect(rect.position.x + temp_pos, rect.position.y + temp_pos, rect.width, rect.height), text, gui_style_text);
			}
			GUI.color = Color.white;
			GUI.Label(rect, text, gui_style_text);
		}
	}
}
