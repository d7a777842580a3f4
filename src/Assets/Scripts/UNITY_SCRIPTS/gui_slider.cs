/*
 * Draws an integer horizontal slider between min and max, with an optional caption of the current
 * value followed by text. LateUpdate turns the transform's fractional position and scale into a
 * pixel rect, either per screen axis or, with proporce, by one screen-derived scale. OnGUI then
 * resizes the assigned skin's slider styles to that rect and draws the slider and labels. value is
 * public, so other code can read it or preset it.
 */
using UnityEngine;

[ExecuteInEditMode]
#pragma warning disable 0649
public class gui_slider : MonoBehaviour
{
	[SerializeField] private bool proporce;
	[SerializeField] private bool center;
	[SerializeField] private bool Shadow;
	[SerializeField] private bool shadow_slider;
	[SerializeField] private float alpha = 1;
	[SerializeField] private float font_size;
	[SerializeField] private float shadow_size = 0.3f;
	[SerializeField] private int depth;
	[SerializeField] private int min;
	[SerializeField] private int max = 100;
	[SerializeField] public int value;
	[SerializeField] private bool draw_value = true;
	[SerializeField] private Vector2 font_position;
	[SerializeField] private Vector2 thumb_size = new Vector2(1.0f, 1.0f);
	[SerializeField] private GUIStyle gui_style_text;
	[SerializeField] private GUISkin skin;
	
	public string text;
	
	private Vector2 position;
	private Vector2 size;
	private Vector2 center_pos;
	private Vector2 font_pos;
	private float scale;
	private Rect rect;
	
	void LateUpdate()
	{
		// Integer arithmetic: 1280x720 gives 2000/3 = 666.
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
		font_pos = new Vector2(size.x*font_position.x, size.y*font_position.y);
	}
	
	private void OnGUI()
	{
		GUI.depth = depth;
		// Track and thumb sizes are written into the skin's styles on each pass, so they follow
		// the current rect.
		GUI.skin = skin;
		GUI.skin.horizontalSlider.fixedHeight = rect.height;
		GUI.skin.horizontalSliderThumb.fixedHeight = rect.height*thumb_size.y;
		// The thumb is 30% of the track width times thumb_size.x: a 300-pixel track with
		// thumb_size.x 1 gets a 90-pixel thumb.
		GUI.skin.horizontalSliderThumb.fixedWidth = rect.width*0.3f*thumb_size.x;
		
		float temp_pos = (Screen.width + Screen.height)*0.0005f*shadow_size;
		
		// The cast truncates, so 42.9 becomes 42 and value only ever holds whole numbers.
		value = (int)GUI.HorizontalSlider(new Rect(rect.position.x, rect.position.y,
                                                    rect.width, rect.height),
                                                    (float)value, (float)min, (float)max);
		
		GUI.color = Color.white;
		
        if (gui_style_text != null)
		{
			// At scale 666 with font_size 0, the font size is (int)6.66 = 6.
			gui_style_text.fontSize = (int)(scale/100.0f*(1.0f + font_size));
			
			if (Shadow)
			{
				GUI.color = Color.black;
				// The black copy is drawn first and offset by temp_pos, so the white label on top
				// reads as shadowed.
				GUI.Label(new Rect(rect.position.x + font_pos.x + temp_pos, rect.position.y + font_pos.y + temp_pos,
                    rect.width, rect.height),
                    ((draw_value ? value.ToString() : string.Empty) + text), gui_style_text);
			}
			
			GUI.color = Color.white;
			
			string temp_string = string.Empty;
			if (draw_value)
			{
				temp_string = value.ToString();
			}
			GUI.Label(new Rect(rect.position.x + font_pos.x, rect.position.y + font_pos.y, rect.width, rect.height),
                temp_string + text, gui_style_text);
		}
	}
}
#pragma warning restore 0649
