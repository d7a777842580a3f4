/*
 * A touch toggle made of a label area with a square check box at its right end. Its pressed state
 * flips when a touch begins anywhere inside the control. LateUpdate rebuilds the pixel rects,
 * checks touches and plays a sound on the frame of a flip. OnGUI draws the tinted background, the
 * box, a check texture when pressed, and the caption. down_pressed is cleared at the start of each
 * LateUpdate, so it stays true for one frame only.
 */
using UnityEngine;

[ExecuteInEditMode]
public class gui_tumbler : MonoBehaviour
{
	[SerializeField] private bool proporce;
	[SerializeField] private bool center;
	[SerializeField] private bool Shadow;
	[SerializeField] private bool shadow_button;
	[SerializeField] private float alpha = 1;
	[SerializeField] private float font_size;
	[SerializeField] private float shadow_size = 0.3f;
	[SerializeField] private int depth;
	[SerializeField] private Vector2 font_position;
	[SerializeField] private Texture2D texture;
	[SerializeField] private Texture2D texture_box;
	[SerializeField] private Texture2D texture_true;
	[SerializeField] private AudioClip sound;
	[SerializeField] private GUIStyle gui_style_text;
	[SerializeField] private Color normalColor = Color.white;
	[SerializeField] private Color pressedColor = Color.white;
	public string text;
	public bool pressed;
	/// <summary>
	/// True only for the frame on which a touch flipped pressed.
	/// </summary>
	public bool down_pressed;
	[HideInInspector] public bool button_pressed;
	private Vector2 position;
	private Vector2 size;
	private Vector2 center_pos;
	private Vector2 font_pos;
	private float scale;
	private Rect rect;
	private Rect rect_press;
	private Rect rect_box;
	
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
		// The label area is the full width minus a square of the control's height, which rect_box
		// fills at the right: 400x50 gives a 350x50 label and a 50x50 box.
		rect = new Rect(position.x + center_pos.x, position.y + center_pos.y, size.x - size.y, size.y);
		// The hit area covers both the label and the box.
		rect_press = new Rect(position.x + center_pos.x, position.y + center_pos.y, size.x, size.y);
		rect_box = new Rect(position.x + center_pos.x + (size.x - size.y), position.y + center_pos.y, size.y, size.y);
		font_pos = new Vector2(size.x*font_position.x, size.y*font_position.y);
		
		foreach (Touch touch in Input.touches)
		{
			Vector2 pos = touch.position;
			// Touch positions count from the bottom of the screen while GUI rects count from the
			// top, so y is flipped.
			pos.y = Screen.height - pos.y;
			if (rect_press.Contains(pos))
			{
				if (touch.phase == TouchPhase.Began)
				{
					down_pressed = true;
					pressed = !pressed;
				}
				// Stops at the first touch inside the area, whatever its phase, so at most one
				// flip happens per frame.
				break;
			}
		}
		
		if (down_pressed)
		{
			// An AudioSource on the object takes priority; otherwise the clip plays at the
			// object's position at full volume.
			if (transform.audio)
			{
				transform.audio.Play();
			}
			else if (sound)
			{
				AudioSource.PlayClipAtPoint(sound, transform.position, 1);
			}
		}
	}
	
	/// <summary>
	/// Clears both flags and disables the component, which stops its LateUpdate and OnGUI calls.
	/// </summary>
	public void EnabledFalse()
	{
		pressed = false;
		down_pressed = false;
		this.enabled = false;
	}
	
	private void OnGUI()
	{
		GUI.depth = depth;
		float temp_pos = (Screen.width + Screen.height)*0.0005f*shadow_size;
		
		if (texture != null && shadow_button)
		{
			Color temp_color = Color.black;
			// A half-transparent black copy offset by temp_pos acts as the background's shadow.
			temp_color.a = 0.5f;
			GUI.color = temp_color;
			GUI.DrawTexture(new Rect(rect.position.x + temp_pos,
                            rect.position.y + temp_pos,
                            rect.width, rect.height), texture);
		}
		
		Color temp_color_2 = normalColor;
		if (pressed)
		{
			temp_color_2 = pressedColor;
		}
		// alpha replaces the alpha of whichever state colour was chosen.
		temp_color_2.a = alpha;
		GUI.color = temp_color_2;
		
		if (texture != null)
		{
			GUI.DrawTexture(rect, texture);
		}
		if (texture_box != null)
		{
			GUI.DrawTexture(rect_box, texture_box);
		}
		if (pressed && texture_true != null)
		{
			GUI.DrawTexture(rect_box, texture_true);
		}
		
		GUI.color = Color.white;
		
		if (gui_style_text != null)
		{
			gui_style_text.fontSize = (int)(scale/100.0f*(1.0f + font_size));
			
			if (Shadow)
			{
				GUI.color = Color.black;
				GUI.Label(new Rect(rect.position.x + font_pos.x + temp_pos,
                    rect.position.y + font_pos.y + temp_pos, 
                    rect.width, rect.height),
                    text, gui_style_text);
			}
			
			GUI.color = Color.white;
			
			GUI.Label(new Rect(rect.position.x + font_pos.x, rect.position.y + font_pos.y, rect.width, rect.height), text, gui_style_text);
		}
	}
}
