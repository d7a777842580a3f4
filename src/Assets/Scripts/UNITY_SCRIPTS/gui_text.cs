/*
 * Draws a text label, with an optional black drop shadow, at a position and size given as screen
 * fractions by the transform. Update caches the rect, and OnGUI draws from it and sets the font
 * size from the same screen-derived scale.
 */
using UnityEngine;

[ExecuteInEditMode]
public class gui_text : MonoBehaviour
{
	[SerializeField] private bool proporce;
	[SerializeField] private bool center;
	[SerializeField] private bool Shadow;
	[SerializeField] private bool front;
	[SerializeField] private float font_size;
	[SerializeField] private float shadow_size = 0.3f;
	[SerializeField] private GUIStyle gui_style;
	
	public string text;
	
	private Vector2 size;
	private Vector2 center_pos;
	private Vector2 position;
	private float scale;
	private Rect rect;
	
	void Update()
	{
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
	}
	
	private void OnGUI()
	{
		// The shadow offset at 1920x1080 with shadow_size 0.3 is 3000*0.0005*0.3 = 0.45 pixels.
		float temp_pos = (Screen.width + Screen.height)*0.0005f*shadow_size;
		if (gui_style != null)
		{
			// A scale of 1000 with font_size 0.5 gives (int)(10*1.5) = 15.
			gui_style.fontSize = (int)(scale/100.0f*(1.0f + font_size));
			
			if (Shadow)
			{
				// The shadow is drawn before the white label so the label covers it.
				GUI.color = Color.black;
				GUI.Label(new Rect(rect.position.x + temp_pos,
                                rect.position.y + temp_pos,
                                rect.width, rect.height),
                            text, gui_style);
			}
			
			GUI.color = Color.white;
			GUI.Label(rect, text, gui_style);
		}
	}
}
